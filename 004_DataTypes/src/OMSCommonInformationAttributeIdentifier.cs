using System;
using System.Runtime.InteropServices;
namespace DataTypes
{
    /// <summary>
    /// Value wrapper around an Int16 attribute identifier. It is compared, hashed and written to
    /// the database only by that 16-bit value.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct OMSCommonInformationAttributeIdentifier : IDBInterface
    {
        #region member variables
        /// <summary>
        /// The only state. A default instance holds zero and equals one built from (Int16)0.
        /// </summary>
        private Int16 m_CommonInformationAttributeIdentifier;
        #endregion member variables

        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nCommonInformationAttributeIdentifier"></param>
        public OMSCommonInformationAttributeIdentifier(
            Int16 nCommonInformationAttributeIdentifier)
        {
            m_CommonInformationAttributeIdentifier = nCommonInformationAttributeIdentifier;
        }
        #endregion constructors

        #region public methods
        /// <summary>
		/// Defines an implicit conversion from OMSCommonInformationAttributeIdentifier 
		/// to Int16
		/// </summary>
		/// <param name="stOMSCommonInformationAttributeIdentifier"></param>
		/// <returns>The stored CommonInformationAttributeIdentifier as an Int16</returns>
        public static implicit operator Int16(
            OMSCommonInformationAttributeIdentifier stOMSCommonInformationAttributeIdentifier)
        {
            // Implicit, so the identifier can be used anywhere an Int16 is accepted.
            return (stOMSCommonInformationAttributeIdentifier.m_CommonInformationAttributeIdentifier);
        }

        /// <summary>
		/// Defines an implicit conversion from Int16 
		/// to OMSCommonInformationAttributeIdentifier
		/// </summary>
		/// <param name="nCommonInformationAttributeIdentifier"></param>
		/// <returns>An OMSCommonInformationAttributeIdentifier holding the given value</returns>
        public static implicit operator OMSCommonInformationAttributeIdentifier(
            Int16 nCommonInformationAttributeIdentifier)
        {
            // Only Int16 converts implicitly. An int literal or variable needs an explicit cast,
            // such as (Int16)5, and an overflowing value is handled by the caller's cast, not
            // here.
            return
                new OMSCommonInformationAttributeIdentifier(nCommonInformationAttributeIdentifier);
        }

        /// <summary>
        /// Indicates whether the current instance is equal to a specified object
        /// </summary>
        /// <param name="obj">An object to compare with this instance</param>
        /// <returns>true if obj is an instance of OMSCommonInformationAttributeIdentifier and equals the value of this instance; otherwise, false</returns>
        public override bool Equals(object obj)
        {
            // A boxed Int16 with the same value is not equal here, because only this struct type
            // is accepted.
            if ((null == obj) ||
                (false == (obj is OMSCommonInformationAttributeIdentifier)))
            {
                return false;
            }

            if (m_CommonInformationAttributeIdentifier ==
                ((OMSCommonInformationAttributeIdentifier)obj).m_CommonInformationAttributeIdentifier)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
		/// Returns the hash code for this instance
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
        {
            // Int16 hash codes agree with Equals, so equal identifiers always land in the same
            // hash bucket.
            return (m_CommonInformationAttributeIdentifier.GetHashCode());
        }

		/// <summary>
		/// Tests for the equality of two OMSCommonInformationAttributeIdentifiers.
		/// </summary>
		/// <param name="stOMSCommonInformationAttributeIdentifier1">The first OMSCommonInformationAttributeIdentifier to check for equality.</param>
		/// <param name="stOMSCommonInformationAttributeIdentifier2">The second OMSCommonInformationAttributeIdentifier to check for equality.</param>
		public static bool operator==(
            OMSCommonInformationAttributeIdentifier stOMSCommonInformationAttributeIdentifier1,
            OMSCommonInformationAttributeIdentifier stOMSCommonInformationAttributeIdentifier2)
        {
            return (stOMSCommonInformationAttributeIdentifier1.m_CommonInformationAttributeIdentifier ==
                    stOMSCommonInformationAttributeIdentifier2.m_CommonInformationAttributeIdentifier);
        }

		/// <summary>
		/// Test for the inequality of two OMSCommonInformationAttributeIdentifiers.
		/// </summary>
		/// <param name="stOMSCommonInformationAttributeIdentifier1">The first OMSCommonInformationAttributeIdentifier to check for inequality.</param>
		/// <param name="stOMSCommonInformationAttributeIdentifier2">The second OMSCommonInformationAttributeIdentifier to check for inequality.</param>
		public static bool operator!=(
            OMSCommonInformationAttributeIdentifier stOMSCommonInformationAttributeIdentifier1,
            OMSCommonInformationAttributeIdentifier stOMSCommonInformationAttributeIdentifier2)
        {
            // The exact negation of ==, which keeps the two operators consistent.
            return !(stOMSCommonInformationAttributeIdentifier1.m_CommonInformationAttributeIdentifier ==
                     stOMSCommonInformationAttributeIdentifier2.m_CommonInformationAttributeIdentifier);
        }

        /// <summary>
        /// Returns the string representation of the OMSCommonInformationAttributeIdentifier value
        /// </summary>
        /// <returns>A string representing the value of the OMSCommonInformationAttributeIdentifier</returns>
        public override string ToString()
        {
            // Uses the same shared format string as the other identifier types. The result is
            // display text, not a bare number.
            return (string.Format(DATATYPECONSTANTS.DatatypeID, m_CommonInformationAttributeIdentifier));
        }

        /// <summary>
        /// Returns a string value for database objects used in update and
        /// insert statements
        /// </summary>
        /// <returns></returns>
        public string ToDBString()
        {
            // The plain decimal value for update and insert statements. For example, -3 gives
            // "-3".
            return (m_CommonInformationAttributeIdentifier.ToString());
        }

        #endregion public methods
    }
}
