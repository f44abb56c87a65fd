using System;
using System.Runtime.InteropServices;
namespace DataTypes
{
    /// <summary>
    /// Value wrapper around an int configuration parameter number. Equality, hashing and database
    /// text all depend only on that one int, so two instances built from the same number are
    /// interchangeable.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct OMSConfigurationParameterID : IDBInterface
    {
        #region member variables
        /// <summary>
        /// The only state. A default-constructed instance holds zero, so
        /// default(OMSConfigurationParameterID) equals one built from 0.
        /// </summary>
        private int m_ConfigurationParameterID;
        #endregion member variables

        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nConfigurationParameterID"></param>
        public OMSConfigurationParameterID(int nConfigurationParameterID)
        {
            m_ConfigurationParameterID = nConfigurationParameterID;
        }
        #endregion constructors

        #region public methods
		/// <summary>
		/// Defines an implicit conversion from int to OMSConfigurationParameterID
		/// </summary>
		/// <param name="nConfigurationParameterID"></param>
		/// <returns>An OMSConfigurationParameterID holding the given value</returns>
        public static implicit operator OMSConfigurationParameterID(
            int nConfigurationParameterID)
        {
            // Implicit, so any int expression can be passed where this type is expected. No range
            // check is made here or in the constructor.
            return 
                new OMSConfigurationParameterID(nConfigurationParameterID);
        }

		/// <summary>
		/// Defines an implicit conversion from OMSConfigurationParameterID to int
		/// </summary>
		/// <param name="stOMSConfigurationParameterID"></param>
		/// <returns>The stored ConfigurationParameterID as an int</returns>
        public static implicit operator int(
            OMSConfigurationParameterID stOMSConfigurationParameterID)
        {
            // Implicit in this direction too, so the type can be used directly in arithmetic or
            // int comparisons.
            return (stOMSConfigurationParameterID.m_ConfigurationParameterID);
        }

        /// <summary>
        /// Indicates whether the current instance is equal to a specified object
        /// </summary>
        /// <param name="obj">An object to compare with this instance</param>
        /// <returns>true if obj is an instance of OMSConfigurationParameterID and equals the value of this instance; otherwise, false</returns>
        public override bool Equals(object obj)
        {
            // A boxed instance of another type never matches, even an int with the same number,
            // although == would accept that int through the implicit conversion.
            if ((obj == null) ||
                (obj is OMSConfigurationParameterID == false))
            {
                return false;
            }

            if (m_ConfigurationParameterID ==
                ((OMSConfigurationParameterID)obj).m_ConfigurationParameterID)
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
            // Matches Equals, because equal numbers give equal hash codes. This keeps the type
            // usable as a dictionary key.
            return (m_ConfigurationParameterID.GetHashCode());
        }

		/// <summary>
		/// Tests for the equality of two OMSConfigurationParameterIDs.
		/// </summary>
		/// <param name="stOMSConfigurationParameterID1">The first OMSConfigurationParameterID to check for equality.</param>
		/// <param name="stOMSConfigurationParameterID2">The second OMSConfigurationParameterID to check for equality.</param>
		public static bool operator==(
            OMSConfigurationParameterID stOMSConfigurationParameterID1,
            OMSConfigurationParameterID stOMSConfigurationParameterID2)
        {
            return (stOMSConfigurationParameterID1.m_ConfigurationParameterID ==
                    stOMSConfigurationParameterID2.m_ConfigurationParameterID);
        }

		/// <summary>
		/// Test for the inequality of two OMSConfigurationParameterIDs.
		/// </summary>
		/// <param name="stOMSConfigurationParameterID1">The first OMSConfigurationParameterID to check for inequality.</param>
		/// <param name="stOMSConfigurationParameterID2">The second OMSConfigurationParameterID to check for inequality.</param>
		public static bool operator!=(
            OMSConfigurationParameterID stOMSConfigurationParameterID1,
            OMSConfigurationParameterID stOMSConfigurationParameterID2)
        {
            // Kept as the exact negation of ==, so the two operators never disagree.
            return !(stOMSConfigurationParameterID1.m_ConfigurationParameterID ==
                     stOMSConfigurationParameterID2.m_ConfigurationParameterID);
        }

        /// <summary>
        /// Parses a string and returns an OMSConfigurationParameterID object
        /// </summary>
        /// <param name="sConfigurationParameterID">The string that contains the xOMS ConfigurationParameterID information</param>
        /// <returns>Returns an OMSConfigurationParameterID object derived from a string</returns>
        /// This method will return an OMSConfigurationParameterID object derived from a string.
        public static OMSConfigurationParameterID Parse(
            string sConfigurationParameterID)
        {
            // int.Parse throws on null, on non-numeric text and on values outside the int range.
            // No default is substituted. Only the current culture's number format is accepted.
            return new OMSConfigurationParameterID(
                int.Parse(sConfigurationParameterID));
        }

        /// <summary>
        /// Returns the string representation of the OMSConfigurationParameterID value
        /// </summary>
        /// <returns>A string representing the value of the OMSConfigurationParameterID</returns>
        public override string ToString()
        {
            // Display text comes from a shared format string, so it can carry more than the
            // number. Use ToDBString where only the bare number is wanted.
            return (string.Format(DATATYPECONSTANTS.DatatypeID, m_ConfigurationParameterID));
        }

        /// <summary>
        /// Returns a string value for database objects used in update and
        /// insert statements
        /// </summary>
        /// <returns></returns>
        public string ToDBString()
        {
            // The bare number with no quoting or decoration, for direct use in update and insert
            // statements. For example, 42 gives "42".
            return (m_ConfigurationParameterID.ToString());
        }

        #endregion public methods
    }
}
