/*
 * Holds a user code as a fixed 12-byte buffer in the system default encoding, exposed as text
 * through StringConversion. Writing that property swaps in a fresh zero-filled buffer holding the
 * encoded text, and reading it decodes the bytes up to the first zero byte. Equality, hashing,
 * ordering and all string-returning members go through that decoded text, while the indexer reads
 * and writes raw bytes. Of the IConvertible members, only ToString(IFormatProvider) converts a
 * value; the others throw.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DataTypes
{
	[Serializable()]
    public struct OMSUserCode : IDBInterface , IComparable , IConvertible
    {
        #region Constructor

        public OMSUserCode(string sUserCode)
        {
            // A struct constructor must assign every field before it can use a property. This
            // assignment satisfies that rule, and the setter then replaces the buffer.
            m_ByteArray = new byte[Length];
            StringConversion = sUserCode;
        }

        #endregion Constructor
        public static implicit operator OMSUserCode(string sUserCode)
        {
            return new OMSUserCode(sUserCode);
        }

        #region EasyAccess

        /// <summary>
        /// Valid indexes are 0 to 11, and anything outside throws IndexOutOfRangeException. Writing
        /// 0 at index 3 shortens the decoded text to the first three bytes.
        /// </summary>
        public byte this[int index]
        {
            get
            {

                try
                {
                    return(m_ByteArray[index]);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            set
            {
                try
                {
                    m_ByteArray[index] = value;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

        }
        #region Start of operator overloading
        public static implicit operator string(OMSUserCode stOMSUserCode)
        {
            return stOMSUserCode.StringConversion;
        }

        public override int GetHashCode()
        {
            return StringConversion.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (!(obj is OMSUserCode))
                return false;
            // Compares the decoded texts, so two buffers that differ only after their first zero
            // byte are equal.
            return StringConversion.Equals(((OMSUserCode)obj).StringConversion);
        }

        public static bool operator ==(OMSUserCode stOMSUserCode1, OMSUserCode stOMSUserCode2)
        {
            return stOMSUserCode1.Equals(stOMSUserCode2);
        }
        public static bool operator ==(OMSUserCode stOMSUserCode, string sUserCode)
        {
            // string.Equals(null) returns false, so comparing with a null string gives false.
            return stOMSUserCode.StringConversion.Equals(sUserCode);
        }
        public static bool operator !=(OMSUserCode stOMSUserCode1, OMSUserCode stOMSUserCode2)
        {
            return !stOMSUserCode1.Equals(stOMSUserCode2);
        }
        public static bool operator !=(OMSUserCode stOMSUserCode, string sUserCode)
        {
            return !stOMSUserCode.StringConversion.Equals(sUserCode);
        }
        public override string ToString()
        {
            return StringConversion;
        }
        public static OMSUserCode Parse(string sUserCode)
        {
            return new OMSUserCode(sUserCode);
        }

        #endregion End of operator overloading

        #endregion EasyAccess
        #region Implementation of IDBInterface
        public string ToDBString()
        {
            return StringConversion;
        }
        #endregion

        #region Implementation of IComparable
        public int CompareTo(object obj)
        {
            // The cast throws when obj is null or of another type. The string comparison is
            // culture-sensitive rather than ordinal.
            return StringConversion.CompareTo(((OMSUserCode)obj).StringConversion);
        }

        #endregion

        #region Implementation of IConvertible
        public TypeCode GetTypeCode()
        {
            // Throws a plain Exception, so generic conversions such as Convert.ChangeType fail at
            // this point.
            throw new Exception("Conversion not allowed");
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public string ToString(IFormatProvider provider)
        {
            // string.ToString(provider) returns the decoded text unchanged.
            return StringConversion.ToString(provider);
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }

        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception("Conversion not allowed");
        }


        #endregion

        #region Members

        public static int Length
        {
            get { return UserCodeLength; }
        }
        /// <summary>
        /// Characters that encode to several bytes use up more of the 12-byte limit.
        /// </summary>
        public string StringConversion
        {
            get { return m_ByteArray.ToNullTerminatedString(); }
            set { ByteStringConverter.FromString(ref m_ByteArray, value, OMSUserCode.Length); }
        }

        /// <summary>
        /// ByValArray with a size of 12 lays the buffer out as 12 inline bytes when marshaled,
        /// which matches UserCodeLength.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;
        const int UserCodeLength = 12;

        #endregion // Members

    }

    internal static class ByteStringConverter
    {
        // Reads the bytes up to the first zero byte, or all of them when there is none
        public static string ToNullTerminatedString(this byte[] bytes)
        {
            // Stops at the first zero, so "AB" stored as 'A','B',0,… reads back as "AB".
            for (int index = 0; index < bytes.Length; ++index)
            {
                if (bytes[index] == 0)
                    return Encoding.Default.GetString(bytes, 0, index);
            }
            // A text that fills all 12 bytes has no terminator, so every byte is decoded.
            return Encoding.Default.GetString(bytes);
        }

        public static void FromString(ref byte[] bytes, string value, int length)
        {
            // A fresh zero-filled buffer means that unused bytes after the text act as
            // terminators.
            bytes = new byte[length];
            // When the encoded text is longer than length, CopyTo throws ArgumentException. A null
            // value makes GetBytes throw.
            Encoding.Default.GetBytes(value).CopyTo(bytes, 0);
        }
    }
}
