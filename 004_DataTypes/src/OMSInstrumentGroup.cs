/*
 * Holds an instrument group id as a string cut to at most 10 characters and marshaled as an
 * 11-character inline string. The constructors and the implicit conversions from string and char[]
 * truncate on the way in. Conversions out, ToString and ToDBString turn a null field into an empty
 * string. Equals, hashing, == and != work on the raw field, so a default-initialized value (null
 * field) does not equal one built from "".
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace DataTypes
{
    using System.Runtime.CompilerServices;

    [Serializable]
    public struct OMSInstrumentGroup : IDBInterface
    {
        /// <summary>
        /// Maximum number of stored characters; the SizeConst of 11 leaves room for the terminating
        /// null that ByValTStr marshaling counts in its size.
        /// </summary>
        private static int iLEN = 10;
        // OMS uses 11 chars
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
        private string m_sInstrGroup;

        #region Constructor

        public static int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return iLEN; }
        }

        /// <summary>
        /// stores up to iLEN chars of instrument group id
        /// </summary>
        /// <param name="sInstrGroup">instrument group id</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSInstrumentGroup(string sInstrGroup)
        {
            // Truncates to iLEN characters, e.g. "ABCDEFGHIJKL" (12 chars) becomes "ABCDEFGHIJ"; a
            // null argument throws NullReferenceException at .Length.
            m_sInstrGroup = sInstrGroup.Substring(0, Math.Min(sInstrGroup.Length, iLEN));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSInstrumentGroup(char[] sInstrGroup)
        {
            // Same truncation for a char array, copying from index 0; a null array throws as well.
            m_sInstrGroup = new string(sInstrGroup,0, Math.Min(sInstrGroup.Length, iLEN));
        }

        #endregion

        #region Operators

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSInstrumentGroup(string sInstrGroup)
        {
            return new OMSInstrumentGroup(sInstrGroup);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSInstrumentGroup(char[] sInstrGroup)
        {
            return new OMSInstrumentGroup(sInstrGroup);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSInstrumentGroup stOMSInstrumentGroup)
        {
            // Null maps to empty here, so callers of the conversion never receive null.
            return (stOMSInstrumentGroup.m_sInstrGroup != null) ? stOMSInstrumentGroup.m_sInstrGroup : string.Empty;
        }

        #endregion

        #region Override base class

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is OMSInstrumentGroup)) return false;
            // Compares raw fields ordinally, so a null field and "" count as different even though
            // both convert to "".
            return ((m_sInstrGroup == ((OMSInstrumentGroup)obj).m_sInstrGroup) ? true : false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // A null field hashes to 0, consistent with Equals treating two null fields as equal.
            return (m_sInstrGroup != null) ? m_sInstrGroup.GetHashCode() : 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSInstrumentGroup stOMSInstrGroup1, OMSInstrumentGroup stOMSInstrGroup2)
        {
            return ((stOMSInstrGroup1.m_sInstrGroup == stOMSInstrGroup2.m_sInstrGroup) ? true : false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSInstrumentGroup stOMSInstrGroup, string sInstrGroup)
        {
            // Compares the stored, truncated value with the untruncated argument, so new
            // OMSInstrumentGroup("ABCDEFGHIJK") == "ABCDEFGHIJK" is false.
            return ((stOMSInstrGroup.m_sInstrGroup == sInstrGroup) ? true : false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSInstrumentGroup stOMSInstrGroup1, OMSInstrumentGroup stOMSInstrGroup2)
        {
            // Defined as the negation of == so the two operators cannot disagree.
            return (!(stOMSInstrGroup1 == stOMSInstrGroup2));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSInstrumentGroup stOMSInstrGroup, string sInstrGroup)
        {
            return (!(stOMSInstrGroup == sInstrGroup));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return (m_sInstrGroup != null) ? m_sInstrGroup : string.Empty;
        }

        #endregion

        #region IDBInterface Members

        /// <summary>
        /// Cast to string for sql query use
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return (m_sInstrGroup != null) ? m_sInstrGroup : string.Empty;
        }

        #endregion
    }
}
