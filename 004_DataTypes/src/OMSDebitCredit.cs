/*
 * Holds a debit or credit amount as a double and lets it stand in for a double: it has implicit
 * conversions both ways, comparison and arithmetic operators, ordering through IComparable and
 * IComparer, and formatting. Each operator reads the stored doubles of its operands and wraps the
 * result in a new instance, so the operands are left unchanged. Text comes in two forms.
 * ToDBString writes culture-invariant text, while ToString picks between the shared static Format
 * pattern and the current culture's grouped-number form. Parse reads text back using the current
 * culture.
 */
using System;
using System.Collections;
using System.Globalization;

namespace DataTypes
{
    /// <summary>
    /// OMSDebitCredit - Debit or credit value for a financial account.
    /// </summary>
    [Serializable]
    public partial struct OMSDebitCredit : IComparable, IDBInterface, IComparer, IConvertible, IFormattable
    {
        #region Fields
        /// <summary>
        /// The only instance state. Arithmetic follows IEEE double rules, so a result such as 0.1 +
        /// 0.2 is not exactly 0.3.
        /// </summary>
        private double m_nValue;
        /// <summary>
        /// Shared by every instance and thread. Setting it to a non-empty pattern changes what
        /// ToString returns everywhere, and leaving it empty selects ToUIString.
        /// </summary>
        public static string Format = "";
        #endregion

        #region Properties

        #endregion

        #region Constructors

        public OMSDebitCredit(double nValue)
        {
            m_nValue = nValue;
        }

        #endregion

        #region Static Methods
        /// <summary>
        /// Lets a double such as 12.5 be assigned directly, and the reverse operator lets an amount
        /// be passed where a double is expected, with no loss either way.
        /// </summary>
        public static implicit operator OMSDebitCredit(double nValue)
        {
            return new OMSDebitCredit(nValue);
        }
        public static implicit operator double(OMSDebitCredit stOMSDebitCredit)
        {
            return stOMSDebitCredit.m_nValue;
        }

        #endregion

        #region Methods

        //----------------------------------------------------------------------------
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is OMSDebitCredit)) return false;
            double nDebitCredit = ((OMSDebitCredit)obj).m_nValue;
            // Compares with ==, so a NaN amount is never equal to itself here, and 0.0 equals
            // -0.0.
            return (m_nValue == nDebitCredit);
        }

        //----------------------------------------------------------------------------
        public override int GetHashCode()
        {
            return this.m_nValue.GetHashCode();
        }

        //----------------------------------------------------------------------------
        public static bool operator ==(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            return stOMSDebitCredit1.m_nValue == stOMSDebitCredit2.m_nValue;
        }

        //----------------------------------------------------------------------------
        public static bool operator !=(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            return stOMSDebitCredit1.m_nValue != stOMSDebitCredit2.m_nValue;
        }

        //--------------------------------------------------------------------
        public static bool operator <(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            // This and the other three ordering operators return false whenever either side is
            // NaN, so NaN is neither below nor above any amount.
            return stOMSDebitCredit1.m_nValue < stOMSDebitCredit2.m_nValue;
        }

        //--------------------------------------------------------------------
        public static bool operator <=(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            return stOMSDebitCredit1.m_nValue <= stOMSDebitCredit2.m_nValue;
        }

        //--------------------------------------------------------------------
        public static bool operator >(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            return stOMSDebitCredit1.m_nValue > stOMSDebitCredit2.m_nValue;
        }

        //--------------------------------------------------------------------
        public static bool operator >=(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            return stOMSDebitCredit1.m_nValue >= stOMSDebitCredit2.m_nValue;
        }

        //--------------------------------------------------------------------
        public static OMSDebitCredit operator +(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            double nResult = stOMSDebitCredit1.m_nValue + stOMSDebitCredit2.m_nValue;
            return new OMSDebitCredit(nResult);
        }

        //--------------------------------------------------------------------
        public static OMSDebitCredit operator -(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            double nResult = stOMSDebitCredit1.m_nValue - stOMSDebitCredit2.m_nValue;
            return new OMSDebitCredit(nResult);
        }

        //--------------------------------------------------------------------
        public static OMSDebitCredit operator *(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            double nResult = stOMSDebitCredit1.m_nValue * stOMSDebitCredit2.m_nValue;
            return new OMSDebitCredit(nResult);
        }

        //--------------------------------------------------------------------
        public static OMSDebitCredit operator /(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            // Division by a zero amount does not throw: 10 / 0 gives positive infinity and 0 / 0
            // gives NaN.
            double nResult = stOMSDebitCredit1.m_nValue / stOMSDebitCredit2.m_nValue;
            return new OMSDebitCredit(nResult);
        }

        //--------------------------------------------------------------------
        public static OMSDebitCredit operator %(OMSDebitCredit stOMSDebitCredit1, OMSDebitCredit stOMSDebitCredit2)
        {
            // Floating-point remainder whose sign follows the left operand: 7.5 % 2 gives 1.5 and
            // -7.5 % 2 gives -1.5.
            double nResult = stOMSDebitCredit1.m_nValue % stOMSDebitCredit2.m_nValue;
            return new OMSDebitCredit(nResult);
        }

        //--------------------------------------------------------------------
        public static OMSDebitCredit operator ++(OMSDebitCredit stOMSDebitCredit)
        {
            // Increments the parameter, which is a copy, and returns a new instance. The compiler
            // then stores that result in the caller's variable, so x holding 2.5 holds 3.5 after
            // x++.
            double nResult = ++(stOMSDebitCredit.m_nValue);
            return new OMSDebitCredit(nResult);
        }

        //--------------------------------------------------------------------
        public static OMSDebitCredit operator --(OMSDebitCredit stOMSDebitCredit)
        {
            // Mirrors the ++ operator: x holding 2.5 holds 1.5 after x--.
            double nResult = --(stOMSDebitCredit.m_nValue);
            return new OMSDebitCredit(nResult);
        }

        //----------------------------------------------------------------------------
        public override string ToString()
        {
            // A non-empty Format is passed to ToString(string, IFormatProvider) with a null
            // provider, so the current culture applies. An empty Format falls back to ToUIString.
            return Format != string.Empty ? ToString(OMSDebitCredit.Format, null) : ToUIString();
        }

        //--------------------------------------------------------------------
        public static OMSDebitCredit Parse(string sValue)
        {
            // Reads text in the current culture and throws on null or malformed input. Text from
            // ToDBString uses a period decimal separator, so it should be parsed under a culture
            // that reads the period the same way.
            return new OMSDebitCredit(Double.Parse(sValue));
        }

        //--------------------------------------------------------------------
        public string ToDBString()
        {
            // Uses the invariant culture, so the decimal separator is always a period; round-trip
            // precision is not guaranteed by this default format.
            return m_nValue.ToString(CultureInfo.InvariantCulture);
        }

        //--------------------------------------------------------------------
        public string ToUIString()
        {
            // The "N" pattern gives a grouped number with the culture's default decimal places;
            // for example, 1234.5 shows as 1,234.50 under en-US.
            return m_nValue.ToString("N");
        }

        //--------------------------------------------------------------------
        public int CompareTo(object o)
        {
            OMSDebitCredit stComp;
            // Accepts either a boxed OMSDebitCredit or a boxed double. Any other object, such as a
            // boxed int, makes the unboxing cast throw InvalidCastException, and null throws
            // NullReferenceException.
            if (o is OMSDebitCredit)
            {
                stComp = (OMSDebitCredit)o;
            }
            else
            {
                stComp = new OMSDebitCredit((double)o);
            }
            // Returns 1, -1 or 0; comparing 5 against 3 gives 1. If either value is NaN, both
            // tests fail and the result is 0, so NaN compares as equal to every amount.
            if (m_nValue > stComp.m_nValue)
            {
                return 1;
            }
            if (m_nValue < stComp.m_nValue)
            {
                return -1;
            }
            return 0;
        }

        //--------------------------------------------------------------------
        public int Compare(object x, object y)
        {
            // Ignores this instance and requires both arguments to be boxed OMSDebitCredit values.
            // Unlike CompareTo, it does not accept a boxed double, which throws
            // InvalidCastException here. The result rules, including NaN giving 0, are the same as
            // in CompareTo.
            OMSDebitCredit stDebitCreditX = (OMSDebitCredit)x;
            OMSDebitCredit stDebitCreditY = (OMSDebitCredit)y;
            if (stDebitCreditX.m_nValue > stDebitCreditY.m_nValue)
            {
                return 1;
            }
            if (stDebitCreditX.m_nValue < stDebitCreditY.m_nValue)
            {
                return -1;
            }
            return 0;
        }

        //--------------------------------------------------------------------
        public TypeCode GetTypeCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public double ToDouble(IFormatProvider provider)
        {
            // Returns the stored double unchanged; the provider plays no part.
            return m_nValue;
        }

        //--------------------------------------------------------------------
        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public string ToString(IFormatProvider provider)
        {
            // Uses the general double format under the given provider; the static Format pattern
            // is not applied here.
            return m_nValue.ToString(provider);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            // The format string goes through OMSValue.NumberFormat before use, and a null provider
            // means the current culture.
            return m_nValue.ToString(OMSValue.NumberFormat(format), formatProvider);
        }

        //--------------------------------------------------------------------
        public Object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //--------------------------------------------------------------------

        #endregion
    }
}
