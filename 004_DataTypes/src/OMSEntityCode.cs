/*
 * Holds a code of at most five characters as a serializable value type, cut at construction and
 * converted implicitly from string or char array and back to string. A default instance holds
 * null, which the string conversion, ToString and ToDBString report as empty. Equality and hashing
 * use the raw field.
 */
using System;
using System.Runtime.InteropServices;


namespace DataTypes
{
    [Serializable]
    public struct OMSEntityCode : IDBInterface
    {
        private const int EntityCodeLength = 5;

        /// <summary>
        /// ByValTStr marshals into a fixed six-character buffer, one more than the code length,
        /// leaving room for the terminator the marshaller writes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = EntityCodeLength + 1)]
        private string m_sEntityCode;

        public static int Length { get { return 5; } }

        /// <summary>
        /// Keeps the first five characters, so "123456" becomes "12345"; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public OMSEntityCode(string sEntityCode)
        {
            m_sEntityCode = sEntityCode.Substring(0, Math.Min(sEntityCode.Length, OMSEntityCode.Length));
        }

        public OMSEntityCode(char[] sEntityCode)
        {
            m_sEntityCode = new string(sEntityCode, 0, Math.Min(sEntityCode.Length, OMSEntityCode.Length));
        }

        public static implicit operator OMSEntityCode(string sEntityCode)
        {
            return new OMSEntityCode(sEntityCode);
        }

        public static implicit operator OMSEntityCode(char[] sEntityCode)
        {
            return new OMSEntityCode(sEntityCode);
        }

        public static implicit operator string(OMSEntityCode stOMSEntityCode)
        {
            return stOMSEntityCode.m_sEntityCode ?? string.Empty;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSEntityCode))
            {
                return false;
            }

            return m_sEntityCode == ((OMSEntityCode)obj).m_sEntityCode;
        }

        public override int GetHashCode()
        {
            return m_sEntityCode != null ? m_sEntityCode.GetHashCode() : 0;
        }

        /// <summary>
        /// A default instance holds null, so it is not equal to one built from an empty string,
        /// even though both print as empty.
        /// </summary>
        public static bool operator ==(OMSEntityCode stOMSEntityCode1, OMSEntityCode stOMSEntityCode2)
        {
            return stOMSEntityCode1.m_sEntityCode == stOMSEntityCode2.m_sEntityCode;
        }

        public static bool operator ==(OMSEntityCode stOMSEntityCode, string sEntityCode)
        {
            return stOMSEntityCode.m_sEntityCode == sEntityCode;
        }

        public static bool operator !=(OMSEntityCode stOMSEntityCode1, OMSEntityCode stOMSEntityCode2)
        {
            return stOMSEntityCode1.m_sEntityCode != stOMSEntityCode2.m_sEntityCode;
        }

        public static bool operator !=(OMSEntityCode stOMSEntityCode, string sEntityCode)
        {
            return stOMSEntityCode.m_sEntityCode != sEntityCode;
        }

        public override string ToString()
        {
            return m_sEntityCode != null ? m_sEntityCode : string.Empty;
        }

        public string ToDBString()
        {
            return m_sEntityCode != null ? m_sEntityCode : string.Empty;
        }

        /// <summary>
        /// Trims before the five-character cut, so " 12 " becomes "12"; the implicit conversion
        /// does not trim.
        /// </summary>
        public static OMSEntityCode Parse(string sEntityCode)
        {
            return new OMSEntityCode(sEntityCode.Trim());
        }

        /// <summary>
        /// The struct does not list IComparable, so comparers that look for that interface never
        /// call this method. The argument must be a boxed OMSEntityCode.
        /// </summary>
        public int CompareTo(object o)
        {
            var OMSEntityCode = (OMSEntityCode)o;

            try
            {
                // An empty or missing code on either side falls back to text comparison, since
                // long.Parse would throw on it.
                if (string.IsNullOrEmpty(OMSEntityCode.m_sEntityCode) || string.IsNullOrEmpty(m_sEntityCode))
                {
                    return (string.Compare(m_sEntityCode, OMSEntityCode.m_sEntityCode));
                }

                // Numeric order puts "9" before "10", where text order would put it after. Five
                // characters can never overflow a long.
                var nEntityCode = long.Parse(m_sEntityCode);
                var nEntityCodeCompare = long.Parse(OMSEntityCode.m_sEntityCode);
                if (nEntityCode > nEntityCodeCompare)
                {
                    return (1);
                }

                if (nEntityCode < nEntityCodeCompare)
                {
                    return (-1);
                }

                // Equal numbers with different text, such as "007" and "7", are still told apart
                // by their text.
                return (m_sEntityCode.CompareTo(OMSEntityCode.m_sEntityCode));
            }
            catch (FormatException)
            {
                // Non-numeric codes such as "AB" land here. Both fields are non-empty by this
                // point.
                return (m_sEntityCode.CompareTo(OMSEntityCode.m_sEntityCode));
            }
        }
    }
}
