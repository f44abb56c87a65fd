/*
 * Wraps an int identifier in a value type that converts implicitly to and from int, compares by
 * its number and gives its decimal text through ToString and ToDBString. Parse builds an
 * identifier from text and falls back to -1 when there is no text.
 */
using System;
using System.Xml.Serialization;
using Common;


namespace DataTypes
{
  [Serializable()]
  public struct OMSServiceProviderID : IDBInterface, IParsable<OMSServiceProviderID>
  {
    private int m_OMSServiceProviderID;

    public OMSServiceProviderID(int processID)
    {
      this.m_OMSServiceProviderID = processID;
    }

    public static implicit operator OMSServiceProviderID(int processID)
    {
      return new OMSServiceProviderID(processID);
    }

    public static implicit operator int(OMSServiceProviderID OMSServiceProviderID)
    {
      return OMSServiceProviderID.m_OMSServiceProviderID;
    }

    /// <summary>
    /// Only a boxed OMSServiceProviderID can match, so a boxed int with the same value returns
    /// false even though an implicit conversion exists.
    /// </summary>
    public override Boolean Equals(object obj)
    {
      if(obj == null || !(obj is OMSServiceProviderID))
        return false;
      else
        return this.m_OMSServiceProviderID == ((OMSServiceProviderID)obj).m_OMSServiceProviderID;
    }

    public override int GetHashCode()
    {
      return m_OMSServiceProviderID.GetHashCode();
    }

    public static bool operator ==(OMSServiceProviderID OMSServiceProviderID1, OMSServiceProviderID OMSServiceProviderID2)
    {
      return OMSServiceProviderID1.m_OMSServiceProviderID == OMSServiceProviderID2.m_OMSServiceProviderID;
    }

    public static bool operator !=(OMSServiceProviderID OMSServiceProviderID1, OMSServiceProviderID OMSServiceProviderID2)
    {
      if(OMSServiceProviderID1.m_OMSServiceProviderID == OMSServiceProviderID2.m_OMSServiceProviderID)
        return false;
      else
        return true;
    }

    public override string ToString()
    {
      return string.Format("{0}", m_OMSServiceProviderID);
    }

    public string ToDBString()
    {
      return this.m_OMSServiceProviderID.ToString();
    }

    /// <summary>
    /// formatString is ignored; "42" gives 42, null or "" gives -1, but text that is not a number
    /// gives 0, because TryParse overwrites iID with 0 when it fails.
    /// </summary>
    public OMSServiceProviderID Parse(string parseString, string formatString)
    {
      int iID = -1;
      if(parseString != null && parseString != String.Empty)
      {
        int.TryParse(parseString, out iID);
        return new OMSServiceProviderID(iID);
      }
      else
      {
        return new OMSServiceProviderID(-1);
      }
    }
  }
}
