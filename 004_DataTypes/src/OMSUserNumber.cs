/*
 * Wraps a 16-bit user number in a reference type that converts implicitly to and from short,
 * parses from text and prints as decimal for display and database use. Because it is a class, the
 * equality operators deal with null references before they compare numbers. Equals and GetHashCode
 * both depend on the single short field.
 */
using System;

namespace DataTypes
{
    [Serializable()]
    public class OMSUserNumber : IDBInterface
    {
        // Constructor
        public OMSUserNumber(short nOMSUserNumber)
        {
            m_nUserNumber = nOMSUserNumber;
        }
        public static implicit operator OMSUserNumber(short nExchangeCode)
        {
            return new OMSUserNumber(nExchangeCode);
        }
        /// <summary>
        /// Reads the field directly, so the instance must not be null.
        /// </summary>
        public static implicit operator short(OMSUserNumber stOMSUserNumber)
        {
            return (short)stOMSUserNumber.m_nUserNumber;
        }
        #region IComparable Members

        public  override  bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (!(obj is OMSUserNumber))
                return false;
            return ((OMSUserNumber)obj).m_nUserNumber == this.m_nUserNumber;
        }

        public override  int GetHashCode()
        {
            return m_nUserNumber.GetHashCode();
        }

        public static bool operator ==(OMSUserNumber stOMSUserNumber1, OMSUserNumber stOMSUserNumber2)
        {
            // Covers two null references and the same instance being compared with itself.
            if (object.ReferenceEquals(stOMSUserNumber1, stOMSUserNumber2))
                return true;
            // Exactly one null side means the values are unequal, and this check runs before any
            // field is read.
            if (object.ReferenceEquals(stOMSUserNumber1, null) || object.ReferenceEquals(stOMSUserNumber2, null))
                return false;
            return (stOMSUserNumber1.m_nUserNumber == stOMSUserNumber2.m_nUserNumber);
        }
        public static bool operator !=(OMSUserNumber stOMSUserNumber1, OMSUserNumber stOMSUserNumber2)
        {
            // Defined through == so null handling stays the same in both operators.
            return !(stOMSUserNumber1 == stOMSUserNumber2);
        }
        #endregion
        #region Operator overloading
        public override string ToString()
        {
            return string.Format("{0}", m_nUserNumber);
        }
        public static OMSUserNumber Parse(string sUserNumber)
        {
            // Int16.Parse throws FormatException for text that is not numeric and
            // OverflowException outside -32768..32767, so "40000" fails.
            return new OMSUserNumber( Int16.Parse(sUserNumber));
        }
        #endregion
        #region Implementation of IDBInterface
        public string ToDBString()
        {
            return m_nUserNumber.ToString();
        }
        #endregion
        #region Members

        short  m_nUserNumber;
        
        #endregion // Members
    }

}
