/*
 * Holds a contact person's name in a fixed 100-byte buffer that marshals inline, which gives the
 * struct a fixed unmanaged layout, and exposes that buffer as a string through StringConversion.
 * Equality, hashing, ordering, ToString, ToDBString and the implicit conversions all go through
 * that property and the shared ByteStringHelper, so they act on the decoded text, not on the raw
 * bytes. The indexer bypasses the helper and reads or writes bytes directly. Of the IConvertible
 * members, only the string conversion works and the rest throw.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
    [Serializable()]
    public struct OMSContactPerson :IDBInterface, IComparable, IConvertible
    {
        /// <summary>
        /// The buffer size in bytes is used by the marshalling attribute, by the constructor's
        /// allocation and by every SetString call, so changing it also changes the struct's
        /// unmanaged size.
        /// </summary>
        private const int msc_iLengthContactPerson = 100;

        public static int Length { get { return msc_iLengthContactPerson; } }

        /// <summary>
        /// String with Contact-Person
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = msc_iLengthContactPerson, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;

        /// <summary>
        /// Properties for Storing byte array
        /// </summary>
        public string StringConversion
        {
            get
            {
                // A default-constructed instance has a null m_ByteArray, which reads as empty.
                return ByteStringHelper.Instance.GetString(m_ByteArray);
            }
            set
            {
                // Copies of this struct share one array reference, so any change the helper makes
                // to that array in place is visible through every copy.
                ByteStringHelper.Instance.SetString(ref m_ByteArray, value,msc_iLengthContactPerson);
            }
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <remarks>only here: there is no default constructor allowed for ValueType(struct)</remarks>
        public OMSContactPerson(System.String sContactPerson)
        {
            // The buffer is allocated before conversion because SetString writes into it
            // by ref.
            m_ByteArray = new byte[Length];
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sContactPerson, msc_iLengthContactPerson);
        }

        /// <summary>
        /// indexer into the byte array
        /// </summary>
        /// <param name="index"> position in the byte array</param>
        public Byte this[int index]
        {
            get
            {
                try
                {
                    // Indexes the raw buffer with no decoding. An index outside the array's bounds
                    // (0 to 99 after the constructor) throws IndexOutOfRangeException, and a
                    // default instance with no buffer throws NullReferenceException, both passed
                    // on by the catch.
                    return m_ByteArray[index];
                }
                catch (Exception ex)
                {
                    //Catch Exception that was thrown by user code
                    throw ex;
                }
            }
            set
            {
                try
                {
                    // The write lands in the shared array, so every copy of this struct holding
                    // the same reference sees the new byte.
                    m_ByteArray[index] = value;
                }
                catch (Exception ex)
                {
                    //Catch Exception that was thrown by user code
                    throw ex;
                }
            }
        }

        /// <summary>
        /// implicit operator for OMSContactPerson to string
        /// </summary>
        public static implicit operator string(OMSContactPerson stOMSContactPerson)
        {
            return stOMSContactPerson.StringConversion;
        }

        /// <summary>
        /// override GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Hashing the decoded string keeps the hash consistent with Equals, which also
            // compares decoded text.
            return StringConversion.GetHashCode();
        }

        /// <summary>
        /// override Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (!(obj is OMSContactPerson))
                return false;
            // String.Equals is ordinal, so instances differing only in case, such as "Smith" and
            // "smith", are unequal.
            return StringConversion.Equals(((OMSContactPerson)obj).StringConversion);
        }

        /// <summary>
        /// operator ==
        /// </summary>
        public static bool operator ==(OMSContactPerson stOMSContactPerson1, OMSContactPerson stOMSContactPerson2)
        {
            return stOMSContactPerson1.Equals(stOMSContactPerson2);
        }

        /// <summary>
        /// operator == with string
        /// </summary>
        public static bool operator ==(OMSContactPerson stOMSContactPerson, System.String sContactPerson)
        {
            // Compares the decoded text against a plain string; a null string gives false for ==
            // and true for !=.
            return stOMSContactPerson.StringConversion.Equals(sContactPerson);
        }

        /// <summary>
        /// operator != 
        /// </summary>
        public static bool operator !=(OMSContactPerson stOMSContactPerson1, OMSContactPerson stOMSContactPerson2)
        {
            return !stOMSContactPerson1.Equals(stOMSContactPerson2);
        }

        /// <summary>
        /// operator != with string
        /// </summary>
        public static bool operator !=(OMSContactPerson stOMSContactPerson, System.String sContactPerson)
        {
            return !stOMSContactPerson.StringConversion.Equals(sContactPerson);
        }

        /// <summary>
        /// override ToString()
        /// </summary>
        public override string ToString()
        {
            return this.StringConversion;
        }

        /// <summary>
        /// parse a string into OMSContactPerson
        /// </summary>
        public static OMSContactPerson Parse(System.String sContactPerson)
        {
            return new OMSContactPerson(sContactPerson);
        }

        public static implicit operator OMSContactPerson(System.String sContactPerson)
        {
            // Each implicit conversion from a string allocates a fresh 100-byte buffer through the
            // constructor.
            return new OMSContactPerson(sContactPerson);
        }


        /// <summary>
        /// convert to database string
        /// </summary>
        public string ToDBString()
        {
            // The database text is the decoded string as it stands, the same as ToString.
            return StringConversion;
        }

        /// <summary>
        /// override CompareTo
        /// </summary>

        public int CompareTo(object obj)
        {
            // Unlike Equals, String.CompareTo is culture-sensitive, so ordering follows
            // current-culture rules; a null or non-OMSContactPerson argument throws on unboxing.
            return (StringConversion.CompareTo(((OMSContactPerson)obj).StringConversion));
        }

        /// <summary>
        /// implements Interface IConvertible
        /// </summary>
        public TypeCode GetTypeCode()
        {
            // Every IConvertible member except ToString(IFormatProvider) throws an Exception with
            // the same constant message, GetTypeCode included.
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);
        }
        public bool ToBoolean(IFormatProvider provider)
        {

            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public byte ToByte(IFormatProvider provider)
        {

            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public Int16 ToInt16(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public string ToString(IFormatProvider provider)
        {
            // String.ToString(provider) returns the same string, so this matches ToString().
            return StringConversion.ToString(provider);
        }
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public UInt16 ToUInt16(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public UInt32 ToUInt32(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
        public UInt64 ToUInt64(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.GetStringOMSContactPerson);

        }
    }
}
