/*
 * Holds a text code of at most twelve characters, cutting longer input from a string or char array
 * down to its first twelve. Implicit conversions to and from string and char[] let callers use it
 * in place of text. Equality, hashing and both Parse overloads all go through the same truncating
 * constructor and the single val field. A default instance has a null val, which ToString,
 * ToDBString and the string conversion all report as an empty string.
 */
using System;
using System.Runtime.InteropServices;
using Common;

namespace DataTypes
{
    [Serializable]
    public struct OMSExchangeMappinCode : IDBInterface, IParsable<OMSExchangeMappinCode>
    {
        private const int SIZE_EXCHANGEMAPPINCODE = 12;
        /// <summary>
        /// For marshalling, the field becomes an inline buffer of 13 characters: the twelve allowed
        /// by SIZE_EXCHANGEMAPPINCODE plus one for the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SIZE_EXCHANGEMAPPINCODE + 1)]
        private string val;

        public static int Length
        {
            get
            {
                return SIZE_EXCHANGEMAPPINCODE;
            }
        }
        #region "Constructors"
        public OMSExchangeMappinCode(string sExchangeMessageText)
        {
            // Math.Min keeps Substring in range: "ABCDEFGHIJKLMNOP" (16 characters) becomes
            // "ABCDEFGHIJKL", while "AB12" is stored whole.
            this.val = sExchangeMessageText.Substring(0, Math.Min(sExchangeMessageText.Length, SIZE_EXCHANGEMAPPINCODE));
        }

        public OMSExchangeMappinCode(char[] sExchangeMessageText)
        {
            // Applies the same twelve-character cap as the string constructor, copying from index
            // 0 of the array.
            this.val = new string(sExchangeMessageText, 0, Math.Min(sExchangeMessageText.Length, SIZE_EXCHANGEMAPPINCODE));
        }
        #endregion

        public static implicit operator OMSExchangeMappinCode(string sExchangeMessageText)
        {
            return new OMSExchangeMappinCode(sExchangeMessageText);
        }

        public static implicit operator OMSExchangeMappinCode(char[] sExchangeMessageText)
        {
            return new OMSExchangeMappinCode(sExchangeMessageText);
        }

        public static implicit operator string(OMSExchangeMappinCode stOMsExchangeMessageText)
        {
            if (stOMsExchangeMessageText.val != null)
                return stOMsExchangeMessageText.val;
            else
                return string.Empty;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || (!(obj is OMSExchangeMappinCode)))
            {
                return false;
            }
            else
            {
                // This is an ordinal string comparison of the stored text, so a default instance
                // (null val) does not equal one built from an empty string.
                return (this.val == ((OMSExchangeMappinCode)obj).val);
            }
        }

        public override int GetHashCode()
        {
            if (this.val != null)
                return (this.val.GetHashCode());
            else
                return 0;
        }

        public static bool operator ==(OMSExchangeMappinCode stOMSExchangeMessageText1, OMSExchangeMappinCode stOMSExchangeMessageText2)
        {
            return stOMSExchangeMessageText1.val == stOMSExchangeMessageText2.val;
        }

        /// <summary>
        /// Lets code compare directly with a string without converting first; a null string matches
        /// only a default instance.
        /// </summary>
        public static bool operator ==(OMSExchangeMappinCode stOMSExchangeMessageText, string sExchangeMessageText)
        {
            return stOMSExchangeMessageText.val == sExchangeMessageText;
        }

        public static bool operator !=(OMSExchangeMappinCode stOMSExchangeMessageText1, OMSExchangeMappinCode stOMSExchangeMessageText2)
        {
            return stOMSExchangeMessageText1.val != stOMSExchangeMessageText2.val;
        }

        public static bool operator !=(OMSExchangeMappinCode stOMSExchangeMessageText, string sExchangeMessageText)
        {
            return stOMSExchangeMessageText.val != sExchangeMessageText;
        }

        public override string ToString()
        {
            if (this.val != null)
                return this.val;
            else
                return string.Empty;
        }

        public string ToDBString()
        {
            if (this.val != null)
                return this.val;
            else
                return string.Empty;
        }

        public static OMSExchangeMappinCode Parse(string sValue)
        {
            return new OMSExchangeMappinCode(sValue);
        }

        public OMSExchangeMappinCode Parse(string parseString, string formatString)
        {
            // The constructor reads Length on its argument, so null is replaced by an empty string
            // here; formatString is not consulted.
            if (parseString == null)
                parseString = string.Empty;

            return new OMSExchangeMappinCode(parseString);
        }
    }

}
