/*
 * Wraps a 16-bit signed count in a serializable value type that converts implicitly to and from
 * Int16, so plain numbers can be passed where the wrapper is expected and read back. Equality,
 * hashing, ordering and the + and - operators all work on the wrapped number. The value is written
 * as decimal text both for display and, through ToDBString, for the IDBInterface contract.
 */
using System;

namespace DataTypes
{
    [System.Serializable]
    public struct OMSLogonCount : IDBInterface, IConvertible, IComparable
    {
        /// <summary>
        /// The only state; a default instance holds zero.
        /// </summary>
        private Int16 fLogonCount;

        public OMSLogonCount(Int16 nLogonCount)
        {
            fLogonCount = nLogonCount;
        }

        public static implicit operator OMSLogonCount(Int16 nLogonCount)
        {
            return new OMSLogonCount(nLogonCount);
        }

        public static implicit operator Int16(OMSLogonCount stOMSLogonCount)
        {
            return stOMSLogonCount.fLogonCount;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSLogonCount)) return false;
            // The type test above makes the unboxing cast succeed. Any other type, including a
            // boxed Int16, compares unequal even when the numbers match.
            return (this.fLogonCount == ((OMSLogonCount)obj).fLogonCount);
        }

        public override int GetHashCode()
        {
            return fLogonCount.GetHashCode();
        }

        public static bool operator ==(OMSLogonCount stOMSLogonCount1, OMSLogonCount stOMSLogonCount2)
        {
            return (stOMSLogonCount1.fLogonCount == stOMSLogonCount2.fLogonCount);
        }

        public static bool operator !=(OMSLogonCount stOMSLogonCount1, OMSLogonCount stOMSLogonCount2)
        {
            return (stOMSLogonCount1.fLogonCount != stOMSLogonCount2.fLogonCount);
        }

        public static OMSLogonCount operator +(OMSLogonCount stOMSLogonCount1, OMSLogonCount stOMSLogonCount2)
        {
            // The sum is formed as Int32 and then narrowed, so in an unchecked context a result
            // outside Int16 wraps: 32767 + 1 gives 32768, which becomes -32768.
            Int32 nValue = stOMSLogonCount1.fLogonCount + stOMSLogonCount2.fLogonCount;
            return new OMSLogonCount((Int16)nValue);
        }

        public static OMSLogonCount operator -(OMSLogonCount stOMSLogonCount1, OMSLogonCount stOMSLogonCount2)
        {
            // Narrowed the same way as addition: -32768 - 1 gives -32769, which becomes 32767
            // unless the code is compiled checked.
            Int32 nValue = stOMSLogonCount1.fLogonCount - stOMSLogonCount2.fLogonCount;
            return new OMSLogonCount((Int16)nValue);
        }

        public static OMSLogonCount Parse(string sCount)
        {
            // Int16.Parse uses the current culture and throws on null, on non-numeric text and on
            // out-of-range text such as "40000".
            return new OMSLogonCount(Int16.Parse(sCount));
        }

        public override string ToString()
        {
            return (String.Format("{0}", fLogonCount));
        }

        public string ToDBString()
        {
            // Produces the same digits as ToString; both format with the current culture.
            return fLogonCount.ToString();
        }

        public TypeCode GetTypeCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Int16 ToInt16(IFormatProvider provider)
        {
            // Returns the stored value unchanged; the provider is not consulted.
            return Convert.ToInt16(fLogonCount);
        }

        public Int32 ToInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Int64 ToInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string ToString(IFormatProvider provider)
        {
            // Lets the caller's provider decide the number formatting, such as the negative sign.
            return fLogonCount.ToString(provider);
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public UInt16 ToUInt16(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public UInt32 ToUInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public UInt64 ToUInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int CompareTo(object obj)
        {
            // Equals returns false for null or another type, but ordering against them throws.
            if ((obj == null) || !(obj is OMSLogonCount))
                throw new Exception("Cannot compare OMSLogonCount to null or another type of data.");
            // The result is negative, zero or positive as this count is below, equal to or above
            // the other; for example, 3 against 7 gives a negative result.
            return this.fLogonCount.CompareTo(((OMSLogonCount)obj).fLogonCount);
        }
    }
}
