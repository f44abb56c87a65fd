/*
 * Holds a PIN code as text of at most 15 characters. The string and char[] constructors, the
 * implicit conversions that call them, and Parse all truncate to LENGTH. Values read back as a
 * string through the implicit conversion, ToString or ToDBString, and each of these maps a null
 * field to an empty string. Comparisons are ordinal and act on the raw field, so a default
 * instance is not equal to one built from "".
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DataTypes
{

    /// <summary>
    /// Wrapper around string to represent DBString as md_OMSRawDataType = ['OMSPinCode'] from String.
    /// </summary>

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    [Serializable]
    public struct OMSPinCode : IDBInterface
    {
        /// <summary>
        /// Marshals as an inline ANSI buffer of 16 characters: 15 for the code and one for the
        /// terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LENGTH + 1)]
        string sPinCode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSPinCode(string sPinCode)
        {
            // A 20-character input "12345678901234567890" is stored as "123456789012345". A null
            // argument throws at the Length access.
            this.sPinCode = sPinCode.Substring(startIndex: 0, length: Math.Min(sPinCode.Length, LENGTH));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSPinCode(char[] sPinCode)
        {
            // Copies at most 15 chars into a new string, so the caller's array can be reused
            // afterwards.
            this.sPinCode = new string(value: sPinCode, startIndex: 0, length: Math.Min(sPinCode.Length, LENGTH));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSPinCode(string sPinCode)
        {
            return new OMSPinCode(sPinCode: sPinCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSPinCode(char[] sPinCode)
        {
            return new OMSPinCode(sPinCode: sPinCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSPinCode stOMSPinCode)
        {
            return stOMSPinCode.sPinCode != null ? stOMSPinCode.sPinCode : string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSPinCode))
                return false;

            return sPinCode == ((OMSPinCode)obj).sPinCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // A null field hashes to 0, which keeps the hash consistent with Equals.
            return sPinCode != null ? sPinCode.GetHashCode() : 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSPinCode stOMSPinCode1, OMSPinCode stOMSPinCode2)
        {
            return stOMSPinCode1.sPinCode == stOMSPinCode2.sPinCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSPinCode stOMSPinCode, string sPinCode)
        {
            // The right-hand string is not truncated, so comparing with a 16-character string is
            // always false, even when its first 15 characters match.
            return stOMSPinCode.sPinCode == sPinCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSPinCode stOMSPinCode1, OMSPinCode stOMSPinCode2)
        {
            return stOMSPinCode1.sPinCode != stOMSPinCode2.sPinCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSPinCode stOMSPinCode, string sPinCode)
        {
            return stOMSPinCode.sPinCode != sPinCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return sPinCode != null ? sPinCode : string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSPinCode Parse(string sPinCode)
        {
            // Parses nothing: it only truncates to 15 characters, accepts any non-null text
            // whether it is digits or not, and throws on null just as the constructor does.
            return new OMSPinCode(sPinCode: sPinCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return sPinCode != null ? sPinCode : string.Empty;
        }

        public static int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LENGTH;
            }
        }

        /// <summary>
        /// Sets the truncation point, the marshaling buffer size (LENGTH + 1) and the value
        /// returned by Length.
        /// </summary>
        const int LENGTH = 15;
    }
}
