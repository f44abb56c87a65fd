/*
 * Stores a scheme code as a byte array marshalled inline at its fixed size, turning it into text
 * and back through ByteStringHelper; both casts, ToString and ToDBString return that text.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
    /// <summary>
    /// Fixed-width text value for the scheme code block of a message (50 bytes); equality and hashing go through the text.
    /// </summary>
    [Serializable]
    public struct OMSSchemeCode : IDBInterface
    {
        private const int BufferSize = 50;

        /// <summary>
        /// ByValArray with SizeConst lays out exactly 50 single bytes inline when the struct is
        /// marshalled, so the managed array must hold that many.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BufferSize, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;

        public static int Length
        {
            get { return OMSSchemeCode.BufferSize; }
        }

        public string StringConversion
        {
            get { return ByteStringHelper.Instance.GetString(m_ByteArray); }
            set { ByteStringHelper.Instance.SetString(ref m_ByteArray, value, BufferSize); }
        }

        public OMSSchemeCode(string sSchemeCode)
        {
            // Only this constructor allocates the array; a default(OMSSchemeCode) has a null one.
            m_ByteArray = new byte[Length];
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sSchemeCode, BufferSize);
        }

        /// <summary>
        /// Explicit, so text becomes a code only by a visible cast; each cast allocates a new
        /// array.
        /// </summary>
        public static explicit operator OMSSchemeCode(string sSchemeCode)
        {
            return new OMSSchemeCode(sSchemeCode);
        }

        public static implicit operator string(OMSSchemeCode stOMSSchemeCode)
        {
            return stOMSSchemeCode.StringConversion;
        }

        public override int GetHashCode()
        {
            return StringConversion.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Any other boxed type, a plain string included, is unequal; cast the string first.
            if (!(obj is OMSSchemeCode))
                return false;
            return StringConversion.Equals(((OMSSchemeCode)obj).StringConversion);
        }

        public static bool operator ==(OMSSchemeCode st1, OMSSchemeCode st2)
        {
            return st1.Equals(st2);
        }

        public static bool operator !=(OMSSchemeCode st1, OMSSchemeCode st2)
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
