/*
 * Holds a system version as text of at most 10 characters. Both constructors, and the implicit
 * conversions from string and char[] that call them, cut the input to LENGTH. The text is read
 * back through the implicit string conversion, ToString or ToDBString, and each of these returns
 * an empty string when the field was never set. Equality and hashing compare the raw field
 * ordinally, so "1.2" and "1.2.0" are different values, and so are a default instance and one
 * built from "".
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DataTypes
{

    /// <summary>
    /// Wrapper around string to represent DBString as md_OMSRawDataType = ['OMSSystemVersion'] from String.
    /// </summary>

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    [Serializable]
    public struct OMSSystemVersion : IDBInterface
    {
        /// <summary>
        /// Marshals as an inline ANSI buffer of 11 characters: 10 for the version and one for the
        /// terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LENGTH + 1)]
        string sSysVersion;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSSystemVersion(string sSysVersion)
        {
            // "1.2.3.4567.89" (13 characters) is stored as "1.2.3.4567". A null argument throws at
            // the Length access before the field is set.
            this.sSysVersion = sSysVersion.Substring(startIndex: 0, length: Math.Min(sSysVersion.Length, LENGTH));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSSystemVersion(char[] sSysVersion)
        {
            // Copies at most 10 chars of the array into a new string, so the stored value does not
            // follow later changes to the array.
            this.sSysVersion = new string(value: sSysVersion, startIndex: 0, length: Math.Min(sSysVersion.Length, LENGTH));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSSystemVersion(string sSysVersion)
        {
            return new OMSSystemVersion(sSysVersion: sSysVersion);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSSystemVersion(char[] sSysVersion)
        {
            return new OMSSystemVersion(sSysVersion: sSysVersion);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSSystemVersion stOMSSystemVersion)
        {
            return stOMSSystemVersion.sSysVersion != null ? stOMSSystemVersion.sSysVersion : string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSSystemVersion))
                return false;

            return sSysVersion == ((OMSSystemVersion)obj).sSysVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // A null field hashes to 0, which stays consistent with Equals treating two null
            // fields as equal.
            return sSysVersion != null ? sSysVersion.GetHashCode() : 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSSystemVersion stOMSSysVersion1, OMSSystemVersion stOMSSysVersion2)
        {
            return stOMSSysVersion1.sSysVersion == stOMSSysVersion2.sSysVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSSystemVersion stOMSSystemVersion, string sSysVersion)
        {
            // The string is compared untruncated, so a stored "1.2.3.4567" does not equal
            // "1.2.3.4567.89", even though that string was the source of the stored value.
            return stOMSSystemVersion.sSysVersion == sSysVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSSystemVersion stOMSSysVersion1, OMSSystemVersion stOMSSysVersion2)
        {
            return stOMSSysVersion1.sSysVersion != stOMSSysVersion2.sSysVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSSystemVersion stOMSSystemVersion, string sSysVersion)
        {
            return stOMSSystemVersion.sSysVersion != sSysVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return sSysVersion != null ? sSysVersion : string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return sSysVersion != null ? sSysVersion : string.Empty;
        }

        public static int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the cap that the constructors and the marshaling buffer use.
                return LENGTH;
            }
        }

        /// <summary>
        /// Changing this changes the truncation point, the marshaled buffer size (LENGTH + 1) and
        /// Length all together.
        /// </summary>
        const int LENGTH = 10;
    }
}
