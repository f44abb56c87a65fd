/*
 * Holds a price unit as text of at most five characters, cutting longer input short at
 * construction, and converts implicitly from a string or char array and back to a string. Equality
 * and hashing use the stored text, and extra operators compare it directly against a plain string.
 * A default instance holds null, which the string conversion, ToString and ToDBString all turn
 * into an empty string.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DataTypes
{
    [Serializable]
    public struct OMSPriceUnit : IDBInterface
    {
        /// <summary>
        /// Maximum stored length, which the Length property exposes to callers.
        /// </summary>
        const int LENGTH = 5;

        /// <summary>
        /// When marshalled to unmanaged memory, the field becomes an inline character buffer of
        /// LENGTH + 1 slots, leaving one for the terminating null that ByValTStr writes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LENGTH + 1)]
        private string sPriceUnit;

        public static int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LENGTH;
            }
        }

            
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSPriceUnit(string sPriceUnit)
        {
            // Keeps at most the first LENGTH characters, so "ABCDEFG" becomes "ABCDE" while "KG"
            // stays "KG"; the argument must not be null.
            this.sPriceUnit = sPriceUnit.Substring(0, Math.Min(sPriceUnit.Length, OMSPriceUnit.LENGTH));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSPriceUnit(char[] sPriceUnit)
        {
            // Applies the same cut to a character array, copying from index 0, so any characters
            // after the fifth are dropped.
            this.sPriceUnit = new string(sPriceUnit, 0, Math.Min(sPriceUnit.Length,OMSPriceUnit.LENGTH));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSPriceUnit(string sPriceUnit)
        {
            return new OMSPriceUnit(sPriceUnit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSPriceUnit(char[] sPriceUnit)
        {
            return new OMSPriceUnit(sPriceUnit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSPriceUnit stOMSPriceUnit)
        {
            return stOMSPriceUnit.sPriceUnit != null ? stOMSPriceUnit.sPriceUnit : string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || (obj is OMSPriceUnit) == false)
                return false;

            return (this.sPriceUnit == ((OMSPriceUnit)obj).sPriceUnit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // A null field hashes to 0, which agrees with Equals treating two null fields as
            // equal.
            return sPriceUnit != null ? sPriceUnit.GetHashCode() : 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSPriceUnit stOMSPriceUnit1, OMSPriceUnit stOMSPriceUnit2)
        {
            return (stOMSPriceUnit1.sPriceUnit == stOMSPriceUnit2.sPriceUnit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSPriceUnit stOMSPriceUnit, string sPriceUnit)
        {
            return (stOMSPriceUnit.sPriceUnit == sPriceUnit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSPriceUnit stOMSPriceUnit1, OMSPriceUnit stOMSPriceUnit2)
        {
            return (stOMSPriceUnit1.sPriceUnit != stOMSPriceUnit2.sPriceUnit );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSPriceUnit stOMSPriceUnit, string sPriceUnit)
        {
            return (stOMSPriceUnit.sPriceUnit != sPriceUnit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return sPriceUnit != null ? sPriceUnit : string.Empty;
        }

        /// <summary>
        /// Parse does no checks beyond the constructor's truncation, so any non-null string is
        /// accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSPriceUnit Parse(string sPriceUnit)
        {
            return new OMSPriceUnit(sPriceUnit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return sPriceUnit != null ? sPriceUnit : string.Empty;
        }
    }
}
