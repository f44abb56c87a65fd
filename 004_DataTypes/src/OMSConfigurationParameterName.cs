/*
 * Wraps a configuration parameter name as a value type capped at 50 characters, cutting longer
 * input at construction. Strings and char arrays convert into it implicitly, and it converts back
 * to string. A default instance, whose field is still null, comes back as empty text. Equality and
 * hashing are ordinal comparisons of the stored text, and ToString and ToDBString both yield that
 * text.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace DataTypes
{
    #region OMSConfigurationParameterName
    [Serializable]
    public struct OMSConfigurationParameterName : IDBInterface
    {
        /// <summary>
        /// OMSConfigurationParameterName variable value maximum length
        /// </summary>
        private const int ms_nLength = 50;
        /// <summary>
        /// ByValTStr counts the terminating null in SizeConst, so 51 leaves room for exactly the 50
        /// characters the constructors keep.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
        private string m_sVariable;

        public static int Length
        {
            get { return ms_nLength; }
        }

        /// <summary>
        /// Keeps the first 50 characters: a 60-character name is cut to 50, while a 10-character
        /// one stays whole; a null argument throws at the Length access.
        /// </summary>
        public OMSConfigurationParameterName(string sConfigurationParameterName)
        {
            m_sVariable = sConfigurationParameterName.Substring(0, Math.Min(sConfigurationParameterName.Length, ms_nLength));
        }
        public OMSConfigurationParameterName(char[] sConfigurationParameterName)
        {
            // Same cap for arrays, reading from index 0; a 3-element array gives a 3-character
            // string, and a 70-element array gives its first 50.
            m_sVariable = new string(sConfigurationParameterName, 0, Math.Min(sConfigurationParameterName.Length, ms_nLength));
        }
        public static implicit operator OMSConfigurationParameterName(string sConfigurationParameterName)
        {
            return new OMSConfigurationParameterName(sConfigurationParameterName);
        }
        public static implicit operator OMSConfigurationParameterName(char[] sConfigurationParameterName)
        {
            return new OMSConfigurationParameterName(sConfigurationParameterName);
        }
        public static implicit operator string(OMSConfigurationParameterName stOMSConfigurationParameterName)
        {
            // Mapping null to empty means callers never receive null from a default instance.
            if (stOMSConfigurationParameterName.m_sVariable != null)
                return stOMSConfigurationParameterName.m_sVariable;
            return String.Empty;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) ||  (!(obj is OMSConfigurationParameterName)))
                return false;

            // Compares the raw field, so a default instance (null) does not equal one built from
            // an empty string, even though both convert to "".
            return ((OMSConfigurationParameterName)this).m_sVariable == ((OMSConfigurationParameterName)obj).m_sVariable;
        }
        public override int GetHashCode()
        {
            // Null maps to 0, while equal non-null texts share the string hash, which keeps
            // hashing consistent with Equals.
            if (this.m_sVariable != null )
                return this.m_sVariable.GetHashCode();
            return 0;
        }
        public static bool operator == (OMSConfigurationParameterName stOMSConfigurationParameterName1, OMSConfigurationParameterName stOMSConfigurationParameterName2)
        {
            // Uses the same raw-field comparison as Equals, so the operators and Equals always
            // agree.
            return stOMSConfigurationParameterName1.m_sVariable == stOMSConfigurationParameterName2.m_sVariable;
        }
        public static bool operator == (OMSConfigurationParameterName stOMSConfigurationParameterName1, string sConfigurationParameterName)
        {
            // Lets a struct be compared with a string directly; a default instance equals a null
            // string but not "".
            return stOMSConfigurationParameterName1.m_sVariable == sConfigurationParameterName;
        }
        public static bool operator != (OMSConfigurationParameterName stOMSConfigurationParameterName1, OMSConfigurationParameterName stOMSConfigurationParameterName2)
        {
            return stOMSConfigurationParameterName1.m_sVariable != stOMSConfigurationParameterName2.m_sVariable;
        }
        public static bool operator != (OMSConfigurationParameterName stOMSConfigurationParameterName1, string sConfigurationParameterName)
        {
            return stOMSConfigurationParameterName1.m_sVariable != sConfigurationParameterName;
        }

        public override string ToString()
        {
            if (this.m_sVariable != null)
                return this.m_sVariable;
            return String.Empty;
        }
        #region IDBInterface Members

        public string ToDBString()
        {
            if (this.m_sVariable != null)
                return this.m_sVariable;
            return String.Empty;
        }

        #endregion
    }
    #endregion OMSConfigurationParameterName
}
