/*
 * Stores a state name as a fixed 50-byte buffer that can be marshalled inline to unmanaged code,
 * while callers treat it as a string. Text goes in through the constructor, the implicit
 * conversion from string, Parse or the StringConversion setter, which all pass the 50-byte limit
 * to ByteStringHelper for encoding. Text comes out through the StringConversion getter, which
 * ToString, ToDBString and the string conversion reuse. Equality, hashing and ordering all work on
 * that decoded string rather than on the raw bytes. Of the IConvertible members only
 * ToString(IFormatProvider) returns a value; the others throw.
 */
using System;
using System.Runtime.InteropServices;


namespace DataTypes
{
    /// <summary>
    /// This class represents an 50 Character fixed length string but is used everywhere as a string.
    /// It has been created as a user defined data type because most required string manipulation 
    /// facilities are not available in VC++
    /// 
    /// Usage :
    /// 
    /// OMSStateName stTestState;
    /// 
    /// stTestState = "NSW";
    /// Console.WriteLine("{0}",stTestState);
    /// 
    /// string sState;
    /// sState = stTestState;
    /// Console.WriteLine("{0}",sState);
    /// 
    /// </summary>
    [Serializable]
    public struct OMSStateName : IDBInterface, IComparable, IConvertible
    {
        /// <summary>
        /// Buffer size in bytes; it serves as the marshalling SizeConst, the array length the
        /// constructor allocates and the limit given to ByteStringHelper.
        /// </summary>
        const int m_nMaxFieldSize = 50;	
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = m_nMaxFieldSize, ArraySubType = UnmanagedType.U1)] // to make sure the management layer takes the value as an Array and not a Pointer
        public byte[] m_ByteArray;

        /// <summary>
        /// Reports the 50-byte buffer size, not the length of the stored text.
        /// </summary>
        public static int Length
        {
            get
            {
                return m_nMaxFieldSize;
            }
        }

        /// <summary>
        /// Decoding and encoding both go through the shared ByteStringHelper instance, so this
        /// property is the single route between the bytes and the string that every comparison and
        /// conversion uses.
        /// </summary>
        public string StringConversion
        {
            get
            {
                return ByteStringHelper.Instance.GetString(m_ByteArray);
            }
            set
            {
                ByteStringHelper.Instance.SetString(ref m_ByteArray, value, m_nMaxFieldSize);
            }
        }

        /// <summary>
        /// Allocates the full 50 bytes before encoding so the array already matches the marshalled
        /// size when SetString receives it by reference.
        /// </summary>
        public OMSStateName(string sStateName)
        {
            m_ByteArray = new byte[m_nMaxFieldSize];
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sStateName, m_nMaxFieldSize);
        }

        public static implicit operator OMSStateName(String sStateName)
        {
            return new OMSStateName(sStateName);
        }

        /// <summary>
        /// Gives direct access to single bytes, bypassing the string helper; an index outside
        /// m_ByteArray raises the array's own exception, which is passed on to the caller.
        /// </summary>
        public byte this[int index]
        {
            get
            {
                try
                {
                    return m_ByteArray[index];
                }
                catch (Exception OE)
                {
                    throw OE;
                }
            }
            set
            {
                try
                {
                    m_ByteArray[index] = value;
                }
                catch (Exception OE)
                {
                    throw OE;
                }
            }
        }

        public static implicit operator string(OMSStateName stOMSStateName)
        {
            return stOMSStateName.StringConversion;
        }
        /// <summary>
        /// Hashes the decoded string, the same value Equals compares, so instances that are equal
        /// produce the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.StringConversion.GetHashCode();
        }
        /// <summary>
        /// Only a boxed OMSStateName can be equal; a plain string argument returns false even when
        /// its text matches, unlike the string overload of ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is OMSStateName)) return false;
            return (this.StringConversion == ((OMSStateName)obj).StringConversion);
        }
        public static bool operator ==(OMSStateName stOMSStateName1, OMSStateName stOMSStateName2)
        {
            return (stOMSStateName1.Equals(stOMSStateName2));
        }
        /// <summary>
        /// Compares the decoded text with an ordinary string using ordinal string equality, so
        /// "NSW" matches only an instance whose decoded text is exactly "NSW".
        /// </summary>
        public static bool operator ==(OMSStateName stOMSStateName, string sStateName)
        {
            return (stOMSStateName.StringConversion == sStateName);
        }
        public static bool operator !=(OMSStateName stOMSStateName1, OMSStateName stOMSStateName2)
        {
            return !(stOMSStateName1.Equals(stOMSStateName2));
        }
        public static bool operator !=(OMSStateName stOMSStateName, string sStateName)
        {
            return !(stOMSStateName.StringConversion == sStateName);
        }
        public override string ToString()
        {
            return this.StringConversion;
        }
        public static OMSStateName Parse(string sStateName)
        {
            return (new OMSStateName(sStateName));
        }
        public string ToDBString()
        {
            return (this.StringConversion);
        }
        /// <summary>
        /// Uses string.CompareTo, which is culture-sensitive; a null argument or one of another
        /// type fails at the unboxing cast instead of returning an ordering.
        /// </summary>
        public int CompareTo(Object obj)
        {
            return this.StringConversion.CompareTo(((OMSStateName)obj).StringConversion);
        }

        //------------------------------------------------------------------
        // Implementation of IConvertible interface methods
        //------------------------------------------------------------------
        public TypeCode GetTypeCode()
        {
            // Every IConvertible member except ToString(IFormatProvider) throws with the same
            // DATATYPECONSTANTS message, so generic conversions such as Convert.ChangeType on this
            // type fail.
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public string ToString(IFormatProvider provider)
        {
            // Returns the decoded text; string.ToString(provider) ignores the provider and yields
            // the same string.
            return (this.StringConversion).ToString(provider);
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }

        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.strIConvertible);
        }
    }
}
