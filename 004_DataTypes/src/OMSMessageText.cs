/*
 * Holds a message string capped at 128 characters, built implicitly from a string or a char array
 * and converted implicitly back to a string. The cap is applied once, at construction. A default
 * instance carries null, which every string output turns into an empty string.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
    [System.Serializable]
    public struct OMSMessageText : IDBInterface
    {
        private const int cnLength = 128;
        /// <summary>
        /// ByValTStr reserves SizeConst characters and keeps the last one for the terminating null,
        /// hence one more than the 128-character cap.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = OMSMessageText.cnLength + 1)]
        private string fMessageText;

        public static int Length { get { return OMSMessageText.cnLength; } }

        public OMSMessageText(String sMessageText)
        {
            // A 200-character input keeps its first 128 characters, while a 5-character input is
            // kept whole. A null argument throws at the Length access.
            fMessageText = sMessageText.Substring(0, Math.Min(sMessageText.Length, OMSMessageText.cnLength));
        }

        public OMSMessageText(Char[] sMessageText)
        {
            // The same cap applies to arrays: a 300-element array yields a 128-character string.
            fMessageText = new String(sMessageText, 0, Math.Min(sMessageText.Length, OMSMessageText.cnLength));
        }

        public static implicit operator OMSMessageText(string sMessageText)
        {
            return new OMSMessageText(sMessageText);
        }

        public static implicit operator OMSMessageText(char[] sMessageText)
        {
            return new OMSMessageText(sMessageText);
        }

        public static implicit operator String(OMSMessageText stOMSMessageText)
        {
            if (null != stOMSMessageText.fMessageText)
                return stOMSMessageText.fMessageText;
            return String.Empty;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSMessageText)) return false;
            // Compares the stored strings by value, so a default instance (null) differs from one
            // built from an empty string, even though both print as empty.
            return (this.fMessageText == ((OMSMessageText)obj).fMessageText);
        }

        public override int GetHashCode()
        {
            if (null != fMessageText)
                return fMessageText.GetHashCode();
            // Returning zero for null keeps the hash consistent with Equals, under which two
            // default instances are equal.
            return 0;
        }

        public static bool operator ==(OMSMessageText stOMSMessageText1, OMSMessageText stOMSMessageText2)
        {
            return (stOMSMessageText1.fMessageText == stOMSMessageText2.fMessageText);
        }

        public static bool operator ==(OMSMessageText stOMSMessageText, String sMessageText)
        {
            return (stOMSMessageText.fMessageText == sMessageText);
        }

        public static bool operator !=(OMSMessageText stOMSMessageText1, OMSMessageText stOMSMessageText2)
        {
            return (stOMSMessageText1.fMessageText != stOMSMessageText2.fMessageText);
        }

        public static bool operator !=(OMSMessageText stOMSMessageText, String sMessageText)
        {
            return (stOMSMessageText.fMessageText != sMessageText);
        }

        public override string ToString()
        {
            if (null != fMessageText)
                return fMessageText;
            return String.Empty;
        }

        public String ToDBString()
        {
            if (null != fMessageText)
                return fMessageText;
            return String.Empty;
        }

        public static OMSMessageText Parse(string sMessageText)
        {
            return new OMSMessageText(sMessageText);
        }
    }
}
