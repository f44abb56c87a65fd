/*
 * Wraps a double factor in a serializable value type with implicit conversions both ways, so
 * arithmetic code can treat it as a plain number. Equality and hashing rest on the raw double, and
 * ToDBString gives its database text; unlike the asset ID it has no ordering or parsing.
 */
using System;


namespace DataTypes
{
    [Serializable]
    public struct OMSDeliveryUnitFactor : IDBInterface
    {
        private double m_nDeliveryUnitFactor;


        public OMSDeliveryUnitFactor(double nDeliveryUnitFactor)
        {
            m_nDeliveryUnitFactor = nDeliveryUnitFactor;
        }

        public static implicit operator OMSDeliveryUnitFactor(double nDeliveryUnitFactor)
        {
            return new OMSDeliveryUnitFactor(nDeliveryUnitFactor);
        }

        public static implicit operator double(OMSDeliveryUnitFactor stOMSSequenceNumber)
        {
            return stOMSSequenceNumber.m_nDeliveryUnitFactor;
        }

        /// <summary>
        /// Uses double == with no tolerance, so 0.1 + 0.2 does not equal 0.3, and a NaN factor is
        /// unequal even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSDeliveryUnitFactor))
            {
                return false;
            }

            return m_nDeliveryUnitFactor == ((OMSDeliveryUnitFactor)obj).m_nDeliveryUnitFactor;
        }

        public override int GetHashCode()
        {
            return m_nDeliveryUnitFactor.GetHashCode();
        }

        /// <summary>
        /// These operators compare the fields directly, which avoids the boxing that Equals(object)
        /// needs.
        /// </summary>
        public static bool operator ==(OMSDeliveryUnitFactor stOMSDeliveryUnitFactor1, OMSDeliveryUnitFactor stOMSDeliveryUnitFactor2)
        {
            return stOMSDeliveryUnitFactor1.m_nDeliveryUnitFactor == stOMSDeliveryUnitFactor2.m_nDeliveryUnitFactor;
        }

        public static bool operator !=(OMSDeliveryUnitFactor stOMSDeliveryUnitFactor1, OMSDeliveryUnitFactor stOMSDeliveryUnitFactor2)
        {
            return stOMSDeliveryUnitFactor1.m_nDeliveryUnitFactor != stOMSDeliveryUnitFactor2.m_nDeliveryUnitFactor;
        }

        public override string ToString()
        {
            return string.Format("LID_92100", m_nDeliveryUnitFactor);
        }

        public string ToDBString()
        {
            // Uses the invariant culture, so the decimal separator is always a point.
            return m_nDeliveryUnitFactor.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
