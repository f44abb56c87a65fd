/*
 * Wraps a single char as a market-type value that converts implicitly to and from char, so callers
 * can pass a plain character where the struct is expected and read it back without a method call.
 * Equality, hashing, ordering and both string forms all work on that one stored char. Two values
 * holding the same char therefore behave as the same key in hash tables, in sorted collections and
 * in database text. Every member is marked NoInlining, so the JIT keeps each one as a separate
 * call instead of folding it into the caller.
 */
using System;
using System.Runtime.CompilerServices;
using Common;

namespace DataTypes
{
    [Serializable]
    public struct OMSMarketType : IConvertible, IDBInterface , IComparable , IUniqueKey
    {
        /// <summary>
        /// The only state of the struct. default(OMSMarketType) holds '\0', so ToString on an unset
        /// value returns a one-character string containing NUL, not an empty string.
        /// </summary>
        private char m_cMarketType;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public OMSMarketType(char cMarketType)
        {
            m_cMarketType = cMarketType;
        }

        /// <summary>
        /// No check is made on the character, so any char, including '\0', becomes a valid value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator OMSMarketType(char cMarketType)
        {
            return new OMSMarketType(cMarketType);
        }

        /// <summary>
        /// The round trip is lossless: 'N' converted to OMSMarketType and back yields 'N' again.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator char(OMSMarketType stOMSMarketType)
        {
            return stOMSMarketType.m_cMarketType;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override Boolean Equals(object obj)
        {
            // The is test rejects null and every other type before the cast. A boxed char is not
            // an OMSMarketType, so Equals((object)'N') returns false even when the == overload
            // that takes a char returns true for 'N'.
            if (obj == null || !(obj is OMSMarketType))
            {
                return false;
            }
            if (this.m_cMarketType != ((OMSMarketType)obj).m_cMarketType)
            {
                return false;
            }
            return true;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Uses the char's own hash, so two values that are equal under Equals always produce
            // the same hash code.
            return m_cMarketType.GetHashCode();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator ==(OMSMarketType stOMSMarketType1, OMSMarketType stOMSMarketType2)
        {
            return (stOMSMarketType1.m_cMarketType == stOMSMarketType2.m_cMarketType);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator ==(OMSMarketType stOMSMarketType, char cMarketType)
        {
            return (stOMSMarketType.m_cMarketType == cMarketType);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator !=(OMSMarketType stOMSMarketType1, OMSMarketType stOMSMarketType2)
        {
            return (stOMSMarketType1.m_cMarketType != stOMSMarketType2.m_cMarketType);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator !=(OMSMarketType stOMSMarketType, char cMarketType)
        {
            return (stOMSMarketType.m_cMarketType != cMarketType);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return this.m_cMarketType.ToString();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public String ToDBString()
        {
            return this.m_cMarketType.ToString();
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

        /// <summary>
        /// Ignores the provider, because a single char has no culture-dependent form, and returns
        /// the same text as ToString().
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            return this.m_cMarketType.ToString();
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
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
           return m_cMarketType.CompareTo((((OMSMarketType)obj).m_cMarketType));
        }
    }
}
