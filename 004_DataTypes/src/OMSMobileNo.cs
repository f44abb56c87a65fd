/*
 * Holds a mobile number as a fixed 22-byte buffer laid out for marshalling as an inline array.
 * ByteStringHelper.Instance converts between that buffer and a string. Equality, hashing, ordering
 * and every text form decode the buffer through StringConversion, so they compare the decoded
 * strings and not the raw bytes. The struct is a value type holding an array reference: copying a
 * value shares the buffer, and a byte written through the indexer on one copy is seen by all of
 * them. Conversions from string, Parse and the constructor all follow the same path, allocating a
 * new buffer and filling it through SetString.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DataTypes
{
    [Serializable]
    public struct OMSMobileNo : IDBInterface, IComparable, IConvertible
    {
        //Note: Though the max length of a Indian Mobilephone number is 11 + 1, we currently consider it to be 22.
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = SizeConstDef, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;

        /// <summary>
        /// Must match SizeConst on m_ByteArray and the length passed to SetString;
        /// changing one without the others changes the marshalled layout.
        /// </summary>
        private const int SizeConstDef = 22;
        /// <summary>
        /// Exposes SizeConstDef, so callers sizing buffers get the same 22 used for marshalling.
        /// </summary>
        public static int Length
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return SizeConstDef;
            }
        }

        /// <summary>
        /// The getter decodes m_ByteArray on each call, so callers receive a new string each time
        /// instead of a cached one.
        /// </summary>
        public string StringConversion
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return ByteStringHelper.Instance.GetString(m_ByteArray);
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // Passes the buffer by ref, which lets the helper write into it or replace the
                // array this instance holds, bounded by the same 22-byte size used for
                // marshalling.
                ByteStringHelper.Instance.SetString(ref m_ByteArray, value, SizeConstDef);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public OMSMobileNo(string sMobileNo)
        {
            // Allocates a new array for each constructed value before filling it. Two values built
            // from the same text therefore have separate buffers, though they still compare equal.
            m_ByteArray = new byte[Length];
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sMobileNo, SizeConstDef);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator OMSMobileNo(string sMobileNo)
        {
            return new OMSMobileNo(sMobileNo);
        }

        /// <summary>
        /// Gives raw access to one byte of the buffer. Indexes outside 0 to 21 throw
        /// IndexOutOfRangeException. A value created with default has no array, so the indexer
        /// cannot be used on it.
        /// </summary>
        public Byte this[int index]
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return this.m_ByteArray[index];
                }
                catch (System.Exception e)
                {
                    throw e;
                }
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    this.m_ByteArray[index] = value;
                }
                catch (System.Exception e)
                {
                    throw e;
                }
            }
        }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static implicit operator string(OMSMobileNo stOMSMobileNo)
        {
            // Decodes the buffer, so converting to string and back produces a new buffer holding
            // the same text.
            return stOMSMobileNo.StringConversion;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashes the decoded string, the same text Equals compares, so equal values always
            // give equal hash codes.
            return this.StringConversion.GetHashCode();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override Boolean Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is OMSMobileNo))
            {
                return false;
            }
            // Two buffers whose bytes differ but decode to the same string compare equal, because
            // only the decoded text is compared.
            return (this.StringConversion.Equals(((OMSMobileNo)obj).StringConversion));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator ==(OMSMobileNo stOMSMobileNo1, OMSMobileNo stOMSMobileNo2)
        {
            return stOMSMobileNo1.Equals(stOMSMobileNo2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator ==(OMSMobileNo stOMSMobileNo, string sMobileNo)
        {
            // Compares the decoded text with the argument using string.Equals. A null string
            // therefore returns false, and the matching != returns true.
            return (stOMSMobileNo.StringConversion.Equals(sMobileNo));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator !=(OMSMobileNo stOMSMobileNo1, OMSMobileNo stOMSMobileNo2)
        {
            return !(stOMSMobileNo1.Equals(stOMSMobileNo2));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator !=(OMSMobileNo stOMSMobileNo, string sMobileNo)
        {
            return !(stOMSMobileNo.StringConversion.Equals(sMobileNo));
        }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override String ToString()
        {
            // Returns the decoded string, the same text that ToDBString and the implicit string
            // conversion return.
            return this.StringConversion;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static OMSMobileNo Parse(string sMobileNo)
        {
            // Does no format checking of its own; it builds the value through the same constructor
            // as the implicit conversion from string.
            return new OMSMobileNo(sMobileNo);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public String ToDBString()
        {
            return StringConversion;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            // Compares the decoded strings with String.CompareTo, which uses the current culture's
            // rules rather than ordinal order. The argument is unboxed without a type test, so
            // null or a value of another type throws.
            return this.StringConversion.CompareTo(((OMSMobileNo)obj).StringConversion);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            // String.ToString(IFormatProvider) returns the string unchanged, so the provider has
            // no effect on the result.
            return this.StringConversion.ToString(provider);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
