/*
 * Wraps a client address as a value type that holds at most 32 characters and cuts longer input
 * when it is built from a string or a char array. Implicit conversions in both directions let it
 * stand in for a string. Every read path (the string conversion, ToString and ToDBString) turns an
 * unset field into an empty string. Equality, hashing and both == overloads compare the stored
 * text ordinally and case-sensitively. The MarshalAs layout gives the field a fixed inline buffer
 * when the struct is marshaled to unmanaged memory.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DataTypes
{
    [Serializable()]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "")]
    public struct OMSClientAddress : IDBInterface
    {
        #region Member Variables

        /// <summary>
        /// Maximum number of characters kept; the constructors truncate to it and Length reports it
        /// to callers.
        /// </summary>
        private const int SIZE = 32;
        /// <summary>
        /// Marshals the text as an inline buffer of SIZE + 1 characters, the extra slot holding the
        /// terminating null, so at most 32 characters of text fit in the unmanaged layout. In
        /// managed code the field is an ordinary string reference and is null in a
        /// default-constructed struct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SIZE + 1)]
        private string sClientAddress;

        #endregion

        #region Static Methods

        /// <summary>
        /// Exposes SIZE so callers can size buffers or check input against the same limit the
        /// constructors apply.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "MarketMiddleware team's recommendation"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate")]
        public static int Length
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return OMSClientAddress.SIZE;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Keeps the first min(length, 32) characters: a 40-character string keeps its first 32, a
        /// 5-character string is stored whole and an empty string stays empty. A null argument
        /// throws when Length is read, before anything is stored.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "MarketMiddleware team's recommendation")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSClientAddress(string sClientAddress)
        {
            this.sClientAddress = sClientAddress.Substring(0, Math.Min(sClientAddress.Length, OMSClientAddress.SIZE));
        }

        /// <summary>
        /// Builds the string from the first min(array length, 32) elements; nothing is trimmed, so
        /// any null characters inside that range become part of the stored text. A null array
        /// throws on Length.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "MarketMiddleware team's recommendation")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSClientAddress(char[] sClientAddress)
        {
            this.sClientAddress = new String(sClientAddress, 0, Math.Min(sClientAddress.Length, OMSClientAddress.SIZE));
        }

        #endregion

        #region Implicit/Explicit Operators

        /// <summary>
        /// Goes through the string constructor, so assigning a string applies the same 32-character
        /// truncation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSClientAddress(string sClientAddress)
        {
            return new OMSClientAddress(sClientAddress);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "MarketMiddleware team's recommendation"), MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSClientAddress(char[] sClientAddress)
        {
            return new OMSClientAddress(sClientAddress);
        }

        /// <summary>
        /// Returns the stored text, or an empty string when a default struct's field is null, so
        /// reading the value as a string never yields null.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "MarketMiddleware team's recommendation"), MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator String(OMSClientAddress sClientAddress)
        {
            if (sClientAddress.sClientAddress != null)
                return sClientAddress.sClientAddress;
            else
                return string.Empty;
        }


        #endregion

        #region Overrides

        /// <summary>
        /// Only a boxed OMSClientAddress can be equal; null or any other type gives false. The
        /// string comparison is ordinal and case-sensitive, so "Abc" and "ABC" differ, while two
        /// null fields compare equal.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = ""), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "MarketMiddleware team's recommendation")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSClientAddress))
                return false;

            return this.sClientAddress == ((OMSClientAddress)obj).sClientAddress;
        }

        /// <summary>
        /// Hashes the same field Equals compares, with 0 for a null field, so equal values hash
        /// alike.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "MarketMiddleware team's recommendation")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            if (this.sClientAddress != null)
                return this.sClientAddress.GetHashCode();
            else
                return 0;
        }

        /// <summary>
        /// Compares the raw fields, so a default struct (null field) is not equal to one built from
        /// an empty string, even though both convert to an empty string.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "MarketMiddleware team's recommendation")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSClientAddress sClientAddress1, OMSClientAddress sClientAddress2)
        {
            return (sClientAddress1.sClientAddress == sClientAddress2.sClientAddress);
        }

        /// <summary>
        /// The right-hand string is compared as given, without truncation: a 40-character string
        /// never equals a value built from it, because that value keeps only 32 characters.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "MarketMiddleware team's recommendation")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSClientAddress sClientAddress, string strClientAddress)
        {
            return (sClientAddress.sClientAddress == strClientAddress);
        }

        /// <summary>
        /// Exact negation of the struct == operator, using the same ordinal field comparison.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "MarketMiddleware team's recommendation")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSClientAddress sClientAddress1, OMSClientAddress sClientAddress2)
        {
            return (sClientAddress1.sClientAddress != sClientAddress2.sClientAddress);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "MarketMiddleware team's recommendation")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSClientAddress sClientAddress, string sString)
        {
            return (sClientAddress.sClientAddress != sString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            if (this.sClientAddress != null)
                return this.sClientAddress;
            else
                return string.Empty;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Text for database use, with the same null-to-empty rule as ToString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            if (this.sClientAddress != null)
                return this.sClientAddress;
            else
                return string.Empty;
        }
        #endregion
    }
}
