/*
 * Stores address details in a fixed 100-byte buffer so the struct can be marshalled by value,
 * while callers can treat it as a string. Every string-facing member reads through
 * StringConversion, which hands the bytes to the shared ByteStringHelper instance for decoding.
 * Every way in from a string (the constructor, the implicit conversion, Parse and the setter)
 * encodes through the same helper using nArrayLength. Equality, hashing, ordering and ToDBString
 * all work on that decoded string. Of the IConvertible members, only ToString(IFormatProvider)
 * returns a value; the rest throw.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Common;

namespace DataTypes
{
    [Serializable()]
    public struct OMSAddressDetails : IDBInterface, IComparable, IConvertible
    {
        /// <summary>
        /// Must match SizeConst on m_ByteArray and the length passed to SetString, or marshalled
        /// and converted sizes disagree.
        /// </summary>
        private const int nArrayLength = 100;

        /// <summary>
        /// ByValArray needs the array to hold exactly SizeConst bytes when marshalled; the
        /// constructor and StringConversion setter size it through SetString.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = OMSAddressDetails.nArrayLength, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;

        /// <summary>
        /// Exposes the fixed buffer size without needing an instance; it always returns
        /// nArrayLength, which is 100.
        /// </summary>
        public static int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OMSAddressDetails.nArrayLength; }
        }

        /// <summary>
        /// Each get decodes the bytes again, so it reflects the buffer as it stands at that moment,
        /// including bytes changed through the indexer.
        /// </summary>
        public string StringConversion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ByteStringHelper.Instance.GetString(m_ByteArray); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ByteStringHelper.Instance.SetString(ref m_ByteArray, value, OMSAddressDetails.nArrayLength); }
        }

        /// <summary>
        /// A value made by default(OMSAddressDetails) skips this constructor and holds a null
        /// m_ByteArray.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSAddressDetails(string sAddressDetails)
        {
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sAddressDetails, OMSAddressDetails.nArrayLength);
        }

        /// <summary>
        /// Lets a string be assigned straight to this type: OMSAddressDetails a = "x"; runs the
        /// constructor above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSAddressDetails(string sAddressDetails)
        {
            return new OMSAddressDetails(sAddressDetails);
        }

        /// <summary>
        /// Gives raw access to single bytes of the buffer; valid indexes run from 0 to the array
        /// length minus one, and any other index raises IndexOutOfRangeException from the array
        /// access. Copying the struct copies only the array reference, so a write through one copy
        /// is seen by every copy that shares that array.
        /// </summary>
        public byte this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Any exceptions during calls to the indexer property are propogated to the caller.

                try
                {
                    return m_ByteArray[index];
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any exceptions during calls to the indexer property are propogated to the caller.

                try
                {
                    m_ByteArray[index] = value;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Makes the struct usable wherever a string is expected, returning the decoded text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSAddressDetails stOMSAddressDetails)
        {
            return stOMSAddressDetails.StringConversion;
        }

        /// <summary>
        /// Hashes the decoded string, the same value Equals compares, so values that are equal
        /// always hash alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return this.StringConversion.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Check for null values and compare runtime types.

            if (obj == null)
            {
                return false;
            }

            if (!(obj is OMSAddressDetails))
            {
                return false;
            }

            // String.Equals is ordinal and case-sensitive, so "Main St" and "main st" are not
            // equal.
            return (this.StringConversion.Equals(((OMSAddressDetails)obj).StringConversion));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSAddressDetails stOMSAddressDetails1, OMSAddressDetails stOMSAddressDetails2)
        {
            return (stOMSAddressDetails1.Equals((object)stOMSAddressDetails2));
        }

        /// <summary>
        /// Compares against a string without converting it first; a null string gives false,
        /// because String.Equals(string) returns false for null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSAddressDetails stOMSAddressDetails, string sAddressDetails)
        {
            return (stOMSAddressDetails.StringConversion.Equals(sAddressDetails));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSAddressDetails stOMSAddressDetails1, OMSAddressDetails stOMSAddressDetails2)
        {
            return (!stOMSAddressDetails1.Equals((object)stOMSAddressDetails2));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSAddressDetails stOMSAddressDetails, string sAddressDetails)
        {
            return (!stOMSAddressDetails.StringConversion.Equals(sAddressDetails));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return (this.StringConversion);
        }

        /// <summary>
        /// Does no validation; it gives the same result as the constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSAddressDetails Parse(string sAddressDetails)
        {
            return new OMSAddressDetails(sAddressDetails);
        }

        /// <summary>
        /// Supplies the IDBInterface text, which is the decoded string with no quoting or escaping
        /// applied here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return (this.StringConversion);
        }

        /// <summary>
        /// Orders values by their decoded strings using String.CompareTo, which is
        /// culture-sensitive. The argument is unboxed directly, so an object of another type throws
        /// InvalidCastException and null throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            return (this.StringConversion.CompareTo(((OMSAddressDetails)obj).StringConversion));
        }

        /// <summary>
        /// This and the other IConvertible conversions below, apart from ToString(IFormatProvider),
        /// throw a plain Exception instead of returning a value, so Convert.ToInt32 and similar
        /// calls on this type fail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            // String.ToString(IFormatProvider) ignores the provider and returns the same string,
            // so this matches ToString().
            return (this.StringConversion.ToString(provider));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw (new Exception("Invalid Operation"));
        }
    }
}
