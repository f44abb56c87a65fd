/*
 * Wraps a name in a fixed-size byte buffer so that the struct marshals as 100 inline bytes.
 * Conversion to and from .NET strings goes through the shared ByteStringHelper.Instance. The
 * constructor, Parse and the implicit conversion from string all allocate the buffer and fill it
 * from a string, and reads go back through StringConversion. Equality, hashing, ordering and the
 * database string are all computed from that decoded string, not from the raw bytes. Because the
 * buffer is an array, copies of the struct share the same bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Create an OMSUserName what is used in the CashManager table 
    /// </summary>
    [Serializable]
    public struct OMSDepositorName : IDBInterface, IComparable, IConvertible
    {

        #region class variables

        /// <summary>
        /// iLenMAX sets the size the constructor allocates and the limit passed to the helper,
        /// while the MarshalAs SizeConst on m_ByteArray is a separate literal 100; keep the two
        /// equal or the managed array and the marshaled layout differ in size.
        /// </summary>
        private static int iLenMAX = 100;

        /// <summary>
        /// ByteArray - we need to turn off serialization that is why we are using the 
        /// marshall attribute - will need to do this for everu array and string type structure
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;

        #endregion

        #region Constructor

        /// <summary>
        /// Reports iLenMAX, the buffer size in bytes, which the constructor uses to allocate
        /// m_ByteArray.
        /// </summary>
        public static int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return iLenMAX; }
        }

        /// <summary>
        /// For string use
        /// </summary>
        public string StringConversion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Decodes the buffer on every read, so each comparison, hash and conversion below
                // repeats this decoding.
                return ByteStringHelper.Instance.GetString(m_ByteArray);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The array is passed by ref, so the helper can replace the array reference itself
                // as well as write into it, with iLenMAX as the size limit.
                ByteStringHelper.Instance.SetString(ref m_ByteArray, value, iLenMAX);
            }
        }

        /// <summary>
        /// stores up to iLenMAX chars of username
        /// but now there are no more bytes left to store the '\0' at the end
        /// we weren't using this! we were storing 'invalid memory values' at the end...
        /// so, we'll be slightly worse off losing the 1 char at the end but making sure we always store a valid string (with '\0' at the end)
        /// </summary>
        /// <param name="sUserName">username</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSDepositorName(string sUserName)
        {
            // The buffer is allocated before it is filled; a default-initialized struct never runs
            // this and keeps a null array.
            m_ByteArray = new byte[Length];
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sUserName, iLenMAX);
        }

        #endregion

        #region Operators

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSDepositorName(string sUserName)
        {
            // Lets a plain string stand where this type is expected; it only calls the
            // constructor.
            return new OMSDepositorName(sUserName);
        }

        /// <summary>
        /// Gives raw byte access to the buffer, so valid indexes run from 0 to Length - 1 (0..99);
        /// any other index throws IndexOutOfRangeException, which is caught and thrown again. A
        /// write lands in the shared array and shows through every copy of the struct.
        /// </summary>
        public byte this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return m_ByteArray[index];
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    m_ByteArray[index] = value;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSDepositorName stOMSDepositorName)
        {
            // Returns the decoded text, so a depositor name can be passed anywhere a string is
            // expected.
            return stOMSDepositorName.StringConversion;
        }

        #endregion

        #region Override Base Class

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashes the decoded string, which keeps hashing consistent with Equals: values equal
            // by text give equal hashes.
            return StringConversion.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Only a boxed OMSDepositorName passes; a string returns false, so when x holds "AB",
            // x.Equals("AB") is false while x == "AB" is true.
            if (!(obj is OMSDepositorName)) return false;
            return ((StringConversion.Equals(((OMSDepositorName)obj).StringConversion)) ? true : false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSDepositorName stOMSDepositorName1, OMSDepositorName stOMSDepositorName2)
        {
            // Goes through Equals, which boxes the second operand.
            return stOMSDepositorName1.Equals(stOMSDepositorName2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSDepositorName stOMSDepositorName, string sUserName)
        {
            // Ordinal, case-sensitive string equality; a null sUserName gives false because
            // string.Equals(null) is false.
            return ((stOMSDepositorName.StringConversion.Equals(sUserName)) ? true : false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSDepositorName stOMSDepositorName1, OMSDepositorName stOMSDepositorName2)
        {
            return !stOMSDepositorName1.Equals(stOMSDepositorName2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSDepositorName stOMSDepositorName, string sUserName)
        {
            // Exact negation of the == overload that takes a string.
            return ((stOMSDepositorName.StringConversion.Equals(sUserName)) ? false : true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Same decoded text as the implicit string conversion and ToDBString.
            return (string)StringConversion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTypes.OMSDepositorName Parse(string sUserName)
        {
            // Does no validation of its own; it only calls the constructor.
            return new OMSDepositorName(sUserName);
        }

        #endregion

        #region IDBInterface Members

        /// <summary>
        /// Cast to string for sql query use
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            // Returns the decoded text as is, with no quoting or escaping added here.
            return StringConversion;
        }

        #endregion

        #region IComparable Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            // Orders by decoded text with string.CompareTo, which is culture-sensitive; obj must
            // be a boxed OMSDepositorName, as the cast throws InvalidCastException for another
            // type and NullReferenceException for null.
            return StringConversion.CompareTo(((OMSDepositorName)obj).StringConversion);
        }
        #endregion

        #region IConvertible Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            // string.ToString(provider) returns the string itself, so the provider has no effect.
            return StringConversion.ToString(provider);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
