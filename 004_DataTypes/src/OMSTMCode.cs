/*
 * Holds a text code capped at 140 characters as a value type that converts from string or char
 * arrays and back to string, compares by its text and gives database text through ToDBString. Both
 * constructors truncate their input, so a longer value loses its tail. A default instance holds
 * null text, which the string conversion and ToDBString turn into empty text and GetHashCode turns
 * into 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Common;

namespace DataTypes
{
  [Serializable()]
  public struct OMSTMCode : IDBInterface, IParsable<OMSTMCode>
  {
    private const int m_iLength = 140;
    /// <summary>
    /// ByValTStr marshals as a fixed inline buffer, and the extra slot in SizeConst leaves room for
    /// the terminating null after 140 characters.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = m_iLength + 1)]
    private string m_TMCode;

    public static int Length
    {
      get { return m_iLength; }
    }

    /// <summary>
    /// A null argument throws, because Length is read before any check; a 200-character string
    /// keeps its first 140 characters, a 10-character one is kept whole.
    /// </summary>
    public OMSTMCode(string sOMSTMCode)
    {
      this.m_TMCode = sOMSTMCode.Substring(0, Math.Min(sOMSTMCode.Length, m_iLength));
    }

    public OMSTMCode(char[] sOMSTMCode)
    {
      this.m_TMCode = new string(sOMSTMCode, 0, Math.Min(sOMSTMCode.Length, m_iLength));
    }

    public static implicit operator OMSTMCode(string sOMSTMCode)
    {
      return new OMSTMCode(sOMSTMCode);
    }

    public static implicit operator OMSTMCode(char[] sOMSTMCode)
    {
      return new OMSTMCode(sOMSTMCode);
    }

    public static OMSTMCode Parse(string sTMCode)
    {
      return new OMSTMCode(sTMCode);
    }

    public static implicit operator string(OMSTMCode stOMSAssetName)
    {
      if(stOMSAssetName.m_TMCode != null)
        return stOMSAssetName.m_TMCode;
      else
        return string.Empty;
    }

    /// <summary>
    /// Comparison is ordinal string equality on the stored text, so a default instance with null
    /// text does not equal one built from "".
    /// </summary>
    public override Boolean Equals(object obj)
    {
      if(obj == null || !(obj is OMSTMCode))
        return false;
      else
        return this.m_TMCode == ((OMSTMCode)obj).m_TMCode;
    }

    public override int GetHashCode()
    {
      if(m_TMCode != null)
        return m_TMCode.GetHashCode();
      else
        return 0;
    }

    public static bool operator ==(OMSTMCode stOMSAssetName1, OMSTMCode stOMSAssetName2)
    {
      return stOMSAssetName1.m_TMCode == stOMSAssetName2.m_TMCode;
    }

    public static bool operator ==(OMSTMCode stOMSAssetName1, string sOMSTMCode)
    {
      return stOMSAssetName1.m_TMCode == sOMSTMCode;
    }

    public static bool operator !=(OMSTMCode stOMSAssetName1, OMSTMCode stOMSAssetName2)
    {
      return !(stOMSAssetName1.m_TMCode == stOMSAssetName2.m_TMCode);
    }

    public static bool operator !=(OMSTMCode stOMSAssetName1, string sOMSTMCode)
    {
      return !(stOMSAssetName1.m_TMCode == sOMSTMCode);
    }

    public override string ToString()
    {
      if(m_TMCode != null)
        return this.m_TMCode;
      else
        return this.m_TMCode;
    }

    public string ToDBString()
    {
      if(m_TMCode != null)
        return this.m_TMCode;
      else
        return string.Empty;
    }

    /// <summary>
    /// formatString is ignored, so this behaves like the static Parse.
    /// </summary>
    public OMSTMCode Parse(string parseString, string formatString)
    {
      return new OMSTMCode(parseString);
    }
  }
}
