/*
 * Holds a license key as a string capped at 20 characters, marshaled inline as a fixed character
 * field. Both constructors and the implicit conversions from string and char array truncate longer
 * input to its first 20 characters, and shorter input is kept as is without padding. A default
 * instance has a null field. The string conversion, ToString and ToDBString turn that null into an
 * empty string, while equality and hashing use the field as it stands.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{

    #region OMSLicenseKey
    [Serializable]
    public struct OMSLicenseKey : IDBInterface
    {
        #region Variables

        // Store the license key in a string
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = LicenseKeyLength + 1 )]
        string m_LicenseKey;

        // LicenseKeyLength - Length of the license key
        private const int LicenseKeyLength = 20;

        public static int Length
        {
            get { return LicenseKeyLength; }
        }
        #endregion

        #region Init
        /// <summary>
        /// Keeps at most 20 characters: a 25-character input keeps its first 20, an 8-character
        /// input is kept whole; a null argument throws when Length is read.
        /// </summary>
        public OMSLicenseKey( string sLicenseKey )
        {
            // if given license key is greater than the set size
            m_LicenseKey = sLicenseKey.Substring( 0, Math.Min( sLicenseKey.Length, LicenseKeyLength ) );
        }

        /// <summary>
        /// Builds the string from the first min(length, 20) characters of the array, so a
        /// 30-element array yields 20 characters; a null array throws when Length is read.
        /// </summary>
        public OMSLicenseKey( Char[] sLicenseKey )
        {

            // if the string with which it is being initialized is greater than the size
            // The initialization below adds a truncate to the string
            m_LicenseKey = new string( sLicenseKey, 0, Math.Min( sLicenseKey.Length, LicenseKeyLength ) );
        }
        #endregion

        #region Implicit Conversions
        public static implicit operator OMSLicenseKey( string sLicenseKey )
        {
            return new OMSLicenseKey( sLicenseKey );
        }

        public static implicit operator OMSLicenseKey( Char[] sLicenseKey )
        {
            return new OMSLicenseKey( sLicenseKey );
        }

        public static implicit operator string( OMSLicenseKey sLicenseKey )
        {
            if ( sLicenseKey.m_LicenseKey != null )
                return sLicenseKey.m_LicenseKey;
            else
                return String.Empty;
        }

        #endregion

        #region Methods
        public override bool Equals( object obj )
        {
            if ( obj == null || !( obj is OMSLicenseKey ) )
                return false;

            return m_LicenseKey == ( ( OMSLicenseKey )obj ).m_LicenseKey;
        }

        /// <summary>
        /// Returns 0 for a default instance so hashing never dereferences the null field.
        /// </summary>
        public override int GetHashCode()
        {
            // Added to remove compiler warning
            // Compiler complains if you override equals method and 
            // not the GetHashCode method
            if ( m_LicenseKey != null )
                return m_LicenseKey.GetHashCode();
            else
                return 0;

        }

        #endregion

        #region Compare Operations

        /// <summary>
        /// Uses ordinal string equality on the raw fields, so a default instance with a null field
        /// is not equal to one built from an empty string, even though both convert to an empty
        /// string.
        /// </summary>
        public static bool operator ==( OMSLicenseKey sLicenseKey1, OMSLicenseKey sLicenseKey2 )
        {
            return sLicenseKey1.m_LicenseKey == sLicenseKey2.m_LicenseKey;
        }

        public static bool operator ==( OMSLicenseKey sLicenseKey, string slicenseKey )
        {
            return sLicenseKey.m_LicenseKey == slicenseKey;
        }

        public static bool operator !=( OMSLicenseKey sLicenseKey1, OMSLicenseKey sLicenseKey2 )
        {
            return sLicenseKey1.m_LicenseKey != sLicenseKey2.m_LicenseKey;
        }

        public static bool operator !=( OMSLicenseKey sLicenseKey, string sString )
        {
            return sLicenseKey.m_LicenseKey != sString;
        }
        #endregion

        #region ToString Operations
        public override string ToString()
        {
            if ( m_LicenseKey != null )
                return m_LicenseKey;
            else
                return String.Empty;

        }
        #endregion  

        #region IDBInterface Members
        public string ToDBString()
        {
            if ( m_LicenseKey != null )
                return m_LicenseKey;
            else
                return String.Empty;

        }
        #endregion
    }
    #endregion
}
