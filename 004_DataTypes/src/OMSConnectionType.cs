/*
 * Wraps a short connection-type code in a serializable value type that converts implicitly to and
 * from short. Equality, hashing and both string forms all work on that one stored short. Two
 * instances are therefore equal exactly when their codes match, and the text written for display
 * and for the database is the bare number.
 */
using System;

namespace DataTypes
{
    /// <summary>
    /// OMSConnectionType - Customer Connection.
    /// </summary>
    [Serializable]
    public struct OMSConnectionType : IDBInterface
    {
        #region Fields
        /// <summary>
        /// The only state. A default-constructed instance holds 0, so it cannot be told apart from
        /// one built from code 0.
        /// </summary>
        private short m_nConnectionType;
        #endregion

        #region Properties

        #endregion

        #region Constructors

        public OMSConnectionType(short nConnectionType)
        {
            m_nConnectionType = nConnectionType;
        }

        #endregion

        #region Static Methods
        /// <summary>
        /// Both conversions are implicit and lossless, so a short such as 3 can be assigned
        /// straight to this type and read back as 3 without a cast.
        /// </summary>
        public static implicit operator OMSConnectionType(short nConnectionType)
        {
            return new OMSConnectionType(nConnectionType);
        }

        public static implicit operator short(OMSConnectionType stOMSConnectionType)
        {
            return stOMSConnectionType.m_nConnectionType;
        }

        #endregion

        #region Methods

        //----------------------------------------------------------------------------
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Only a boxed OMSConnectionType matches. A boxed short with the same value returns
            // false, because the implicit conversion is not applied to object arguments.
            if (!(obj is OMSConnectionType)) return false;
            short nConnectionType = ((OMSConnectionType)obj).m_nConnectionType;
            return (m_nConnectionType == nConnectionType);
        }

        //----------------------------------------------------------------------------
        public override int GetHashCode()
        {
            return this.m_nConnectionType.GetHashCode();
        }

        //----------------------------------------------------------------------------
        public static bool operator ==(OMSConnectionType stOMSConnectionType1, OMSConnectionType stOMSConnectionType2)
        {
            return stOMSConnectionType1.m_nConnectionType == stOMSConnectionType2.m_nConnectionType;
        }

        //----------------------------------------------------------------------------
        public static bool operator !=(OMSConnectionType stOMSConnectionType1, OMSConnectionType stOMSConnectionType2)
        {
            return stOMSConnectionType1.m_nConnectionType != stOMSConnectionType2.m_nConnectionType;
        }

        //----------------------------------------------------------------------------
        public override string ToString()
        {
            return string.Format("{0}", m_nConnectionType);
        }

        public string ToDBString()
        {
            // Gives the same digits as ToString, with no padding or quoting added.
            return m_nConnectionType.ToString();
        }

        #endregion
    }
}
