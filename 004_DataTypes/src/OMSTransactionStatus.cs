/*
 * Wraps a 64-bit transaction status code as a value type that converts implicitly to and from
 * long. It compares and hashes by that number, and renders it as decimal text for both display and
 * database use.
 */
using System;

namespace DataTypes
{
    [Serializable()]
    public struct OMSTransactionStatus : IDBInterface
    {
        #region Constructor
        public OMSTransactionStatus(long nTransactionStatus)
        {
            m_nTransactionStatus = nTransactionStatus;
        }
        /// <summary>
        /// Because this conversion is implicit, any long can be assigned or passed where an
        /// OMSTransactionStatus is expected.
        /// </summary>
        public static implicit operator OMSTransactionStatus(long nTransactionStatus)
        {
            return new OMSTransactionStatus (nTransactionStatus);

        }

        public static implicit operator long(OMSTransactionStatus stOMSTransactionStatus)
        {
            return (long)stOMSTransactionStatus.m_nTransactionStatus;
        }


        #endregion Constructor

        #region IComparable Members

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (!(obj is OMSTransactionStatus))
                return false;
            // A boxed value of another type, such as a plain long, is never equal here even when
            // the number matches.
            return ((OMSTransactionStatus)obj).m_nTransactionStatus == this.m_nTransactionStatus;
        }

        public override int GetHashCode()
        {
            // Uses the long's own hash so that equal codes always hash alike.
            return m_nTransactionStatus.GetHashCode();
        }

        public static bool operator ==(OMSTransactionStatus stOMSTransactionStatus1, OMSTransactionStatus stOMSTransactionStatus2)
        {
            return (stOMSTransactionStatus1.m_nTransactionStatus == stOMSTransactionStatus2.m_nTransactionStatus);
        }

        public static bool operator !=(OMSTransactionStatus stOMSTransactionStatus1, OMSTransactionStatus stOMSTransactionStatus2)
        {
            return (stOMSTransactionStatus1.m_nTransactionStatus != stOMSTransactionStatus2.m_nTransactionStatus);
        }


        #endregion
        #region Start of operator overloading
        public override string ToString()
        {
            // Gives the same text as ToDBString, for example 42 becomes "42".
            return string.Format("{0}", m_nTransactionStatus);
        }


        #endregion
        #region Implementation of IDBInterface
        public string ToDBString()
        {
            return this.m_nTransactionStatus.ToString();
        }
        #endregion
        /// <summary>
        /// A default instance holds 0.
        /// </summary>
        private long m_nTransactionStatus;
    }
}
