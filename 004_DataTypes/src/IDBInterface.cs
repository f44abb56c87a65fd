/*
 * Wraps int, double, short and char values in small serializable structs. Each struct implements
 * IDBInterface, so it can give its value as text for database use. Each struct also converts
 * implicitly to and from its primitive, so callers can pass a raw number or char where the wrapper
 * is expected and read it back just as easily. Equals, GetHashCode, == and != all compare only the
 * one wrapped field. For the integer types, ToString pads to a fixed width while ToDBString gives
 * the bare digits.
 */
using System;
namespace DataTypes
{
    public interface IDBInterface
    {
        /// <summary>
        /// Each struct below implements this and returns the plain value text, without the column
        /// padding that some ToString overrides add.
        /// </summary>
        string ToDBString();
    }
    [Serializable]
    public struct OMSSequenceNumber : IDBInterface, IComparable
    {
        /// <summary>
        /// The only state; default(OMSSequenceNumber) holds 0.
        /// </summary>
        private int m_SequenceNumber;
        public OMSSequenceNumber(int nSequenceNumber)
        {
            m_SequenceNumber = nSequenceNumber;
        }
        /// <summary>
        /// With conversions both ways, OMSSequenceNumber s = 42; int n = s; leaves n equal to 42
        /// without any explicit cast.
        /// </summary>
        public static implicit operator OMSSequenceNumber(int nSequenceNumber)
        {
            return new OMSSequenceNumber(nSequenceNumber);
        }
        public static implicit operator int(OMSSequenceNumber stOMSSequenceNumber)
        {
            return stOMSSequenceNumber.m_SequenceNumber;
        }
        public override bool Equals(object obj)
        {
            // Only a boxed OMSSequenceNumber passes the is check, so a boxed int of the same
            // value, such as (object)42, gives false.
            if ((obj == null) || !(obj is OMSSequenceNumber))
                return false;
            return m_SequenceNumber == ((OMSSequenceNumber)obj).m_SequenceNumber;
        }
        public override int GetHashCode()
        {
            // Hashes the wrapped int, so values that are equal under Equals hash alike and work as
            // dictionary keys.
            return m_SequenceNumber.GetHashCode();
        }
        public static bool operator ==(OMSSequenceNumber stOMSSeqNo1, OMSSequenceNumber stOMSSeqNo2)
        {
            return stOMSSeqNo1.m_SequenceNumber == stOMSSeqNo2.m_SequenceNumber;
        }
        public static bool operator !=(OMSSequenceNumber stOMSSeqNo1, OMSSequenceNumber stOMSSeqNo2)
        {
            return stOMSSeqNo1.m_SequenceNumber != stOMSSeqNo2.m_SequenceNumber;
        }
        public override string ToString()
        {
            // Right-aligns in an 11-character field, so 42 becomes nine spaces followed by "42",
            // while ToDBString gives just "42".
            return String.Format("{0,11:D}", m_SequenceNumber);
        }
        public string ToDBString()
        {
            return m_SequenceNumber.ToString();
        }
        public int CompareTo(Object obj)
        {
            // This unboxing cast throws if obj is null or holds any other type, including a boxed
            // int, so only sequence numbers can be compared.
            OMSSequenceNumber stSeqNo = (OMSSequenceNumber)obj;
            // The result comes from int.CompareTo, so it is negative, zero or positive; 3 against
            // 7 gives a negative result.
            return this.m_SequenceNumber.CompareTo(stSeqNo.m_SequenceNumber);
        }
    }
    [Serializable]
    public struct OMSMultiplierAttribute : IDBInterface
    {
        /// <summary>
        /// Wrapped value; default(OMSMultiplierAttribute) holds 0.0.
        /// </summary>
        private double m_multiplierAttribute;
        public OMSMultiplierAttribute(double nMultiplierAttribute)
        {
            m_multiplierAttribute = nMultiplierAttribute;
        }
        public static implicit operator OMSMultiplierAttribute(double nMultiplierAttribute)
        {
            return new OMSMultiplierAttribute(nMultiplierAttribute);
        }
        public static implicit operator double(OMSMultiplierAttribute stOMSMultiplierAttribute)
        {
            return stOMSMultiplierAttribute.m_multiplierAttribute;
        }
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSMultiplierAttribute))
                return false;
            // Plain double equality, so values must match exactly; 0.1 + 0.2 and 0.3 compare
            // unequal.
            return m_multiplierAttribute == ((OMSMultiplierAttribute)obj).m_multiplierAttribute;
        }
        public override int GetHashCode()
        {
            return m_multiplierAttribute.GetHashCode();
        }
        public static bool operator ==(OMSMultiplierAttribute stOMSMultiplierAttribute1,
            OMSMultiplierAttribute stOMSMultiplierAttribute2)
        {
            return stOMSMultiplierAttribute1.m_multiplierAttribute == stOMSMultiplierAttribute2.m_multiplierAttribute;
        }
        public static bool operator !=(OMSMultiplierAttribute stOMSMultiplierAttribute1,
            OMSMultiplierAttribute stOMSMultiplierAttribute2)
        {
            return stOMSMultiplierAttribute1.m_multiplierAttribute != stOMSMultiplierAttribute2.m_multiplierAttribute;
        }
        public override string ToString()
        {
            // Uses the current culture, so 1.5 may print as "1,5" where the culture uses a comma
            // separator, unlike ToDBString.
            return String.Format("{0}", m_multiplierAttribute);
        }

        public static OMSMultiplierAttribute Parse(string sMultiplierAttribute)
        {
            // Double.Parse reads with the current culture and throws on null or malformed text, so
            // a point-separated string such as one from ToDBString may parse differently under a
            // comma-decimal culture.
            return new OMSMultiplierAttribute(Double.Parse(sMultiplierAttribute));
        }
        public string ToDBString()
        {
            // Formats with the invariant culture, so the decimal separator is always a point
            // whatever the thread's culture; e.g. 1.5 comes out as "1.5".
            return m_multiplierAttribute.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
    [Serializable]
    public struct OMSInstrumentClass : IDBInterface
    {
        /// <summary>
        /// Wrapped short, so the value is limited to -32768 through 32767.
        /// </summary>
        private short m_instrumentClass;
        public OMSInstrumentClass(short nInstrumentClass)
        {
            m_instrumentClass = nInstrumentClass;
        }
        public static implicit operator OMSInstrumentClass(short nInstrumentClass)
        {
            return new OMSInstrumentClass(nInstrumentClass);
        }
        public static implicit operator short(OMSInstrumentClass stOMSInstrumentClass)
        {
            return stOMSInstrumentClass.m_instrumentClass;
        }
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSInstrumentClass))
                return false;
            return m_instrumentClass == ((OMSInstrumentClass)obj).m_instrumentClass;
        }
        public override int GetHashCode()
        {
            return m_instrumentClass.GetHashCode();
        }

        public static bool operator ==(OMSInstrumentClass stOMSInstrClass1, OMSInstrumentClass stOMSInstrClass2)
        {
            return stOMSInstrClass1.m_instrumentClass == stOMSInstrClass2.m_instrumentClass;
        }
        public static bool operator !=(OMSInstrumentClass stOMSInstrClass1, OMSInstrumentClass stOMSInstrClass2)
        {
            return stOMSInstrClass1.m_instrumentClass != stOMSInstrClass2.m_instrumentClass;
        }
        public override string ToString()
        {
            // Pads to five characters, so 7 becomes four spaces followed by "7"; 32767 exactly
            // fills the field, while -32768 takes six.
            return String.Format("{0,5:D}", m_instrumentClass);
        }
        public string ToDBString()
        {
            return m_instrumentClass.ToString();
        }

        static public OMSInstrumentClass Parse(string instrumentClass)
        {
            // Int16.Parse throws on null, empty or non-numeric text and on values outside the
            // short range, such as "40000".
            return new OMSInstrumentClass(Int16.Parse(instrumentClass));
        }
    }
    [Serializable]
    public struct OMSEntityOperationalStatus : IDBInterface
    {
        /// <summary>
        /// Single status character; default(OMSEntityOperationalStatus) holds '\0'.
        /// </summary>
        private char m_entityOperationalStatus;
        public OMSEntityOperationalStatus(char cEntityOperationalStatus)
        {
            m_entityOperationalStatus = cEntityOperationalStatus;
        }
        public static implicit operator OMSEntityOperationalStatus(char cEntityOperationalStatus)
        {
            return new OMSEntityOperationalStatus(cEntityOperationalStatus);
        }
        public static implicit operator char(OMSEntityOperationalStatus stOMSEntityOperationalStatus)
        {
            return stOMSEntityOperationalStatus.m_entityOperationalStatus;
        }
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSEntityOperationalStatus))
                return false;
            return m_entityOperationalStatus == ((OMSEntityOperationalStatus)obj).m_entityOperationalStatus;
        }
        public override int GetHashCode()
        {
            return m_entityOperationalStatus.GetHashCode();
        }
        // OMSEntityOperationalStatus == OMSEntityOperationalStatus
        public static bool operator ==(OMSEntityOperationalStatus stOMSEntityOperationalStatus1, OMSEntityOperationalStatus stOMSEntityOperationalStatus2)
        {
            return stOMSEntityOperationalStatus1.m_entityOperationalStatus == stOMSEntityOperationalStatus2.m_entityOperationalStatus;
        }
        // OMSEntityOperationalStatus == char
        public static bool operator ==(OMSEntityOperationalStatus stOMSEntityOperationalStatus, char cEntityOperationalStatus)
        {
            // Compares the struct against a bare char without building a second struct, so a
            // status made from 'A' equals 'A'.
            return stOMSEntityOperationalStatus.m_entityOperationalStatus == cEntityOperationalStatus;
        }
        // OMSEntityOperationalStatus != OMSEntityOperationalStatus
        public static bool operator !=(OMSEntityOperationalStatus stOMSEntityOperationalStatus1, OMSEntityOperationalStatus stOMSEntityOperationalStatus2)
        {
            return stOMSEntityOperationalStatus1.m_entityOperationalStatus != stOMSEntityOperationalStatus2.m_entityOperationalStatus;
        }
        // OMSEntityOperationalStatus != char
        public static bool operator !=(OMSEntityOperationalStatus stOMSEntityOperationalStatus, char cEntityOperationalStatus)
        {
            return stOMSEntityOperationalStatus.m_entityOperationalStatus != cEntityOperationalStatus;
        }

        public override string ToString()
        {
            // Both ToString and ToDBString give a one-character string holding the status code.
            return m_entityOperationalStatus.ToString();
        }
        public string ToDBString()
        {
            return m_entityOperationalStatus.ToString();
        }
    }
    [Serializable]
    public struct OMSEntityCategory : IDBInterface
    {
        /// <summary>
        /// Wrapped short; default(OMSEntityCategory) holds 0.
        /// </summary>
        private short m_entityCategory;
        public OMSEntityCategory(short nEntityCategory)
        {
            m_entityCategory = nEntityCategory;
        }
        public static implicit operator OMSEntityCategory(short nOMSEntityCategory)
        {
            return new OMSEntityCategory(nOMSEntityCategory);
        }
        public static implicit operator short(OMSEntityCategory stOMSEntityCategory)
        {
            return stOMSEntityCategory.m_entityCategory;
        }
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSEntityCategory))
                return false;
            return m_entityCategory == ((OMSEntityCategory)obj).m_entityCategory;
        }
        public override int GetHashCode()
        {
            return m_entityCategory.GetHashCode();
        }
        public static bool operator ==(OMSEntityCategory stOMSEntityCat1, OMSEntityCategory stOMSEntityCat2)
        {
            return stOMSEntityCat1.m_entityCategory == stOMSEntityCat2.m_entityCategory;
        }
        public static bool operator !=(OMSEntityCategory stOMSEntityCat1, OMSEntityCategory stOMSEntityCat2)
        {
            return stOMSEntityCat1.m_entityCategory != stOMSEntityCat2.m_entityCategory;
        }
        public override string ToString()
        {
            // Uses the same five-wide right alignment as OMSInstrumentClass, so 12 becomes three
            // spaces followed by "12"; ToDBString gives "12".
            return String.Format("{0,5:D}", m_entityCategory);
        }
        public string ToDBString()
        {
            return m_entityCategory.ToString();
        }
    }
}
