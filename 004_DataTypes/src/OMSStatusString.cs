/*
 * Wraps a status text of up to 128 characters as a value type that converts implicitly to and from
 * string and char arrays, cutting longer input at construction. Equality and hashing use ordinal
 * comparison of the stored text. ToString, ToDBString and the string conversion all report a
 * missing text as an empty string. The field has a fixed-size marshaling layout so the struct can
 * cross into unmanaged code as an inline character buffer.
 */
using System;
using System.Runtime.InteropServices;
namespace DataTypes
{
    [Serializable()]
    public struct OMSStatusString : IDBInterface
    {
        #region Constructor

        public OMSStatusString(string sStatusStr)
        {
            // Keeps at most Length characters, so a 200-character input stores only its first 128,
            // and a 5-character input is kept whole.
            m_sStatusString = sStatusStr.Substring(0, Math.Min(sStatusStr.Length, OMSStatusString.Length));
        }
        public OMSStatusString(char[] sStatusString)
        {
            // Copies from the start of the array with the same 128-character cap, so extra array
            // elements are dropped.
            m_sStatusString = new string(sStatusString, 0, Math.Min(sStatusString.Length, OMSStatusString.Length));
        }
        #endregion Constructor
        public static implicit operator OMSStatusString(string sStatusString)
        {
            return new OMSStatusString(sStatusString);
        }
        public static implicit operator OMSStatusString(char[] sStatusString)
        {
            return new OMSStatusString(sStatusString);
        }

        #region EasyAccess

        #region Start of operator overloading
        public static implicit operator string(OMSStatusString stOMSStatusString)
        {
            // A default-constructed instance has a null field, which is reported as an empty
            // string here.
            if (stOMSStatusString.m_sStatusString != null)
                return stOMSStatusString.m_sStatusString;
            else
                return String.Empty;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (!(obj is OMSStatusString))
                return false;
            // Compares the raw field ordinally, so a default instance (null) is not equal to one
            // built from an empty string.
            return this.m_sStatusString == ((OMSStatusString)obj).m_sStatusString;

        }

        public override int GetHashCode()
        {
            // Matches Equals: equal texts give equal hashes, and null hashes to 0.
            if (m_sStatusString != null)
                return m_sStatusString.GetHashCode();
            else
                return 0;
        }

        public static bool operator ==(OMSStatusString stOMSStatusStr1, OMSStatusString stOMSStatusStr2)
        {
            return stOMSStatusStr1.m_sStatusString == stOMSStatusStr2.m_sStatusString;
        }
        public static bool operator ==(OMSStatusString stOMSStatusString, string sStatusString)
        {
            // Compares the raw field, so a default instance equals a null string but not an empty
            // one.
            return stOMSStatusString.m_sStatusString == sStatusString;
        }
        public static bool operator !=(OMSStatusString stOMSStatusStr1, OMSStatusString stOMSStatusStr2)
        {
            return stOMSStatusStr1.m_sStatusString != stOMSStatusStr2.m_sStatusString;
        }
        public static bool operator !=(OMSStatusString stOMSStatusString, string sStatusString)
        {
            return stOMSStatusString.m_sStatusString != sStatusString;
        }
        public override string ToString()
        {
            if (m_sStatusString != null)
                return m_sStatusString;
            else
                return String.Empty;
        }
        #endregion End of operator overloading
        #endregion EasyAccess

        #region Implementation of IDBInterface
        public string ToDBString()
        {
            if (m_sStatusString != null)
                return m_sStatusString;
            else
                return String.Empty;
        }
        #endregion
        #region Members

        public static int Length
        {
            get { return StatusStringLength; }
        }
        /// <summary>
        /// ByValTStr with 129 slots holds the 128 characters plus a terminating null when
        /// marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StatusStringLength + 1)]
        private string m_sStatusString;
        const int StatusStringLength = 128;

        #endregion // Members
    }
}
