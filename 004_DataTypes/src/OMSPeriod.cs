/*
 * Wraps a 16-bit period number in a value type that converts implicitly to and from short and
 * compares by that number. It has two text forms: ToString formats the number through a shared
 * format string for display, while ToDBString and Parse round-trip the bare decimal digits.
 */
using System;
using System.Runtime.CompilerServices;
namespace DataTypes
{
    [Serializable]
    public struct OMSPeriod : IDBInterface
    {
        /// <summary>
        /// The only state; a default instance holds 0.
        /// </summary>
        private short nPeriod;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSPeriod(short nPerid)
        {
            this.nPeriod = nPerid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSPeriod(short nPerid)
        {
            return new OMSPeriod(nPerid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator short(OMSPeriod stOMSPerod)
        {
            return stOMSPerod.nPeriod;
        }

        /// <summary>
        /// Only a boxed OMSPeriod can be equal; a boxed short with the same value returns false,
        /// since the type test fails before any conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || (obj is OMSPeriod) == false)
                return false;

            return this.nPeriod == ((OMSPeriod)obj).nPeriod;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return nPeriod.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSPeriod stOMSPeriod1, OMSPeriod stOMSPeriod2)
        {
            return stOMSPeriod1.nPeriod == stOMSPeriod2.nPeriod;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSPeriod stOMSPeriod1, OMSPeriod stOMSPeriod2)
        {
            return !(stOMSPeriod1.nPeriod == stOMSPeriod2.nPeriod);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // The display form depends on the format in DATATYPECONSTANTS.sPERIOD, so it can differ from
            // ToDBString; store and parse the ToDBString form only.
            return string.Format(DATATYPECONSTANTS.sPERIOD, nPeriod);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return this.nPeriod.ToString();
        }

        /// <summary>
        /// short.Parse accepts only values from -32768 to 32767 written in the current culture's
        /// number format and throws on anything else, so the input should be a ToDBString result
        /// such as "12".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSPeriod Parse(string sPeriod)
        {
            return new OMSPeriod(short.Parse(sPeriod));
        }
    }
}
