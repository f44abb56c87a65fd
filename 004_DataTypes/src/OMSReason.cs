/*
 * Holds a reason text as a 35-byte buffer laid out inline for native marshaling, with
 * ByteStringHelper turning strings into bytes and back. Every read of the text goes through
 * StringConversion, which decodes the buffer anew on each call; this includes equality, hashing,
 * ordering, ToString and ToDBString. Strings convert implicitly in both directions, and both Parse
 * methods build their result through the constructor. Of the IConvertible members, only
 * ToString(IFormatProvider) returns a value, and the rest throw.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Common;

namespace DataTypes
{
    [Serializable]
    public struct OMSReason : IComparable, IDBInterface, IParsable<OMSReason>, IConvertible
    {
        const int m_nLength = 35;
        /// <summary>
        /// SizeConst matches m_nLength, so the marshaler reserves exactly 35 one-byte elements
        /// inside the native struct. In a default instance the array stays null until a constructor
        /// or conversion assigns it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = m_nLength, ArraySubType = UnmanagedType.U1)]
        public Byte[] m_ByteArray;

        /// <summary>
        /// Reads or writes one raw byte of the buffer. On a constructed instance, an index outside
        /// 0 to 34 throws IndexOutOfRangeException, which is passed on. The array is a reference,
        /// so a write through one copy of the struct is seen by every copy that holds the same
        /// array.
        /// </summary>
        public Byte this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { try { return m_ByteArray[index]; } catch (Exception alan) { throw alan; } }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { try { m_ByteArray[index] = value; } catch (Exception alan) { throw alan; } }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSReason(string sReason)
        {
            // The buffer is allocated before SetString fills it, so each instance gets its own
            // array.
            m_ByteArray = new byte[Length];

            // SetString is given m_nLength as the limit, so text is written into at most 35
            // bytes.
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sReason, m_nLength);
        }
        /// <summary>
        /// Lets a string be assigned directly, as in OMSReason r = "text". Each such conversion
        /// allocates a new buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSReason(string sReason)
        {
            return new OMSReason(sReason);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSReason stOMSReason)
        {
            return stOMSReason.StringConversion;
        }

        /// <summary>
        /// Hashes the decoded text, as Equals compares decoded text, so equal values hash alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return StringConversion.GetHashCode();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // A plain string argument fails this type test and gives false. To compare with text,
            // use the == overload that takes an OMSReason and a string.
            if (!(obj is OMSReason)) return false;

            return StringConversion.Equals(((OMSReason)obj).StringConversion);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSReason stOMSReason1, OMSReason stOMSReason2)
        {
            return (stOMSReason1.Equals(stOMSReason2));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSReason stOMSReason, string sReason)
        {
            // Compares the decoded text ordinally, and a null sReason yields false.
            return (stOMSReason.StringConversion.Equals(sReason));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSReason stOMSReason1, OMSReason stOMSReason2)
        {
            return (stOMSReason1.Equals(stOMSReason2) == false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSReason stOMSReason, string sReason)
        {
            return (stOMSReason.StringConversion.Equals(sReason)==false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return (StringConversion);
        }
        /// <summary>
        /// Unlike the IParsable overload below, this passes a null string to the constructor
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSReason Parse(string sReason)
        {
            return new OMSReason(sReason);
        }
        #region IDBInterface Members
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return (StringConversion);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(Object obj)
        {
            // The cast throws InvalidCastException for any other type and NullReferenceException
            // for null. String.CompareTo uses culture-sensitive rules, unlike the ordinal Equals,
            // so two values can sort as 0 yet not be equal.
            return StringConversion.CompareTo(((OMSReason)obj).StringConversion);
        }

        #endregion


        #region IConvertible Members
        /// <summary>
        /// These conversions all throw a plain Exception. So calls such as Convert.ToInt32, or
        /// Convert.ChangeType to another type, fail on an OMSReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            throw new Exception("GetTypeCode is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("ToBoolean is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("ToByte is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("ToChar is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("ToDateTime is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("ToDecimal is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("ToDouble is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception("ToInt16 is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception("ToInt32 is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception("ToInt64 is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("ToSByte is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("ToSingle is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            // This is the only IConvertible member that returns a value. string.ToString(provider)
            // returns the decoded text unchanged.
            return StringConversion.ToString(provider);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("ToType is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UInt16 ToUInt16(IFormatProvider provider)
        {
            throw new Exception("ToUInt16 is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception("ToUInt32 is not a supported method");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception("ToUInt64 is not a supported method");
        }

        #endregion

        /// <summary>
        /// Static capacity of 35 bytes, which the constructor uses to size the buffer.
        /// </summary>
        public static int Length { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_nLength; } }
        /// <summary>
        /// The get decodes the buffer every time, so repeated comparisons redo that work. The set
        /// rewrites the buffer under the same 35-byte limit the constructor uses.
        /// </summary>
        public string StringConversion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ByteStringHelper.Instance.GetString(m_ByteArray); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ByteStringHelper.Instance.SetString(ref m_ByteArray, value, m_nLength); }
        }

        #region IParsable<OMSReason> Members

        /// <summary>
        /// Ignores formatString and maps a null parseString to an empty one before building the
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSReason Parse(string parseString, string formatString)
        {
            if (parseString == null) parseString = string.Empty;
            return new OMSReason(parseString);
        }

        #endregion
    }
}
