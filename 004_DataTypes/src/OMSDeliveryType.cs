/*
 * Wraps a DeliveryType value for storage and text, and converts both ways to short and to
 * DeliveryType. ToString and ToDBString write the numeric value rather than a member name. Text
 * comes back through two Parse methods: the static one reads digits only, and the instance one
 * reads member names and turns null or empty text into 0.
 */
using System;
using Common;

namespace DataTypes
{
    #region OMSDeliveryType
    /// <summary>
    /// OMSDeliveryType structure
    /// </summary>
    [Serializable]
    public struct OMSDeliveryType : IDBInterface,IParsable<OMSDeliveryType>
    {
        private DeliveryType m_nBuySell;
        public OMSDeliveryType(short nBuySell)
        {
            // Casting to an enum does not check that the number is a declared member, so any short
            // is kept as given.
            this.m_nBuySell = (DeliveryType)nBuySell;
        }
        public OMSDeliveryType(DeliveryType nBuySell)
        {
            this.m_nBuySell = nBuySell;
        }
        public static implicit operator OMSDeliveryType(short nBuySell)
        {
            return new OMSDeliveryType(nBuySell);
        }
        public static implicit operator OMSDeliveryType(DeliveryType nBuySell)
        {
            return new OMSDeliveryType(nBuySell);
        }
        public static implicit operator short(OMSDeliveryType stOMSDeliveryType)
        {
            return (short)stOMSDeliveryType.m_nBuySell;
        }
        public static implicit operator DeliveryType(OMSDeliveryType stOMSDeliveryType)
        {
            return stOMSDeliveryType.m_nBuySell;
        }
        public override bool Equals(object obj)
        {
            if ((obj == null) ||  (!(obj is OMSDeliveryType)))
                return false;
            // Equality and hashing rest only on the stored enum value, so two instances built from
            // 2 and from the member with value 2 are equal.
            return this.m_nBuySell == ((OMSDeliveryType)obj).m_nBuySell;
        }
        public override int GetHashCode()
        {
            return this.m_nBuySell.GetHashCode();
        }
        public static bool operator == (OMSDeliveryType stOMSDeliveryType1, OMSDeliveryType stOMSDeliveryType2)
        {
            return stOMSDeliveryType1.m_nBuySell == stOMSDeliveryType2.m_nBuySell;
        }
        public static bool operator != (OMSDeliveryType stOMSDeliveryType1, OMSDeliveryType stOMSDeliveryType2)
        {
            return !(stOMSDeliveryType1.m_nBuySell == stOMSDeliveryType2.m_nBuySell);
        }
        public override string ToString()
        {
            // Writes the number, so the member with value 2 becomes "2" rather than its name.
            return ((Int16)m_nBuySell).ToString();
        }
        #region IDBInterface Members
        public string ToDBString()
        {
            return this.ToString();
        }
        #endregion
        #region IParsable Members
        public static OMSDeliveryType Parse(string sValue)
        {
            // short.Parse throws on null, non-numeric or out-of-range text such as "40000".
            return new OMSDeliveryType(short.Parse(sValue));
        }
        /// <summary>
        /// formatString is not read. Enum.Parse takes a case-sensitive member name or numeric text,
        /// and throws on unknown names or whitespace-only text.
        /// </summary>
        public OMSDeliveryType Parse(string parseString, string formatString)
        {
            if ((parseString != null) && (parseString != String.Empty))
                return new OMSDeliveryType((DeliveryType)Enum.Parse(typeof(DeliveryType), parseString));
            return new OMSDeliveryType((short)0);
        }
        #endregion IParsable Members
    }
    #endregion OMSDeliveryType
}
