using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Common;

namespace DataTypes
{
    /// <summary>
    /// Key alias text of at most 20 characters. The limit leaves room for the terminator in the
    /// 21-slot marshalled field.
    /// </summary>
    [Serializable]
    public struct OMSKeyAlias : IDBInterface
    {
        #region Public Constant(s)
        /// <summary>
        /// The trim length for both constructors and the base of the marshalling size. A change
        /// here alters both.
        /// </summary>
        private const int MAX_KEY_ALIAS_LENGTH = 20;
        #endregion

        #region Private data members
        //Length of key alias is 20 characters in unmanaged code
        //so the buffer is made 21 characters long to leave 
        //space for the NULL terminator (end of string) for 
        //a total of 21 characters
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_KEY_ALIAS_LENGTH + 1)]
        private string keyAlias;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the length of KeyAlias.
        /// </summary>
        public static int Length { [MethodImpl(MethodImplOptions.NoInlining)] get { return OMSKeyAlias.MAX_KEY_ALIAS_LENGTH; } }

        #endregion

        #region Constructor(s)

        /// <summary>
        /// This is a constructor of OMSKeyAlias
        /// </summary>
        /// <param name="sKeyAlias">The String value of Key Alias</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSKeyAlias(String sKeyAlias)
        {
            // Keeps the first 20 characters: a 25-character alias becomes its first 20. A null
            // string throws when its Length is read.
            this.keyAlias = sKeyAlias.Substring
                (0, Math.Min(sKeyAlias.Length, MAX_KEY_ALIAS_LENGTH));
        }

        /// <summary>
        /// This is another constructor of OMSKeyAlias
        /// </summary>
        /// <param name="sKeyAlias">The Character array of Key Alias</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSKeyAlias(char[] sKeyAlias)
        {
            // The array form trims the same way. A null array throws, and an empty array gives an
            // empty alias.
            this.keyAlias = new string(sKeyAlias, 0,
                Math.Min(sKeyAlias.Length, MAX_KEY_ALIAS_LENGTH));
        }
        #endregion

        #region Implicit operator(s)
        /// <summary>
        /// This method converts a String value to OMSKeyAlias
        /// </summary>
        /// <param name="sKeyAlias">Key alias</param>
        /// <returns>It returns an OMSKeyAlias object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSKeyAlias(String sKeyAlias)
        {
            // Implicit conversions go through the trimming constructors, so no untrimmed alias can
            // be stored.
            return new OMSKeyAlias(sKeyAlias);
        }
        /// <summary>
        /// This method converts a Char array value to OMSKeyAlias
        /// </summary>
        /// <param name="sKeyAlias">The Character array of Key Alias</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSKeyAlias(char[] sKeyAlias)
        {
            return new OMSKeyAlias(sKeyAlias);
        }

        /// <summary>
        /// This method converts a OMSKeyAlias to a String
        /// </summary>
        /// <param name="sKeyAlias">The object of type OMSKeyAlias</param>
        /// <returns>It returns a string value of the key alias residing in the given object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator String(OMSKeyAlias sKeyAlias)
        {
            // A default instance holds null. Here it becomes "" so callers always get a string.
            if (sKeyAlias.keyAlias != null) { return sKeyAlias.keyAlias; }
            return String.Empty;
        }
        #endregion

        #region Public member function(s)

        /// <summary>
        /// This method implements the overridden 'Equals' method so as to ensure that 
        /// the semantics of equivalence for OMSKeyAlias class are based on the 
        /// equivalence of underlying Key alias value.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>It returns true if successful otherwise false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Compares the raw field, so a default (null) alias is not equal to one built from "".
            if (obj == null || !(obj is OMSKeyAlias)) { return false; }
            //unbox the argument and check
            return this.keyAlias == ((OMSKeyAlias)obj).keyAlias;
        }

        /// <summary>
        /// This is a hashcode function for OMSKeyAlias class
        /// </summary>
        /// <returns>Hashcode for OMSKeyAlias</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // A null field hashes to 0. Otherwise the string's own hash is used, consistent with
            // Equals.
            if (this.keyAlias != null) { return this.keyAlias.GetHashCode(); }
            return 0;
        }
        #endregion

        #region Public operator(s)

        /// <summary>
        /// This function will implement the '==' operator
        /// </summary>
        /// <param name="sKeyAlias1">First OMSKeyAlias</param>
        /// <param name="sKeyAlias2">Second OMSKeyAlias</param>
        /// <returns>It returns true if the key alias' are equal otherwise false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSKeyAlias sKeyAlias1, OMSKeyAlias sKeyAlias2)
        {
            // Ordinal, case-sensitive comparison, so "Key1" and "key1" are different aliases.
            return sKeyAlias1.keyAlias == sKeyAlias2.keyAlias;
        }

        /// <summary>
        /// This function will implement the '==' operator
        /// where we compare OMSKeyAlias and String
        /// </summary>
        /// <param name="sKeyAlias">First OMSKeyAlias</param>
        /// <param name="strKeyAlias">Key Alias in string</param>
        /// <returns>It returns true if the key alias' are equal otherwise false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSKeyAlias sKeyAlias, String strKeyAlias)
        {
            // The string is compared as given, not trimmed. A 25-character string never equals an
            // alias built from it, which holds only 20 characters.
            return sKeyAlias.keyAlias == strKeyAlias;
        }

        /// <summary>
        /// This function will implement the '!=' operator
        /// </summary>
        /// <param name="sKeyAlias1">First OMSKeyAlias</param>
        /// <param name="sKeyAlias2">Second OMSKeyAlias</param>
        /// <returns>It returns true if both the Key alias are not equal otherwise false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSKeyAlias sKeyAlias1, OMSKeyAlias sKeyAlias2)
        {
            return sKeyAlias1.keyAlias != sKeyAlias2.keyAlias;
        }

        /// <summary>
        /// This function will implement the '!=' operator where 
        /// we compare OMSKeyAlias and String
        /// </summary>
        /// <param name="sKeyAlias">First OMSKeyAlias</param>
        /// <param name="sString">Second String</param>
        /// <returns>It returns true if both the Key alias are not equal otherwise false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSKeyAlias sKeyAlias, String sString)
        {
            // Like ==, this compares against the untrimmed string, so a longer string is always
            // unequal.
            return sKeyAlias.keyAlias != sString;

        }
        #endregion

        #region ToString
        /// <summary>
        /// This method returns the value of key Alias,
        /// or an empty string when no value is set.
        /// </summary>
        /// <returns>The key alias string</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            // Same null-to-empty rule as the string conversion.
            if (this.keyAlias != null) { return this.keyAlias; }
            return string.Empty;
        }
        /// <summary>
        /// This method converts key alias value in DataBase string
        /// type. This function is used to convert OMSKeyAlias data 
        /// object into its database string form.
        /// </summary>
        /// <returns>It returns message type in DB string format</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {            
            // The database form is the alias text itself, with "" for a default instance, so null
            // never reaches the database through this method.
            if (this.keyAlias != null) { return this.keyAlias; }
            return string.Empty;
        }
        #endregion
    }
}
