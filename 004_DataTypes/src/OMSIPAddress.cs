using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DataTypes
{
    [Serializable]
    public struct OMSIPAddress : IDBInterface, IComparable
    {
        private const int MaximumLength = 32;
#if !CF
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaximumLength + 1)]
#endif
        private string IPAddress;

        public OMSIPAddress(string sIPAddress)
        {
            int iChars = Math.Min(sIPAddress.Length, OMSIPAddress.MaximumLength);
            IPAddress = sIPAddress.Substring(0, iChars);
        }

        public OMSIPAddress(char[] sIPAddress)
        {
            int iChars = Math.Min(sIPAddress.Length, OMSIPAddress.MaximumLength);
            IPAddress = new string(sIPAddress, 0, iChars);
        }


        //
        // Summary:
        //     Returns the maximum string length.
        public static int Length { get { return MaximumLength; } }

        public static implicit operator OMSIPAddress(string sIPAddress) { return new OMSIPAddress(sIPAddress); }
        public static implicit operator OMSIPAddress(char[] sIPAddress) { return new OMSIPAddress(sIPAddress); }
        public static implicit operator String(OMSIPAddress stOMSIPAddress) { return ((stOMSIPAddress.IPAddress != null) ? stOMSIPAddress.IPAddress : String.Empty); }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSIPAddress)) return (false);
            return (IPAddress == ((OMSIPAddress)obj).IPAddress);
        }
        public override int GetHashCode()
        {
            if (IPAddress != null)
                return IPAddress.GetHashCode();
            return 0;
        }
        public static bool operator ==(OMSIPAddress stOMSIPAddress1, OMSIPAddress stOMSIPAddress2) { return (stOMSIPAddress1.IPAddress == stOMSIPAddress2.IPAddress); }
        public static bool operator ==(OMSIPAddress stOMSIPAddress, String sIPAddress) { return (stOMSIPAddress.IPAddress == sIPAddress); }
        public static bool operator !=(OMSIPAddress stOMSIPAddress1, OMSIPAddress stOMSIPAddress2) { return (stOMSIPAddress1.IPAddress != stOMSIPAddress2.IPAddress); }
        public static bool operator !=(OMSIPAddress stOMSIPAddress, String sIPAddress) { return (stOMSIPAddress.IPAddress != sIPAddress); }
        public override string ToString()
        {
            if (IPAddress != null)
                return IPAddress;
            return string.Empty;
        }

        #region IDBInterface Members

        public static OMSIPAddress Parse(string sIPAddress)
        {
            return new OMSIPAddress(sIPAddress);
        }

        public string ToDBString()
        {
            if (IPAddress != null)
                return IPAddress;
            return string.Empty;
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object o)
        {
            OMSIPAddress stOMSIPAddress = (OMSIPAddress)o;
            return string.CompareOrdinal(IPAddress, stOMSIPAddress.IPAddress);
        }

        #endregion
    }

}
