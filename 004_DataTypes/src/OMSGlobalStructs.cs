/*
 * Defines small value wrappers for fields sent to the database: a record count over Int32, a logon
 * status over Char, and a classifier name over a string capped at ten characters. Each type
 * converts implicitly to and from its underlying value, so callers can pass raw values where the
 * wrapper is expected and read them back the same way. Each implements IDBInterface through
 * ToDBString, which yields the text form of the held value. Equals, GetHashCode and the == and !=
 * operators look only at the wrapped value.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
    [Serializable]
    public struct OMSNumberOfRecords : IDBInterface
    {
        /// <summary>
        /// An unassigned struct holds zero here, so a default count reads as 0 records.
        /// </summary>
        Int32 m_nNoOfRecords;
        public OMSNumberOfRecords(Int32 nNoOfRecords)
        {
            m_nNoOfRecords = nNoOfRecords;
        }
        public static implicit operator OMSNumberOfRecords(Int32 nNoOfRecords)
        {
            return (new OMSNumberOfRecords(nNoOfRecords));
        }
        public static implicit operator Int32(OMSNumberOfRecords stOMSNumberOfRecords)
        {
            return stOMSNumberOfRecords.m_nNoOfRecords;
        }
        public override bool Equals(object obj)
        {
            // The type check rejects a boxed Int32 even with the same value, so Equals(5) returns
            // false; only another OMSNumberOfRecords can match.
            if ((obj == null) || !(obj is OMSNumberOfRecords))
            {
                return false;
            }
            return (m_nNoOfRecords == ((OMSNumberOfRecords)obj).m_nNoOfRecords);
        }
        public override int GetHashCode()
        {
            return (m_nNoOfRecords.GetHashCode());
        }

        public static bool operator ==(OMSNumberOfRecords stOMSNoOfRec1, OMSNumberOfRecords stOMSNoOfRec2)
        {
            return (stOMSNoOfRec1.m_nNoOfRecords == stOMSNoOfRec2.m_nNoOfRecords);
        }

        public static bool operator !=(OMSNumberOfRecords stOMSNoOfRec1, OMSNumberOfRecords stOMSNoOfRec2)
        {
            return !(stOMSNoOfRec1.m_nNoOfRecords == stOMSNoOfRec2.m_nNoOfRecords);
        }

        /// <summary>
        /// Plain Int32 arithmetic on the wrapped counts with no range rule, so 7 - 10 yields a
        /// count of -3; overflow follows the build's checked or unchecked setting.
        /// </summary>
        public static OMSNumberOfRecords operator +(OMSNumberOfRecords stOMSNoOfRec1, OMSNumberOfRecords stOMSNoOfRec2)
        {
            int nNoOfRec = stOMSNoOfRec1.m_nNoOfRecords + stOMSNoOfRec2.m_nNoOfRecords;
            return new OMSNumberOfRecords(nNoOfRec);
        }

        public static OMSNumberOfRecords operator -(OMSNumberOfRecords stOMSNoOfRec1, OMSNumberOfRecords stOMSNoOfRec2)
        {
            int nNoOfRec = stOMSNoOfRec1.m_nNoOfRecords - stOMSNoOfRec2.m_nNoOfRecords;
            return new OMSNumberOfRecords(nNoOfRec);
        }

        public static OMSNumberOfRecords operator *(OMSNumberOfRecords stOMSNoOfRec1, OMSNumberOfRecords stOMSNoOfRec2)
        {
            int nNoOfRec = stOMSNoOfRec1.m_nNoOfRecords * stOMSNoOfRec2.m_nNoOfRecords;
            return new OMSNumberOfRecords(nNoOfRec);
        }

        /// <summary>
        /// Integer division truncates toward zero, so 7 / 2 yields 3, and a zero divisor throws
        /// DivideByZeroException.
        /// </summary>
        public static OMSNumberOfRecords operator /(OMSNumberOfRecords stOMSNoOfRec1, OMSNumberOfRecords stOMSNoOfRec2)
        {
            int nNoOfRec = stOMSNoOfRec1.m_nNoOfRecords / stOMSNoOfRec2.m_nNoOfRecords;
            return new OMSNumberOfRecords(nNoOfRec);
        }

        public override string ToString()
        {
            return string.Format("{0}", m_nNoOfRecords);
        }

        public string ToDBString()
        {
            return m_nNoOfRecords.ToString();
        }
    }

    [Serializable]
    public struct OMSLogonStatus : IDBInterface
    {
        /// <summary>
        /// An unassigned struct holds the '\0' character here.
        /// </summary>
        Char m_cLogonStatus;
        public OMSLogonStatus(Char cLogonStatus)
        {
            m_cLogonStatus = cLogonStatus;
        }
        public static implicit operator OMSLogonStatus(Char cLogonStatus)
        {
            return (new OMSLogonStatus(cLogonStatus));
        }
        public static implicit operator Char(OMSLogonStatus stOMSLogonStatus)
        {
            return stOMSLogonStatus.m_cLogonStatus;
        }
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSLogonStatus))
            {
                return false;
            }
            return (m_cLogonStatus == ((OMSLogonStatus)obj).m_cLogonStatus);
        }
        public override int GetHashCode()
        {
            return (m_cLogonStatus.GetHashCode());
        }

        public static bool operator ==(OMSLogonStatus stOMSLogonStatus1, OMSLogonStatus stOMSLogonStatus2)
        {
            return (stOMSLogonStatus1.m_cLogonStatus == stOMSLogonStatus2.m_cLogonStatus);
        }

        /// <summary>
        /// Mixed overload so a status can be compared with a plain char without converting it
        /// first; the != overload on 125 is its negation.
        /// </summary>
        public static bool operator ==(OMSLogonStatus stOMSLogonStatus, Char cLogonStatus)
        {
            return (stOMSLogonStatus.m_cLogonStatus == cLogonStatus);
        }

        public static bool operator !=(OMSLogonStatus stOMSLogonStatus1, OMSLogonStatus stOMSLogonStatus2)
        {
            return !(stOMSLogonStatus1.m_cLogonStatus == stOMSLogonStatus2.m_cLogonStatus);
        }

        public static bool operator !=(OMSLogonStatus stOMSLogonStatus, Char cLogonStatus)
        {
            return !(stOMSLogonStatus.m_cLogonStatus == cLogonStatus);
        }

        public override string ToString()
        {
            return m_cLogonStatus.ToString();
        }

        public string ToDBString()
        {
            return m_cLogonStatus.ToString();
        }
    }

    /// <summary>
    /// Unlike the two structs above this is a reference type, so a variable can be a null reference
    /// as well as an instance holding a null name; the conversions and operators below handle both
    /// cases.
    /// </summary>
    [Serializable]
    public class OMSInstrumentClassifierName : IDBInterface
    {
        private const int BufferSize = 10;
        /// <summary>
        /// The marshalled size is BufferSize + 1 = 11 characters, one more than the 10 the
        /// constructor keeps, leaving room for the terminating null of a fixed-length native
        /// string.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = BufferSize + 1)]
        string m_sInstrumentClassifierName;

        public static int Length
        {
            get { return OMSInstrumentClassifierName.BufferSize; }
        }

        public OMSInstrumentClassifierName(String sInstrumentClassifierName)
        {
            // A null input is kept as null rather than turned into an empty string, which the
            // equality rules below depend on.
            if (null == sInstrumentClassifierName)
            {
                m_sInstrumentClassifierName = null;
            }
            else
            {
                // Longer input is cut, not rejected: "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ";
                // input of ten characters or fewer is stored unchanged.
                m_sInstrumentClassifierName = sInstrumentClassifierName.Substring(0, Math.Min(sInstrumentClassifierName.Length, BufferSize));
            }
        }

        /// <summary>
        /// A null string still produces a non-null instance whose name is null.
        /// </summary>
        public static implicit operator OMSInstrumentClassifierName(String sInstrumentClassifierName)
        {
            return new OMSInstrumentClassifierName(sInstrumentClassifierName);
        }

        public static implicit operator String(OMSInstrumentClassifierName stOMSInstrumentClassifierName)
        {
            // Both a null reference and a null name come back as String.Empty, so this conversion
            // never yields null.
            if (!ReferenceEquals(stOMSInstrumentClassifierName, null) && stOMSInstrumentClassifierName.m_sInstrumentClassifierName != null)
            {
                return stOMSInstrumentClassifierName.m_sInstrumentClassifierName;
            }
            return String.Empty;
        }
        public override bool Equals(object obj)
        {
            if (null == obj)
                return false;
            if (!(obj is OMSInstrumentClassifierName))
                return false;

            // Two instances that both hold null are equal, while a null name and an empty name are
            // not, even though both convert to String.Empty.
            return m_sInstrumentClassifierName == ((OMSInstrumentClassifierName)obj).m_sInstrumentClassifierName;
        }

        public override int GetHashCode()
        {
            // Returns 0 for a null name, so instances Equals treats as equal always hash alike.
            if (m_sInstrumentClassifierName != null)
            {
                return m_sInstrumentClassifierName.GetHashCode();
            }
            return 0;
        }

        public static bool operator ==(OMSInstrumentClassifierName stOMSInstrumentClassifierName1,
            OMSInstrumentClassifierName stOMSInstrumentClassifierName2)
        {
            // If either side is a null reference, the result is true only when both are; a null
            // reference never equals an instance that holds a null name.
            if (ReferenceEquals(stOMSInstrumentClassifierName1, null) || ReferenceEquals(stOMSInstrumentClassifierName2, null))
                return ReferenceEquals(stOMSInstrumentClassifierName1, stOMSInstrumentClassifierName2);
            return (stOMSInstrumentClassifierName1.m_sInstrumentClassifierName ==
            stOMSInstrumentClassifierName2.m_sInstrumentClassifierName);
        }

        public static bool operator ==(OMSInstrumentClassifierName stOMSInstrumentClassifierName1,
            String sInstrumentClassifierName2)
        {
            // A null reference matches only a null string; an instance holding a null name also
            // matches a null string through the comparison below.
            if (ReferenceEquals(stOMSInstrumentClassifierName1, null))
                return ReferenceEquals(sInstrumentClassifierName2, null);
            return (stOMSInstrumentClassifierName1.m_sInstrumentClassifierName ==
            sInstrumentClassifierName2);
        }

        public static bool operator !=(OMSInstrumentClassifierName stOMSInstrumentClassifierName1,
            OMSInstrumentClassifierName stOMSInstrumentClassifierName2)
        {
            // Defined through == so the null rules above carry over unchanged.
            return !(stOMSInstrumentClassifierName1 == stOMSInstrumentClassifierName2);
        }

        public static bool operator !=(OMSInstrumentClassifierName stOMSInstrumentClassifierName1,
            String sInstrumentClassifierName2)
        {
            return !(stOMSInstrumentClassifierName1 == sInstrumentClassifierName2);
        }

        public override string ToString()
        {
            if (m_sInstrumentClassifierName != null)
            {
                return m_sInstrumentClassifierName;
            }
            return String.Empty;
        }

        public string ToDBString()
        {
            // Gives an empty string for a null name, like ToString and the implicit conversion.
            if (m_sInstrumentClassifierName != null)
            {
                return m_sInstrumentClassifierName;
            }
            return String.Empty;
        }
    }
}
