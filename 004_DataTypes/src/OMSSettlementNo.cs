using System;
using System.Runtime.InteropServices;


namespace DataTypes
{
    /// <summary>
    /// This class represents an 18 Character fixed length string but is used everywhere as a string.
    /// It has been created as a user defined data type because most required string manipulation 
    /// facilities are not available in VC++
    /// 
    /// Usage :
    /// 
    /// OMSSettlementNo stTestSettlementNo;
    /// 
    /// stTestSettlementNo = "No.1234567890";
    /// Console.WriteLine("{0}", stTestSettlementNo);   
    /// 
    /// string rSettlementNo;
    /// rSettlementNo = stTestSettlementNo;
    /// Console.WriteLine("{0}", rSettlementNo);   
    /// 
    /// </summary>
    [Serializable]
    public struct OMSSettlementNo : IDBInterface, IComparable
    {
        /// <summary>
        /// Holds 18 characters; the marshalled buffer adds one slot for the terminating '\0',
        /// making 19.
        /// </summary>
        const int m_nMaxFieldSize = 18;  // Field size is 18 and 1 byte extra for the '\0' character
        public static int Length
        {
            get
            {
                return m_nMaxFieldSize;
            }
        }

        /// <summary>
        /// ByValTStr lays the string out inline as a fixed character buffer of SizeConst
        /// characters, with the last one kept for the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = m_nMaxFieldSize + 1)] // to make sure the management layer takes the value as ByValTSTR
        private string mSettlementNo;
        public OMSSettlementNo(string sSettlementNo)
        {
            mSettlementNo = string.Empty;
            // Text longer than 18 characters is cut to the first 18, for example a 20 character
            // value keeps characters 0 to 17; a null argument throws.
            mSettlementNo = sSettlementNo.Substring(0, Math.Min(sSettlementNo.Length, m_nMaxFieldSize));
        }
        public OMSSettlementNo(char[] sSettlementNo)
        {
            mSettlementNo = string.Empty;
            // Same 18 character cut as the string constructor, applied to a character array; a
            // null array throws.
            mSettlementNo = new string(sSettlementNo, 0, (Math.Min(sSettlementNo.Length, m_nMaxFieldSize)));
        }
        public static implicit operator OMSSettlementNo(String sSettlementNo)
        {
            return new OMSSettlementNo(sSettlementNo);
        }
        public static implicit operator OMSSettlementNo(char[] sSettlementNo)
        {
            return new OMSSettlementNo(sSettlementNo);
        }
        public static implicit operator String(OMSSettlementNo stOMSSettlementNo)
        {
            // A default constructed struct holds a null string, so conversion, ToString and
            // ToDBString return an empty string in that case.
            return stOMSSettlementNo.mSettlementNo ?? string.Empty;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSSettlementNo)) return false;
            return (this.mSettlementNo == ((OMSSettlementNo)obj).mSettlementNo);
        }
        public override int GetHashCode()
        {
            // Returns 0 for the null field of a default struct, keeping it consistent with Equals,
            // which treats two null fields as equal.
            return this.mSettlementNo == null ? 0 : this.mSettlementNo.GetHashCode();
        }
        public static bool operator ==(OMSSettlementNo stOMSSettlementNo1, OMSSettlementNo stOMSSettlementNo2)
        {
            return (stOMSSettlementNo1.mSettlementNo == stOMSSettlementNo2.mSettlementNo);
        }
        /// <summary>
        /// The plain string is compared as given, without the 18 character cut, so a longer string
        /// never equals a stored value.
        /// </summary>
        public static bool operator ==(OMSSettlementNo stOMSSettlementNo, string sSettlementNo)
        {
            return (stOMSSettlementNo.mSettlementNo == sSettlementNo);
        }
        public static bool operator !=(OMSSettlementNo stOMSSettlementNo1, OMSSettlementNo stOMSSettlementNo2)
        {
            return !(stOMSSettlementNo1.mSettlementNo == stOMSSettlementNo2.mSettlementNo);
        }
        public static bool operator !=(OMSSettlementNo stOMSSettlementNo, string sSettlementNo)
        {
            return !(stOMSSettlementNo.mSettlementNo == sSettlementNo);
        }

        public override string ToString()
        {
            return this.mSettlementNo ?? string.Empty;
        }

        public static OMSSettlementNo Parse(string sSettlementNo)
        {
            return (new OMSSettlementNo(sSettlementNo));
        }

        public string ToDBString()
        {
            return (this.mSettlementNo ?? string.Empty);
        }

        /// <summary>
        /// Ordinal comparison orders by character code regardless of culture; the cast throws for
        /// null or any other type.
        /// </summary>
        public int CompareTo(Object o)
        {
            OMSSettlementNo stOMSSettlementNo = (OMSSettlementNo)o;
            return string.CompareOrdinal(this.mSettlementNo, stOMSSettlementNo.mSettlementNo);
        }
    }
}
