/*
 * Wraps a short segment code so it can be compared, hashed, and converted to and from short and
 * text. Equality is a plain numeric comparison of the stored value, and a default instance holds
 * 0.
 */
using System;
using System.Xml.Serialization;

namespace DataTypes
{
    #region OMSSegmentType
    /// <summary>
    /// OMSSegmentType structure
    /// </summary>
    [Serializable]
    public struct OMSSegmentType : IDBInterface
    {
        private short m_nSegmentType;
        public OMSSegmentType(short nSegmentType)
        {
            this.m_nSegmentType = nSegmentType;
        }
        public static implicit operator OMSSegmentType(short nSegmentType)
        {
            return new OMSSegmentType(nSegmentType);
        }
        public static implicit operator short(OMSSegmentType stOMSSegmentType)
        {
            return stOMSSegmentType.m_nSegmentType;
        }
        public override bool Equals(object obj)
        {
            if ((obj == null) || (!(obj is OMSSegmentType)))
                return false;
            return this.m_nSegmentType == ((OMSSegmentType)obj).m_nSegmentType;
        }
        public override int GetHashCode()
        {
            return this.m_nSegmentType.GetHashCode();
        }
        public static bool operator == (OMSSegmentType stOMSSegmentType1, OMSSegmentType stOMSSegmentType2)
        {
            return stOMSSegmentType1.m_nSegmentType == stOMSSegmentType2.m_nSegmentType;
        }
        public static bool operator != (OMSSegmentType stOMSSegmentType1, OMSSegmentType stOMSSegmentType2)
        {
            return !(stOMSSegmentType1.m_nSegmentType == stOMSSegmentType2.m_nSegmentType);
        }


        public override string ToString()
        {
            // With the "{0}" constant this yields the same digits as ToDBString, so 7 gives "7".
            return string.Format(DATATYPECONSTANTS.g_sValidateConfigurationFormat, m_nSegmentType);
        }
        #region IDBInterface Members
        public string ToDBString()
        {
            return m_nSegmentType.ToString();
        }
        #endregion
        #region Static Methods
        public static OMSSegmentType Parse(string sSegmentType)

        {
             // "12" gives 12; text outside -32768 to 32767, such as "40000", throws
             // OverflowException, and non-numeric text throws FormatException.
             return new OMSSegmentType(Int16.Parse(sSegmentType));
        }
        #endregion Static Methods
  }
    #endregion OMSSegmentType 
}
