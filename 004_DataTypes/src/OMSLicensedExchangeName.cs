/*
 * Holds an exchange name as text of at most 100 characters. Both constructors, and the implicit
 * conversions from string and char[] that call them, keep only the first LENGTH characters. The
 * text is read back through the implicit string conversion, ToString or ToDBString, and each of
 * these turns an unset (null) field into an empty string. Equality, the operators and hashing
 * compare the stored field with ordinal, case-sensitive string comparison. As a result, a default
 * instance (null) is not equal to one built from "", even though both read back as "".
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DataTypes
{

    /// <summary>
    /// Wrapper around string to represent DBString as md_OMSRawDataType = ['OMSLicensedExchangeName'] from String.
    /// </summary>

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    [Serializable]
    public struct OMSLicensedExchangeName : IDBInterface
    {
        /// <summary>
        /// With ANSI marshaling this field becomes an inline buffer of LENGTH + 1 characters. The
        /// extra slot holds the terminating null, so a full 100-character name still fits.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LENGTH + 1)]
        string sLicensedExchangeName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSLicensedExchangeName(string sLicensedExchangeName)
        {
            // A 120-character name keeps characters 0 to 99, and a shorter name is kept whole. A
            // null argument throws at the Length access before anything is stored.
            this.sLicensedExchangeName = sLicensedExchangeName.Substring(startIndex: 0, length: Math.Min(sLicensedExchangeName.Length, LENGTH));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSLicensedExchangeName(char[] sLicensedExchangeName)
        {
            // Copies at most the first LENGTH chars of the array into a new string, so later
            // changes to the array do not change this value.
            this.sLicensedExchangeName = new string(value: sLicensedExchangeName, startIndex: 0, length: Math.Min(sLicensedExchangeName.Length, LENGTH));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSLicensedExchangeName(string sLicensedExchangeName)
        {
            return new OMSLicensedExchangeName(sLicensedExchangeName: sLicensedExchangeName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSLicensedExchangeName(char[] sLicensedExchangeName)
        {
            return new OMSLicensedExchangeName(sLicensedExchangeName: sLicensedExchangeName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSLicensedExchangeName stOMSLicensedExchangeName)
        {
            return stOMSLicensedExchangeName.sLicensedExchangeName != null ? stOMSLicensedExchangeName.sLicensedExchangeName : string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSLicensedExchangeName))
                return false;

            return sLicensedExchangeName == ((OMSLicensedExchangeName)obj).sLicensedExchangeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // A null field hashes to 0, which matches Equals, since Equals treats two null fields
            // as equal.
            return sLicensedExchangeName != null ? sLicensedExchangeName.GetHashCode() : 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSLicensedExchangeName stOMSLicensedExchangeName1, OMSLicensedExchangeName stOMSLicensedExchangeName2)
        {
            return stOMSLicensedExchangeName1.sLicensedExchangeName == stOMSLicensedExchangeName2.sLicensedExchangeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSLicensedExchangeName stOMSLicensedExchangeName, string sLicensedExchangeName)
        {
            // Compares with the raw string and does not truncate it, so a 120-character string
            // never equals a stored name, even when its first 100 characters match.
            return stOMSLicensedExchangeName.sLicensedExchangeName == sLicensedExchangeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSLicensedExchangeName stOMSLicensedExchangeName1, OMSLicensedExchangeName stOMSLicensedExchangeName2)
        {
            return stOMSLicensedExchangeName1.sLicensedExchangeName != stOMSLicensedExchangeName2.sLicensedExchangeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSLicensedExchangeName stOMSLicensedExchangeName, string sLicensedExchangeName)
        {
            return stOMSLicensedExchangeName.sLicensedExchangeName != sLicensedExchangeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return sLicensedExchangeName != null ? sLicensedExchangeName : string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return sLicensedExchangeName != null ? sLicensedExchangeName : string.Empty;
        }

        public static int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the same cap that the constructors truncate to and that sizes the
                // marshaling buffer.
                return LENGTH;
            }
        }

        const int LENGTH = 100;
    }
}
