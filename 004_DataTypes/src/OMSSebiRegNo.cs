/*
 * Keeps a SEBI registration number as a byte array marshalled inline at its fixed size, converting
 * it through ByteStringHelper; the string cast, ToString and ToDBString all return the decoded
 * text.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
    /// <summary>
    /// Fixed-width text value for the SEBI registration number of a message's sender, receiver or broker (20 bytes); equality and hashing go through the text.
    /// </summary>
    [Serializable]
    public struct OMSSebiRegNo : IDBInterface
    {
        private const int BufferSize = 20;

        /// <summary>
        /// ByValArray with SizeConst places exactly 20 single bytes inline when the struct is
        /// marshalled, so the managed array must hold that many.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BufferSize, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;

        public static int Length
        {
            get { return OMSSebiRegNo.BufferSize; }
        }

        public string StringConversion
        {
            get { return ByteStringHelper.Instance.GetString(m_ByteArray); }
            set { ByteStringHelper.Instance.SetString(ref m_ByteArray, value, BufferSize); }
        }

        public OMSSebiRegNo(string sSebiRegNo)
        {
            // The array exists only after this constructor; default(OMSSebiRegNo) leaves it null.
            m_ByteArray = new byte[Length];
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sSebiRegNo, BufferSize);
        }

        /// <summary>
        /// Explicit, so text turns into a number only by a visible cast; every cast allocates a
        /// fresh array.
        /// </summary>
        public static explicit operator OMSSebiRegNo(string sSebiRegNo)
        {
            return new OMSSebiRegNo(sSebiRegNo);
        }

        public static implicit operator string(OMSSebiRegNo stOMSSebiRegNo)
        {
            return stOMSSebiRegNo.StringConversion;
        }

        public override int GetHashCode()
        {
            return StringConversion.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Any other boxed type, including a plain string holding the same text, compares
            // unequal; cast the string first.
            if (!(obj is OMSSebiRegNo))
                return false;
            return StringConversion.Equals(((OMSSebiRegNo)obj).StringConversion);
        }

        public static bool operator ==(OMSSebiRegNo st1, OMSSebiRegNo st2)
        {
            return st1.Equals(st2);
        }

        public static bool operator !=(OMSSebiRegNo st1, OMSSebiRegNo st2)
        {
            return !st1.Equals(st2);
        }

        public override string ToString()
        {
            return StringConversion;
        }

        public string ToDBString()
        {
            return StringConversion;
        }
    }
}
