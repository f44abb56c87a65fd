/*
 * Wraps a short scheme identifier in its own struct type for use as a key and as database text,
 * while converting implicitly to and from short. Equality, hashing and ordering all work on the
 * single short field, and ToString and ToDBString both produce its number as text.
 */
using System;
using System.Runtime.CompilerServices;

using Common;

namespace DataTypes
{
    [Serializable()]
    public struct OMSSchemeID : IDBInterface, IUniqueKey, IComparable
    {
        private short m_nOBVATOSchemeID;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSSchemeID(short nOBVATOSchemeID)
        {
            m_nOBVATOSchemeID = nOBVATOSchemeID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSSchemeID(short nOBVATOSchemeID)
        {
            return new OMSSchemeID(nOBVATOSchemeID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator short(OMSSchemeID stOBVATOSchemeID)
        {
            return stOBVATOSchemeID.m_nOBVATOSchemeID;
        }

        /// <summary>
        /// Only a boxed OMSSchemeID can be equal; a boxed short holding the same number returns
        /// false because the type check fails before any value is compared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            OMSSchemeID stOBVATOSchemeID;

            // Null check

            if (obj == null)
            {
                return (false);
            }

            // Type check

            if (!(obj is OMSSchemeID))
            {
                return (false);
            }

            stOBVATOSchemeID = (OMSSchemeID)obj;

            if (this.m_nOBVATOSchemeID != stOBVATOSchemeID.m_nOBVATOSchemeID)
            {
                return (false);
            }

            return (true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return (this.m_nOBVATOSchemeID.GetHashCode());
        }

        /// <summary>
        /// Compares the fields directly instead of calling Equals, which avoids boxing; for two
        /// OMSSchemeID values the result matches Equals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSSchemeID stOBVATOSchemeID1, OMSSchemeID stOBVATOSchemeID2)
        {
            if (stOBVATOSchemeID1.m_nOBVATOSchemeID != stOBVATOSchemeID2.m_nOBVATOSchemeID)
            {
                return (false);
            }

            return (true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSSchemeID stOBVATOSchemeID1, OMSSchemeID stOBVATOSchemeID2)
        {
            if (stOBVATOSchemeID1.m_nOBVATOSchemeID != stOBVATOSchemeID2.m_nOBVATOSchemeID)
            {
                return (true);
            }

            return (false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return (string.Format("{0}", this.m_nOBVATOSchemeID));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return (this.m_nOBVATOSchemeID.ToString());    
        }

        /// <summary>
        /// Accepts only a boxed OMSSchemeID or a boxed long, so a boxed int or short throws
        /// InvalidCastException even when its value would fit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            if (obj == null || !(obj is OMSSchemeID || obj is long))
            {
                throw (new InvalidCastException("The passed argument was not OMSSchemeID or Int64"));
            }

            OMSSchemeID stOBVATOSchemeID;

            if (obj is long)
            {
                // The long is narrowed to short first; in an unchecked context 40000 becomes
                // -25536, so it then compares as smaller than an ID of 0.
                stOBVATOSchemeID = (short)(long)obj;
            }
            else
            {
                stOBVATOSchemeID = (OMSSchemeID)obj;
            }

            // Int16.CompareTo returns a negative, zero or positive result; comparing an ID of 3
            // against 7 gives a negative result.
            return (this.m_nOBVATOSchemeID.CompareTo(stOBVATOSchemeID.m_nOBVATOSchemeID));
        }
    }
}
