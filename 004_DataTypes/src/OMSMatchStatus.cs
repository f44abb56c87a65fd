using Common;
using System;
using System.Linq;

namespace DataTypes
{
    /// <summary>
    /// Wraps a MatchStatus enum so it can be stored as a short in the database and parsed back by
    /// numeric value or by name.
    /// </summary>
    [Serializable()]
    public struct OMSMatchStatus : IDBInterface, IParsable<OMSMatchStatus>
    {
        private MatchStatus m_Value;

        /// <summary>
        /// Constructor for OMSMatchStatus
        /// </summary>
        /// <param name="nBuySell">short</param>
        public OMSMatchStatus(short nBuySell)
        {
            // No range check, so any short becomes a MatchStatus value even when the enum has no
            // member for it.
            m_Value = (MatchStatus)nBuySell;
        }

        /// <summary>
        /// Constructor for OMSMatchStatus
        /// </summary>
        /// <param name="nBuySell">MatchStatus</param>
        public OMSMatchStatus(MatchStatus nBuySell)
        {
            m_Value = nBuySell;
        }

        /// <summary>
        /// Implicit Casting from short to OMSMatchStatus
        /// </summary>
        /// <param name="nBuySell">short</param>
        /// <returns>OMSMatchStatus</returns>
        public static implicit operator OMSMatchStatus(short nBuySell)
        {
            return new OMSMatchStatus(nBuySell);
        }

        /// <summary>
        /// Implicit Casting from MatchStatus to OMSMatchStatus
        /// </summary>
        /// <param name="nBuySell">MatchStatus</param>
        /// <returns>OMSMatchStatus</returns>
        public static implicit operator OMSMatchStatus(MatchStatus nBuySell)
        {
            return new OMSMatchStatus(nBuySell);
        }

        /// <summary>
        /// Implicit Casting from OMSMatchStatus to short
        /// </summary>
        /// <param name="stOMSMatchStatus">OMSMatchStatus</param>
        /// <returns>short</returns>
        public static implicit operator short(OMSMatchStatus stOMSMatchStatus)
        {
            // The cast truncates if MatchStatus has an underlying type wider than short.
            return (short)stOMSMatchStatus.m_Value;
        }

        /// <summary>
        /// Implicit Casting from OMSMatchStatus to MatchStatus
        /// </summary>
        /// <param name="stOMSMatchStatus">OMSMatchStatus</param>
        /// <returns>MatchStatus</returns>
        public static implicit operator MatchStatus(OMSMatchStatus stOMSMatchStatus)
        {
            return stOMSMatchStatus.m_Value;
        }

        public override bool Equals(object obj)
        {
            // Only a boxed OMSMatchStatus gives a non-null result from the nullable cast, so other
            // types are rejected before the unboxing cast.
            return obj != null && (obj as OMSMatchStatus?) != null &&
                m_Value == ((OMSMatchStatus)obj).m_Value;
        }

        public override int GetHashCode()
        {
            return m_Value.GetHashCode();
        }

        /// <summary>
        /// == operator for OMSMatchStatus
        /// </summary>
        /// <param name="stOMSMatchStatus1">OMSMatchStatus</param>
        /// <param name="stOMSMatchStatus2">OMSMatchStatus</param>
        /// <returns>bool</returns>
        public static bool operator ==(OMSMatchStatus stOMSMatchStatus1, OMSMatchStatus stOMSMatchStatus2)
        {
            return (stOMSMatchStatus1.m_Value == stOMSMatchStatus2.m_Value);
        }

        /// <summary>
        /// != operator for OMSMatchStatus
        /// </summary>
        /// <param name="stOMSMatchStatus1">OMSMatchStatus</param>
        /// <param name="stOMSMatchStatus2">OMSMatchStatus</param>
        /// <returns>bool</returns>
        public static bool operator !=(OMSMatchStatus stOMSMatchStatus1, OMSMatchStatus stOMSMatchStatus2)
        {
            return (stOMSMatchStatus1.m_Value != stOMSMatchStatus2.m_Value);
        }

        /// <summary>
        /// ToString for OMSMatchStatus
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Gives the enum member name, or the bare number when no member matches; ToDBString is
            // the form to store.
            return string.Format("{0}", m_Value);
        }

        /// <summary>
        /// ToDBString for OMSMatchStatus
        /// </summary>
        /// <returns>string</returns>
        public string ToDBString()
        {
            // Stores the numeric code, which the static Parse reads back.
            return ((short)m_Value).ToString();
        }

        /// <summary>
        /// Parse method for OMSMatchStatus
        /// </summary>
        /// <param name="sValue">string</param>
        /// <returns>OMSMatchStatus</returns>
        public static OMSMatchStatus Parse(string sValue)
        {
            // Expects the numeric form written by ToDBString; text that is not a number, or null,
            // throws.
            return new OMSMatchStatus(short.Parse(sValue));
        }

        public OMSMatchStatus Parse(string parseString, string formatString)
        {
            // Null is turned into an empty string, so Enum.Parse throws an ArgumentException
            // instead of an ArgumentNullException.
            if (parseString == null)
            {
                parseString = String.Empty;
            }
           // Matches the enum by name after trimming and upper-casing, so only upper-case member
           // names can match; formatString is not used.
           return new OMSMatchStatus((MatchStatus)Enum.Parse(typeof(MatchStatus),parseString.Trim().ToUpper()));                        
        }
    }
}
