/*
 * Wraps a signed 16-bit count in a serializable value type that converts implicitly to and from
 * Int16, so callers can pass plain numbers wherever it is expected. Equals, the hash and both
 * operators compare only the one stored field. ToString adds a label for display, while ToDBString
 * gives the bare number as database text.
 */
using System;
using System.Runtime.CompilerServices;

namespace DataTypes
{
    [Serializable]
    public struct OMSNumberOfEntities : IDBInterface
    {
        /// <summary>
        /// The only state. A default instance holds 0.
        /// </summary>
        Int16 m_nNoOfEntities;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSNumberOfEntities(Int16 nNoOfEntities)
        {
            m_nNoOfEntities = nNoOfEntities;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSNumberOfEntities(Int16 nNoOfEntities)
        {
            return new OMSNumberOfEntities(nNoOfEntities);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator Int16(OMSNumberOfEntities stOMSNumberOfEntities)
        {
            return stOMSNumberOfEntities.m_nNoOfEntities;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Only a boxed OMSNumberOfEntities can match here. For a value of 3, Equals((Int16)3)
            // returns false, whereas n == (Int16)3 is true because the Int16 is converted to this
            // type first.
            if (obj == null) return false;
            if (!(obj is OMSNumberOfEntities)) return false;

            return (m_nNoOfEntities == ((OMSNumberOfEntities)obj).m_nNoOfEntities);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return m_nNoOfEntities.GetHashCode();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSNumberOfEntities stOMSNumberOfEntities1, OMSNumberOfEntities stOMSNumberOfEntities2)
        {
            return (stOMSNumberOfEntities1.m_nNoOfEntities == stOMSNumberOfEntities2.m_nNoOfEntities);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSNumberOfEntities stOMSNumberOfEntities1, OMSNumberOfEntities stOMSNumberOfEntities2)
        {
            return !(stOMSNumberOfEntities1.m_nNoOfEntities == stOMSNumberOfEntities2.m_nNoOfEntities);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // For a count of 7 this gives "Entities : 7", while ToDBString gives just "7".
            return (string.Format("Entities : {0}", m_nNoOfEntities));
        }

        #region IDBInterface Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return (m_nNoOfEntities.ToString());
        }

        #endregion
    }
}
