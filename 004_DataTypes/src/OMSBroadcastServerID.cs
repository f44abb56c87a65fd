using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace DataTypes
{
    /// <summary>
    /// Value type for a broadcast server ID of at most MAX_LENGTH characters, marshalled inline as
    /// a fixed 16-character field that includes a zero terminator.
    /// </summary>
    [Serializable()]
    public struct OMSBroadcastServerID : IDBInterface
    {
        /// <summary>
        /// Must stay one below the SizeConst of 16 on m_Value; the difference is the terminator
        /// slot.
        /// </summary>
        private const int MAX_LENGTH = 15; // Max Length for BroadcastServerID

        // "Length = 16" because of fact 0 terminal is required
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        private string m_Value;

        /// <summary>
        /// Max Length for BroadcastServerID
        /// </summary>
        public static int Length
        {
            get
            {
                return MAX_LENGTH;
            }
        }

        /// <summary>
        /// Constructor for OMSBroadcastServerID
        /// </summary>
        /// <param name="sBroadcastServerId">string</param>
        public OMSBroadcastServerID(string sBroadcastServerId)
        {
            // Length Truncated to MAX_LENGTH
            m_Value = sBroadcastServerId.Substring(0, Math.Min(sBroadcastServerId.Length, MAX_LENGTH));
        }

        /// <summary>
        /// Constructor for OMSBroadcastServerID
        /// </summary>
        /// <param name="sBroadcastServerId">string</param>
        public OMSBroadcastServerID(char[] sBroadcastServerId)
        {
            // Length Truncated to MAX_LENGTH
            m_Value = new string(sBroadcastServerId, 0, Math.Min(sBroadcastServerId.Length, MAX_LENGTH));
        }

        /// <summary>
        /// Implicit Casting from string to OMSBroadcastServerID
        /// This implicit operator Doesnot check boundaries for memory
        /// </summary>
        /// <param name="sBroadcastServerId">string</param>
        /// <returns>OMSBroadcastServerID</returns>
        public static implicit operator OMSBroadcastServerID(string sBroadcastServerId)
        {
            // A null string throws, because the constructor reads its Length.
            return new OMSBroadcastServerID(sBroadcastServerId);
        }

        /// <summary>
        /// Implicit Casting from char[] to OMSBroadcastServerID
        /// This implicit operator Doesnot check boundaries for memory
        /// </summary>
        /// <param name="sBroadcastServerId">Array of char</param>
        /// <returns>OMSBroadcastServerID</returns>
        public static implicit operator OMSBroadcastServerID(char[] sBroadcastServerId)
        {
            return new OMSBroadcastServerID(sBroadcastServerId);
        }

        /// <summary>
        /// Implicit Casting from OMSBroadcastServerID to string
        /// This implicit operator Doesnot check boundaries for memory
        /// </summary>
        /// <param name="stOMSBroadcastServerID">OMSBroadcastServerID</param>
        /// <returns>string</returns>
        public static implicit operator string(OMSBroadcastServerID stOMSBroadcastServerID)
        {
            // A default struct holds null; callers get the empty string instead.
            return stOMSBroadcastServerID.m_Value == null ? string.Empty : stOMSBroadcastServerID.m_Value;
        }

        public override bool Equals(object obj)
        {
            // Equality uses the truncated stored text, so inputs that match in their first 15
            // characters compare equal.
            return obj != null && obj is OMSBroadcastServerID &&
                m_Value == ((OMSBroadcastServerID)obj).m_Value;
        }

        public override int GetHashCode()
        {
            // Null hashes to 0 so default instances can serve as dictionary keys.
            return m_Value == null ? 0 : m_Value.GetHashCode();
        }

        /// <summary>
        /// == operator for OMSBroadcastServerID
        /// </summary>
        /// <param name="stOMSBroadcastServerID1">OMSBroadcastServerID</param>
        /// <param name="stOMSBroadcastServerID2">OMSBroadcastServerID</param>
        /// <returns>bool</returns>
        public static bool operator ==(OMSBroadcastServerID stOMSBroadcastServerID1, OMSBroadcastServerID stOMSBroadcastServerID2)
        {
            // Null (default) and an empty ID are not equal, although both print as the empty
            // string.
            return stOMSBroadcastServerID1.m_Value == stOMSBroadcastServerID2.m_Value;
        }

        /// <summary>
        /// == operator for OMSBroadcastServerID
        /// </summary>
        /// <param name="stOMSBroadcastServerID">OMSBroadcastServerID</param>
        /// <param name="sBroadcastServerId">string</param>
        /// <returns>bool</returns>
        public static bool operator ==(OMSBroadcastServerID stOMSBroadcastServerID, string sBroadcastServerId)
        {
            // The string side is not truncated first, so a string longer than 15 characters never
            // matches.
            return (stOMSBroadcastServerID.m_Value == sBroadcastServerId);
        }

        /// <summary>
        /// != operator for OMSBroadcastServerID
        /// </summary>
        /// <param name="stOMSBroadcastServerID1">OMSBroadcastServerID</param>
        /// <param name="stOMSBroadcastServerID2">OMSBroadcastServerID</param>
        /// <returns>bool</returns>
        public static bool operator !=(OMSBroadcastServerID stOMSBroadcastServerID1, OMSBroadcastServerID stOMSBroadcastServerID2)
        {
            return (stOMSBroadcastServerID1.m_Value != stOMSBroadcastServerID2.m_Value);
        }

        /// <summary>
        /// != operator for OMSBroadcastServerID
        /// </summary>
        /// <param name="stOMSBroadcastServerID">OMSBroadcastServerID</param>
        /// <param name="sBroadcastServerId">string</param>
        /// <returns>bool</returns>
        public static bool operator !=(OMSBroadcastServerID stOMSBroadcastServerID, string sBroadcastServerId)
        {
            return (stOMSBroadcastServerID.m_Value != sBroadcastServerId);
        }

        /// <summary>
        /// ToString for OMSBroadcastServerID
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (m_Value != null)
            {
                return m_Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// ToDBString for OMSBroadcastServerID
        /// </summary>
        /// <returns>string</returns>
        public string ToDBString()
        {
            if (m_Value != null)
            {
                return m_Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Parse method for OMSBroadcastServerID
        /// </summary>
        /// <param name="sBroadcastServerID">string</param>
        /// <returns>OMSBroadcastServerID</returns>
        public static OMSBroadcastServerID Parse(string sBroadcastServerID)
        {
            // Trims before truncating, so leading spaces do not use up the 15 characters; for
            // example, "  ABC " is stored as "ABC". A null string throws.
            return new OMSBroadcastServerID(sBroadcastServerID.Trim());
        }
    }
}
