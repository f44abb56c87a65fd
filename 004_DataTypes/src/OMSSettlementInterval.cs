/*
 * Wraps a short settlement interval with equality, hashing, and conversions to and from short.
 * Addition and subtraction return a new wrapped value and leave both operands unchanged. ToString
 * and ToDBString both give the decimal digits of the stored number, and a default instance holds
 * 0.
 */
using System;
using System.Xml.Serialization;

namespace DataTypes
{
    #region OMSSettlementInterval
    /// <summary>
    /// OMSSettlementInterval structure
    /// </summary>
    [Serializable]
    public struct OMSSettlementInterval : IDBInterface
    {
        private short m_nSettlementInterval;
        public OMSSettlementInterval(short nSettlementInterval)
        {
            this.m_nSettlementInterval = nSettlementInterval;
        }
        public static implicit operator OMSSettlementInterval(short nSettlementInterval)
        {
            return new OMSSettlementInterval(nSettlementInterval);
        }
        public static implicit operator short(OMSSettlementInterval stOMSSettlementInterval)
        {
            return stOMSSettlementInterval.m_nSettlementInterval;
        }
        public override bool Equals(object obj)
        {
            if ((obj == null) || (!(obj is OMSSettlementInterval)))
                return false;
            return this.m_nSettlementInterval == ((OMSSettlementInterval)obj).m_nSettlementInterval;
        }
        public override int GetHashCode()
        {
            return this.m_nSettlementInterval.GetHashCode();
        }
        public static bool operator == (OMSSettlementInterval stOMSSettlementInterval1, OMSSettlementInterval stOMSSettlementInterval2)
        {
            return stOMSSettlementInterval1.m_nSettlementInterval == stOMSSettlementInterval2.m_nSettlementInterval;
        }
        public static bool operator != (OMSSettlementInterval stOMSSettlementInterval1, OMSSettlementInterval stOMSSettlementInterval2)
        {
            return !(stOMSSettlementInterval1.m_nSettlementInterval == stOMSSettlementInterval2.m_nSettlementInterval);
        }

        public static OMSSettlementInterval operator +(OMSSettlementInterval stOMSSettlementInterval1, OMSSettlementInterval stOMSSettlementInterval2)
        {
            // C# promotes both shorts to int here, so the sum itself cannot overflow; only the
            // cast below can lose range.
            int nSettlementInterval = stOMSSettlementInterval1.m_nSettlementInterval + stOMSSettlementInterval2.m_nSettlementInterval;
            // In the default unchecked context the cast wraps, so 30000 + 10000 = 40000 becomes
            // -25536; in a checked context it throws OverflowException instead.
            return new OMSSettlementInterval((short)nSettlementInterval);
        }
        public static OMSSettlementInterval operator -(OMSSettlementInterval stOMSSettlementInterval1, OMSSettlementInterval stOMSSettlementInterval2)
        {
            int nSettlementInterval = stOMSSettlementInterval1.m_nSettlementInterval - stOMSSettlementInterval2.m_nSettlementInterval;
            // The same narrowing applies: -30000 - 10000 = -40000 wraps to 25536, while 5 - 8
            // simply gives -3.
            return new OMSSettlementInterval((short)nSettlementInterval);
        }

        public override string ToString()
        {
            // The "{0}" format renders the number alone, matching ToDBString under the same
            // culture.
            return string.Format(DATATYPECONSTANTS.g_sValidateConfigurationFormat, m_nSettlementInterval);
        }
        #region IDBInterface Members
        public string ToDBString()
        {
            return m_nSettlementInterval.ToString();
        }
        #endregion
    }
    #endregion OMSSettlementInterval
}
