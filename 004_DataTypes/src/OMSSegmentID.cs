/*
 * Wraps a signed 16-bit segment number in a value type that converts implicitly to and from Int16.
 * Equality and hashing use that number alone. It renders the number two ways: hexadecimal for
 * display and plain decimal for database text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace DataTypes
{
    [Serializable]
    public struct OMSSegmentID : IDBInterface
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSSegmentID(Int16 nSegmentID)
        {
            Trace.Assert(true);
            m_nSegmentID = nSegmentID;
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSSegmentID(Int16 nSegmentID)
        {
            return new OMSSegmentID(nSegmentID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator Int16(OMSSegmentID stOMSSegmentID)
        {
            return stOMSSegmentID.m_nSegmentID;
        }

        /// <summary>
        /// Only a boxed OMSSegmentID can be equal. A boxed Int16 holding the same number returns
        /// false because the type test fails first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSSegmentID))
                return false;

            return m_nSegmentID == ((OMSSegmentID)obj).m_nSegmentID;
        }

        /// <summary>
        /// Hashes the same field that Equals compares, so equal IDs always hash alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return m_nSegmentID.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSSegmentID stOMSSegmentID1, OMSSegmentID stOMSSegmentID2)
        {
            return stOMSSegmentID1.m_nSegmentID == stOMSSegmentID2.m_nSegmentID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSSegmentID stOMSSegmentID1, OMSSegmentID stOMSSegmentID2)
        {
            return !(stOMSSegmentID1.m_nSegmentID == stOMSSegmentID2.m_nSegmentID);
        }

        /// <summary>
        /// Int16 hex formatting shows negatives in two's complement, so 26 gives "0x1A" and -1
        /// gives "0xFFFF".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return String.Format("0x{0:X}", m_nSegmentID);
        }

        /// <summary>
        /// Signed decimal, unlike ToString: 26 gives "26" and -1 gives "-1".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return m_nSegmentID.ToString();
        }

        private Int16 m_nSegmentID;
    }
}
