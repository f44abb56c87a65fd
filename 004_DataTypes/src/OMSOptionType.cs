/*
 * Wraps an OPTIONTYPE value in a serializable struct with implicit conversions in both directions,
 * so it can stand in wherever an OPTIONTYPE is expected. Equality, inequality and hashing defer to
 * the wrapped value. Its text comes from the wrapped value's own ToString, both for display and
 * for the IDBInterface ToDBString.
 */
using System;

namespace DataTypes
{
    [System.Serializable]
    public struct OMSOptionType : IDBInterface
    {
        /// <summary>
        /// The only state; a default instance holds OPTIONTYPE's default value.
        /// </summary>
        private OPTIONTYPE fOptionType;

        public OMSOptionType(OPTIONTYPE nOptionType)
        {
            fOptionType = nOptionType;
        }

        public static implicit operator OMSOptionType(OPTIONTYPE nOptionType)
        {
            return new OMSOptionType(nOptionType);
        }

        public static implicit operator OPTIONTYPE(OMSOptionType stOMSOptionType)
        {
            return stOMSOptionType.fOptionType;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSOptionType)) return false;
            // Any object that is not a boxed OMSOptionType, including a bare OPTIONTYPE, compares
            // unequal even when the values match.
            return (this.fOptionType == ((OMSOptionType)obj).fOptionType);
        }

        public override int GetHashCode()
        {
            // Hashing the wrapped value gives equal instances equal hashes, because Equals and ==
            // compare the same field.
            return fOptionType.GetHashCode();
        }

        public static bool operator ==(OMSOptionType stOMSOptionType1, OMSOptionType stOMSOptionType2)
        {
            // Both operators rely on OPTIONTYPE's own equality.
            return (stOMSOptionType1.fOptionType == stOMSOptionType2.fOptionType);
        }

        public static bool operator !=(OMSOptionType stOMSOptionType1, OMSOptionType stOMSOptionType2)
        {
            return (stOMSOptionType1.fOptionType != stOMSOptionType2.fOptionType);
        }

        public override string ToString()
        {
            // Uses composite formatting with no format string; for an enum or a number this yields
            // the same text as ToDBString.
            return (String.Format("{0}", fOptionType));
        }

        public string ToDBString()
        {
            return fOptionType.ToString();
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

        public Int16 ToOPTIONTYPE(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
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
            // The provider is ignored, so the output equals that of ToDBString.
            return fOptionType.ToString();
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public UInt16 ToUOPTIONTYPE(IFormatProvider provider)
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
    }
}
