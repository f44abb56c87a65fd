using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace DataTypes
{
    /// <summary>
    /// Value type for a contract name of at most MAX_LENGTH characters, marshalled inline as a
    /// fixed-size, zero-terminated field so native struct layouts keep their size.
    /// </summary>
    [Serializable()]
    public struct OMSContractName : IDBInterface, IComparable
    {
        /// <summary>
        /// Must stay one less than the SizeConst on m_Value, which reserves the extra slot for the
        /// terminator; changing one without the other shifts native layouts.
        /// </summary>
        private const int MAX_LENGTH = 10; // Max Length for ContractName

        // "Length = 11" because of fact 0 terminal is required
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
        private string m_Value;

        /// <summary>
        /// Max Length for ContractName
        /// </summary>
        public static int Length
        {
            get
            {
                return MAX_LENGTH;
            }
        }

        /// <summary>
        /// Constructor for OMSContractName
        /// </summary>
        /// <param name="sContractName">string</param>
        public OMSContractName(string sContractName)
        {
            // Length Truncated to MAX_LENGTH
            m_Value = sContractName.Substring(0, Math.Min(sContractName.Length, MAX_LENGTH));
        }

        /// <summary>
        /// Constructor for OMSContractName
        /// </summary>
        /// <param name="sContractName">string</param>
        public OMSContractName(char[] sContractName)
        {
            // Length Truncated to MAX_LENGTH
            m_Value = new string(sContractName, 0, Math.Min(sContractName.Length, MAX_LENGTH));
        }

        /// <summary>
        /// Implicit Casting from string to OMSContractName
        /// This implicit operator Doesnot check boundaries for memory
        /// </summary>
        /// <param name="sContractName">string</param>
        /// <returns>OMSContractName</returns>
        public static implicit operator OMSContractName(string sContractName)
        {
            // A null string throws here, because the constructor reads Length before truncating.
            return new OMSContractName(sContractName);
        }

        /// <summary>
        /// Implicit Casting from char[] to OMSContractName
        /// This implicit operator Doesnot check boundaries for memory
        /// </summary>
        /// <param name="sContractName">Array of char</param>
        /// <returns>OMSContractName</returns>
        public static implicit operator OMSContractName(char[] sContractName)
        {
            return new OMSContractName(sContractName);
        }

        /// <summary>
        /// Implicit Casting from OMSContractName to string
        /// This implicit operator Doesnot check boundaries for memory
        /// </summary>
        /// <param name="stOMSContractName">OMSContractName</param>
        /// <returns>string</returns>
        public static implicit operator string(OMSContractName stOMSContractName)
        {
            // A default struct holds a null m_Value, so this gives the empty string rather than
            // null.
            return stOMSContractName.m_Value == null ? string.Empty : stOMSContractName.m_Value;
        }

        public override bool Equals(object obj)
        {
            // Compares the stored, already truncated text, so two inputs that differ only past the
            // tenth character are equal.
            return obj != null && obj is OMSContractName &&
                m_Value == ((OMSContractName)obj).m_Value;
        }

        public override int GetHashCode()
        {
            // A null m_Value hashes to 0, which keeps a default instance usable as a key.
            return m_Value == null ? 0 : m_Value.GetHashCode();
        }

        /// <summary>
        /// == operator for OMSContractName
        /// </summary>
        /// <param name="stOMSContractName1">OMSContractName</param>
        /// <param name="stOMSContractName2">OMSContractName</param>
        /// <returns>bool</returns>
        public static bool operator ==(OMSContractName stOMSContractName1, OMSContractName stOMSContractName2)
        {
            // A default instance (null) and one built from an empty string are not equal here,
            // even though both convert to the empty string.
            return stOMSContractName1.m_Value == stOMSContractName2.m_Value;
        }

        /// <summary>
        /// == operator for OMSContractName
        /// </summary>
        /// <param name="stOMSContractName">OMSContractName</param>
        /// <param name="sContractName">string</param>
        /// <returns>bool</returns>
        public static bool operator ==(OMSContractName stOMSContractName, string sContractName)
        {
            // Compares with the raw string, not a truncated copy, so a twelve-character string
            // never equals a value built from it.
            return (stOMSContractName.m_Value == sContractName);
        }

        /// <summary>
        /// != operator for OMSContractName
        /// </summary>
        /// <param name="stOMSContractName1">OMSContractName</param>
        /// <param name="stOMSContractName2">OMSContractName</param>
        /// <returns>bool</returns>
        public static bool operator !=(OMSContractName stOMSContractName1, OMSContractName stOMSContractName2)
        {
            return (stOMSContractName1.m_Value != stOMSContractName2.m_Value);
        }

        /// <summary>
        /// != operator for OMSContractName
        /// </summary>
        /// <param name="stOMSContractName">OMSContractName</param>
        /// <param name="sContractName">string</param>
        /// <returns>bool</returns>
        public static bool operator !=(OMSContractName stOMSContractName, string sContractName)
        {
            return (stOMSContractName.m_Value != sContractName);
        }

        /// <summary>
        /// ToString for OMSContractName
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
        /// Returns OMSContractName  as string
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
        /// CompareTo for OMSContractName
        /// </summary>
        /// <param name="o">OMSContractName</param>
        /// <returns>int</returns>
        public int CompareTo(object o)
        {
            OMSContractName qStatus = (OMSContractName)o;
            // A default instance (null m_Value) sorts before any other; casting a
            // non-OMSContractName argument throws.
            return string.Compare(m_Value, qStatus.m_Value);
        }
    }
}
