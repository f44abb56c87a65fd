/*
 * Wraps an int entity-terminal identifier in a serializable value type that converts implicitly to
 * and from int. Equality, hashing and both string forms all use that one stored int, so two IDs
 * are equal exactly when their numbers match.
 */
using System;

namespace DataTypes
{
    /// <summary>
    /// A default instance holds 0, the same as one built from 0.
    /// </summary>
    [Serializable]
    public struct OMSEntityTerminalID : IDBInterface
    {
        #region Fields
        private int m_nEntityTerminalId;
        #endregion

        #region Properties

        #endregion

        #region Constructors

        public OMSEntityTerminalID(int nEntityTerminalId)
        {
            m_nEntityTerminalId = nEntityTerminalId;
        }

        #endregion

        #region Static Methods
        /// <summary>
        /// Both conversions are implicit, so an int such as 42 can be used as an ID and read back
        /// as 42 without a cast.
        /// </summary>
        public static implicit operator OMSEntityTerminalID(int nEntityTerminalId)
        {
            return new OMSEntityTerminalID(nEntityTerminalId);
        }
        public static implicit operator int(OMSEntityTerminalID stOMSEntityTerminalID)
        {
            return stOMSEntityTerminalID.m_nEntityTerminalId;
        }

        #endregion

        #region Methods
        //----------------------------------------------------------------------------
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Only a boxed OMSEntityTerminalID matches. Equals((object)42) returns false even when
            // the stored ID is 42, because object arguments are not converted.
            if (!(obj is OMSEntityTerminalID)) return false;
            int nOMSEntTermId = ((OMSEntityTerminalID)obj).m_nEntityTerminalId;
            return (m_nEntityTerminalId == nOMSEntTermId);
        }

        //----------------------------------------------------------------------------
        public override int GetHashCode()
        {
            return this.m_nEntityTerminalId.GetHashCode();
        }

        //----------------------------------------------------------------------------
        public static bool operator ==(OMSEntityTerminalID stOMSEntTermID1, OMSEntityTerminalID stOMSEntTermID2)
        {
            return stOMSEntTermID1.m_nEntityTerminalId == stOMSEntTermID2.m_nEntityTerminalId;
        }

        //----------------------------------------------------------------------------
        public static bool operator !=(OMSEntityTerminalID stOMSEntTermID1, OMSEntityTerminalID stOMSEntTermID2)
        {
            return stOMSEntTermID1.m_nEntityTerminalId != stOMSEntTermID2.m_nEntityTerminalId;
        }
        //----------------------------------------------------------------------------
        public override string ToString()
        {
            return string.Format("{0}", m_nEntityTerminalId);
        }
        public string ToDBString()
        {
            // Gives plain decimal digits, the same as ToString.
            return m_nEntityTerminalId.ToString();
        }

        #endregion
    }
}
