/*
 * Holds message text as UTF-8 in a fixed 400-byte buffer that is zero-padded after the text, so it
 * can be marshalled inline as a byte array. The constructor, the implicit conversion from string
 * and the StringConversion setter all encode through ConvertStringToByteArray. The string
 * conversion, ToString, ToDBString, Equals, the operators, GetHashCode and CompareTo all decode
 * through ConvertByteArrayToString. The buffer is a reference held in the struct, so copies of one
 * value share the same bytes. The IConvertible members throw instead of converting.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using Common;

namespace DataTypes
{
    /// <summary>
    /// buffer length can be modified-by-changing const_MAX_MESSAGE_LENGTH;
    /// </summary> 
    public struct OMSMessageString : IComparable, IDBInterface, IParsable<OMSMessageString>, IConvertible
    {
        public static int Length
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return const_MAX_MESSAGE_LENGTH; }
        }

        private const int const_MAX_MESSAGE_LENGTH = 400;
        /// <summary>
        /// Marshalled inline as exactly 400 unsigned bytes. The field is public, and the helpers
        /// expect it to be either null or at least 400 bytes long, because Array.Clear clears 400
        /// bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = const_MAX_MESSAGE_LENGTH, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;

        /// <summary>
        /// A default-constructed value has a null buffer. Reading this property then throws
        /// ArgumentNullException from Array.IndexOf, while setting it allocates the buffer first.
        /// </summary>
        public string StringConversion
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // The text ends at the first zero byte, so "abc" reads back as "abc".
                return ConvertByteArrayToString(m_ByteArray);
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // Rewrites an existing buffer in place, so every copy of this value that shares
                // the array sees the new text.
                ConvertStringToByteArray(ref m_ByteArray, value, const_MAX_MESSAGE_LENGTH);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public OMSMessageString(string sRemarks)
        {
            // Allocates a fresh buffer so the new value shares its bytes with no other value, and
            // the helper then finds it non-null and only clears it.
            m_ByteArray = new byte[Length];
            // A null sRemarks throws ArgumentNullException from Encoding.UTF8.GetBytes.
            ConvertStringToByteArray(ref m_ByteArray, sRemarks, const_MAX_MESSAGE_LENGTH);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator OMSMessageString(string sRemarks)
        {
            return new OMSMessageString(sRemarks);
        }

        /// <summary>
        /// Gives raw byte access with no decoding. Valid indexes are 0 to 399 for buffers made
        /// here, and writing a 0 byte ends the decoded text at that position.
        /// </summary>
        public Byte this[int index]
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return m_ByteArray[index];
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    m_ByteArray[index] = value;
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSMessageString stOMSMessageString)
        {
            return stOMSMessageString.StringConversion;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashes the decoded text to match Equals, so values that differ only in bytes after
            // the first zero still hash alike.
            return StringConversion.GetHashCode();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (null == obj || false == (obj is OMSMessageString))
            {
                return false;
            }
            // Both sides decode up to their first zero byte, so equal text gives equal values.
            return StringConversion.Equals(((OMSMessageString)obj).StringConversion);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSMessageString stOMSMessageString1, OMSMessageString stOMSMessageString2)
        {
            return stOMSMessageString1.Equals(stOMSMessageString2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSMessageString stOMSMessageString, string sRemarks)
        {
            // The right-hand string is compared against the decoded text, which ends at the first
            // zero byte.
            return stOMSMessageString.StringConversion.Equals(sRemarks);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSMessageString stOMSMessageString1, OMSMessageString stOMSMessageString2)
        {
            return false == stOMSMessageString1.Equals(stOMSMessageString2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSMessageString stOMSMessageString, string sRemarks)
        {
            // The result is true for a null sRemarks, because string.Equals(null) returns false.
            return false == stOMSMessageString.StringConversion.Equals(sRemarks);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return StringConversion;
        }

        #region Parser Methods
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public OMSMessageString Parse(string parseString, string formatString)
        {
            // Unlike the static Parse, this turns a null input into an empty message instead of
            // throwing. formatString is ignored.
            if (null == parseString)
            {
                parseString = string.Empty;
            }
            return new OMSMessageString(parseString);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static OMSMessageString Parse(string sRemarks)
        {
            // Passes null straight to the constructor, where the encoder throws.
            return new OMSMessageString(sRemarks);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return StringConversion;
        }
        #endregion



        #region IComparable Members
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            // Casts obj directly, so an object of another type throws InvalidCastException and
            // null throws NullReferenceException. The string comparison here is culture-sensitive,
            // whereas Equals compares ordinally.
            return StringConversion.CompareTo(((OMSMessageString)obj).StringConversion);
        }

        #endregion

        #region IConvertible Members
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            // Every IConvertible member throws a plain Exception whose message comes from
            // HiddenStrings.StringTable, so conversions through IConvertible never succeed.
            throw new Exception(HiddenStrings.StringTable.GetString(89066));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(89156));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(89246));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(89336));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(89426));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(89516));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(89606));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(89696));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(89786));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(89876));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(89966));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(90056));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(90146));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(90236));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(90326));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(90416));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(90506));
        }
        #endregion

        #region Type Conversion Methods
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static byte[] ConvertStringToByteArray(ref byte[] bArrByteArray, string sString, int nArrayLength)
        {
            // A null buffer is allocated at nArrayLength bytes and passed back through ref, which
            // lets the setter work on a default value. Otherwise the first nArrayLength bytes are
            // zeroed so no tail of earlier, longer text survives: writing "a" over "hello" reads
            // back "a", not "aello".
            if (null == bArrByteArray)
            {
                bArrByteArray = new byte[nArrayLength];
            }
            else
            {
                Array.Clear(bArrByteArray, 0, nArrayLength);
            }

            // The copy count is the UTF-8 byte count capped at nArrayLength: "hello" copies 5
            // bytes, "réglé" 7, a 500-character ASCII text 400. Bytes past the copy stay zero.
            byte[] bArrText = System.Text.Encoding.UTF8.GetBytes(sString);
            // A cut at 400 bytes can split a multi-byte character, and decoding then shows the
            // partial bytes as U+FFFD replacement characters. A '\0' inside sString is copied as a
            // zero byte and ends the text when it is read back.
            Array.Copy(bArrText, bArrByteArray, Math.Min(bArrText.Length, nArrayLength));

            // The return value repeats what the ref argument already holds, and the callers here
            // ignore it.
            return bArrByteArray;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static string ConvertByteArrayToString(byte[] bArrByteArray)
        {
            // Decodes as UTF-8 up to the first zero byte, leaving the padding out.
            int nLength = Array.IndexOf(bArrByteArray, (byte)0);
            // When there is no zero byte the whole buffer is text, so exactly 400 ASCII bytes
            // decode to 400 characters.
            return Encoding.UTF8.GetString(bArrByteArray, 0, nLength < 0 ? bArrByteArray.Length : nLength);
        }
		#endregion
    }
}
