/*
 * Wraps a 32-bit count in a value type that converts implicitly to and from int, so arithmetic and
 * comparisons can use the plain number. Equality, the operators and hashing use the wrapped int
 * alone. ToString puts the number into a template taken from HiddenStrings.StringTable, while
 * ToDBString returns only the number's digits.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace DataTypes
{

    /// <summary>
    /// Wrapper around int to represent DBString as md_OMSRawDataType = ['OMSSegmentsAllowed'] from Int32.
    /// </summary>

    [StructLayout(LayoutKind.Sequential)]
    [Serializable]
    public struct OMSSegmentsAllowed : IDBInterface
    {
        /// <summary>
        /// This is the only field. A default instance holds 0 and is equal to one converted from 0.
        /// </summary>
        int nSegAllowed;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSSegmentsAllowed(int nSegAllowed)
        {
            this.nSegAllowed = nSegAllowed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSSegmentsAllowed(int nSegAllowed)
        {
            // Accepts any int, including negatives, without checking the range.
            return new OMSSegmentsAllowed(nSegAllowed: nSegAllowed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator int (OMSSegmentsAllowed stOMSSegmentsAllowed)
        {
            return stOMSSegmentsAllowed.nSegAllowed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSSegmentsAllowed))
                return false;

            // The unboxing cast runs only after the type test passes, so it cannot throw.
            return nSegAllowed == ((OMSSegmentsAllowed)obj).nSegAllowed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // int.GetHashCode returns the value itself, so instances with equal counts hash alike.
            return nSegAllowed.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSSegmentsAllowed stOMSSegAllowed1, OMSSegmentsAllowed stOMSSegAllowed2)
        {
            return stOMSSegAllowed1.nSegAllowed == stOMSSegAllowed2.nSegAllowed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSSegmentsAllowed stOMSSegAllowed1, OMSSegmentsAllowed stOMSSegAllowed2)
        {
            return stOMSSegAllowed1.nSegAllowed != stOMSSegAllowed2.nSegAllowed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format(HiddenStrings.StringTable.GetString(31852), this.nSegAllowed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            // Formats with the current culture, so 3 gives "3" and -1 gives "-1", with no template
            // text added.
            return nSegAllowed.ToString();
        }
    }
}
