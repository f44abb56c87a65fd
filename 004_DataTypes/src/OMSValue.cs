/*
 * Wraps one double in a struct that converts implicitly to and from Double, so equality,
 * comparison and arithmetic all act on that single stored number, and each operator returns a new
 * wrapped value. Text goes out three ways: ToString follows the shared static Format when it is
 * set, ToDBString writes culture-invariant text, and ToUIString uses a format string from the
 * string table. Parse reads the value back from text or from eight bytes. Round reads a digit from
 * the value's own ToString text, so setting Format also changes how Round behaves.
 */
using Common;
using System;
using System.Collections;
using System.Collections.Generic;

namespace DataTypes
{
  [Serializable]
  public partial struct OMSValue : IComparable, IDBInterface, IComparer, IConvertible, IFormattable
  {
    /// <summary>
    /// This sets the only field. A default-constructed value holds 0.
    /// </summary>
    public OMSValue(Double nValue)
    {
      m_fValue = nValue;
    }

    #region Operators


    /// <summary>
    /// This lets a plain double stand wherever an OMSValue is expected, as in Round's val +=
    /// Double.Parse(...).
    /// </summary>
    public static implicit operator OMSValue(Double nValue)
    {
      return new OMSValue(nValue);
    }

    public static implicit operator Double(OMSValue stOMSValue)
    {
      return stOMSValue.m_fValue;
    }

    /// <summary>
    /// Only a boxed OMSValue can be equal here, so a boxed double 1.0 returns false, although
    /// CompareTo treats it as equal. Because the test uses double ==, a NaN value is not equal to
    /// itself.
    /// </summary>
    public override bool Equals(object obj)
    {

      if ((obj == null) || !(obj is OMSValue))
      {
        return (false);
      }
      return (m_fValue == ((OMSValue)obj).m_fValue);
    }

    public override int GetHashCode()
    {
      return (m_fValue.GetHashCode());
    }

    /// <summary>
    /// These comparisons follow IEEE rules. With NaN on either side every comparison is false
    /// except !=.
    /// </summary>
    public static bool operator ==(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      return (stOMSValue1.m_fValue == stOMSValue2.m_fValue);
    }

    public static bool operator !=(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      return (stOMSValue1.m_fValue != stOMSValue2.m_fValue);
    }

    public static bool operator <(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      return (stOMSValue1.m_fValue < stOMSValue2.m_fValue);
    }

    public static bool operator <=(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      return (stOMSValue1.m_fValue <= stOMSValue2.m_fValue);
    }

    public static bool operator >(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      return (stOMSValue1.m_fValue > stOMSValue2.m_fValue);
    }

    public static bool operator >=(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      return (stOMSValue1.m_fValue >= stOMSValue2.m_fValue);
    }

    public static OMSValue operator +(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      Double fValue = stOMSValue1.m_fValue + stOMSValue2.m_fValue;
      return new OMSValue(fValue);
    }

    public static OMSValue operator -(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      Double fValue = stOMSValue1.m_fValue - stOMSValue2.m_fValue;
      return new OMSValue(fValue);
    }

    public static OMSValue operator *(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      Double fValue = stOMSValue1.m_fValue * stOMSValue2.m_fValue;
      return new OMSValue(fValue);
    }

    /// <summary>
    /// Dividing by zero gives infinity or NaN, not an exception.
    /// </summary>
    public static OMSValue operator /(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      Double fValue = stOMSValue1.m_fValue / stOMSValue2.m_fValue;
      return new OMSValue(fValue);
    }

    /// <summary>
    /// The remainder takes the sign of the left operand, so -7 % 3 gives -1.
    /// </summary>
    public static OMSValue operator %(OMSValue stOMSValue1, OMSValue stOMSValue2)
    {
      Double fValue = stOMSValue1.m_fValue % stOMSValue2.m_fValue;
      return new OMSValue(fValue);
    }

    /// <summary>
    /// The parameter is a copy, so changing its field leaves the caller's variable alone. C# stores
    /// the returned value back into the variable, so 2.5 becomes 3.5.
    /// </summary>
    public static OMSValue operator ++(OMSValue stOMSValue)
    {
      Double fValue = ++stOMSValue.m_fValue;
      return new OMSValue(fValue);
    }

    public static OMSValue operator --(OMSValue stOMSValue)
    {
      Double fValue = --stOMSValue.m_fValue;
      return new OMSValue(fValue);
    }
    #endregion

    #region Members
    /// <summary>
    /// When Format is set, this goes through NumberFormat with a null provider, which means the
    /// current culture. A null Format also takes this branch, and NumberFormat(null) then falls
    /// back to the general format.
    /// </summary>
    public override String ToString()
    {
      if (Format != String.Empty)
      {
        return (ToString(Format, null));
      }
      else
      {
        return (String.Format(HiddenStrings.StringTable.GetString(53888), m_fValue));
      }
    }
    /// <summary>
    /// This reads with the current culture's number rules. It throws on null or unparseable text.
    /// </summary>
    public static OMSValue Parse(String sValue)
    {
      return new OMSValue(Double.Parse(sValue));
    }
    /// <summary>
    /// This reads eight bytes from offset in the machine's byte order. It throws if fewer than
    /// eight bytes remain.
    /// </summary>
    public static OMSValue Parse(byte[] dataBytes, short offset)
    {
      return new OMSValue(BitConverter.ToDouble(dataBytes, offset));
    }
    public String ToDBString()
    {
      // The invariant culture keeps the decimal mark in stored text a point.
      return (m_fValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
    public String ToUIString()
    {
      return m_fValue.ToString(HiddenStrings.StringTable.GetString(53898));
    }

    /// <summary>
    /// Anything other than an OMSValue is unboxed as a double, so a boxed int or a null argument
    /// throws. A NaN on either side returns 0.
    /// </summary>
    public int CompareTo(object o)
    {
      OMSValue stValue;

      if (!(o is OMSValue))
      {
        stValue = new OMSValue((double)o);
      }
      else
      {
        stValue = (OMSValue)o;
      }
      if (this.m_fValue < stValue.m_fValue)
      {
        return -1;
      }
      else if (this.m_fValue > stValue.m_fValue)
      {
        return 1;
      }
      return 0;
    }
    /// <summary>
    /// This compares only its two arguments and ignores this instance's value. Both arguments must
    /// be boxed OMSValue; unlike CompareTo, it does not accept doubles.
    /// </summary>
    public int Compare(object x, object y)
    {
      OMSValue X, Y;

      X = (OMSValue)x;
      Y = (OMSValue)y;

      if (X.m_fValue > Y.m_fValue)
      {
        return (1);
      }
      else if (X.m_fValue < Y.m_fValue)
      {
        return (-1);
      }
      return (0);
    }

    /// <summary>
    /// The text comes from ToString, so a set Format changes which characters are found here.
    /// </summary>
    public static OMSValue Round(OMSValue val, int decimals, MidpointRounding midpointRounding)
    {
      string sValue = val.ToString();
      int iDecimalPosition = sValue.IndexOf(HiddenStrings.StringTable.GetString(53920));

      // The length check keeps the digit read below inside the string; for a value with no
      // fraction digit past the rounding position the nudge is skipped.
      if ((iDecimalPosition > 0)
        && (sValue.Length > iDecimalPosition + decimals + 1))
      {
        // The digit sits at decimals + 1 past this mark, so with decimals = 2 and a mark at index
        // 1 it reads index 4, the third fraction digit.
        char cDigit = sValue[sValue.IndexOf(HiddenStrings.StringTable.GetString(53926)) + decimals + 1];
        // int.Parse throws a FormatException if the character read is not a digit.
        if (int.Parse(cDigit.ToString()) > 4)
        {
          // the digit after the rounding position is above 4: nudge the value upwards
          string sAddend = HiddenStrings.StringTable.GetString(53932);
          // The loop runs decimals + 1 times, three times for decimals = 2.
          for (int i = 0; i <= decimals; i++)
            sAddend += HiddenStrings.StringTable.GetString(53940);
          sAddend += HiddenStrings.StringTable.GetString(53946);

          // The parsed double is converted implicitly, then added with the + operator above.
          val += Double.Parse(sAddend);
        }
      }

      // val becomes a Double for Math.Round, and the result converts back implicitly. Math.Round
      // throws if decimals is below 0 or above 15.
      return Math.Round(val, decimals, midpointRounding);
    }

    #endregion
    #region IConvertible Members

    public TypeCode GetTypeCode()
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54036));
    }

    public bool ToBoolean(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54126));
    }

    public byte ToByte(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54216));
    }

    public char ToChar(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54306));
    }

    public DateTime ToDateTime(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54396));
    }

    public decimal ToDecimal(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54486));
    }

    /// <summary>
    /// The provider is ignored because no conversion is needed.
    /// </summary>
    public double ToDouble(IFormatProvider provider)
    {
      return (this.m_fValue);
    }

    public short ToInt16(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54576));
    }

    public int ToInt32(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54666));
    }

    public long ToInt64(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54756));
    }

    public sbyte ToSByte(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54846));
    }

    public float ToSingle(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(54936));
    }

    /// <summary>
    /// This uses the general format and ignores the static Format.
    /// </summary>
    public string ToString(IFormatProvider provider)
    {
      return (m_fValue.ToString(provider));
    }

    /// <summary>
    /// Maps the grid's value format names (ValueProfile then ValueFormat, e.g. "AmountLong") to
    /// number formats: Amount 2, Length 4 and Maximum 6 decimals; Long groups thousands, Medium
    /// does not. Any other format is handed to the number as it is.
    /// </summary>
    internal static string NumberFormat(string format)
    {
      switch (format)
      {
        case "AmountLong": return "N2";
        case "AmountMedium": return "F2";
        case "LengthLong": return "N4";
        case "LengthMedium": return "F4";
        case "MaximumLong": return "N6";
        case "MaximumMedium": return "F6";
        default: return format;
      }
    }

    /// <summary>
    /// As an IFormattable, this also serves interpolated strings. With an invariant provider,
    /// 1234.5 with "AmountLong" gives "1,234.50", and with "LengthMedium" it gives "1234.5000".
    /// </summary>
    public string ToString(string format, IFormatProvider formatProvider)
    {
      return m_fValue.ToString(NumberFormat(format), formatProvider);
    }

    public object ToType(Type conversionType, IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(55026));
    }

    public ushort ToUInt16(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(55116));
    }

    public uint ToUInt32(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(55206));
    }

    public ulong ToUInt64(IFormatProvider provider)
    {
      throw new Exception(HiddenStrings.StringTable.GetString(55296));
    }

    #endregion
    #region Member Variables
    // for serializer implementation, only real member variables go here
    private Double m_fValue;

    /// <summary>
    /// The field is static, so it is shared by every instance and thread. An empty string selects
    /// ToString's default branch.
    /// </summary>
    public static string Format = String.Empty;
    #endregion
  }
}
