/*
 * Wraps a double quantity and keeps a text form beside it. Equality, hashing, comparison and
 * arithmetic all use the double, while ToDBString and ToDecimal read the text. The constructor and
 * the implicit conversion from double fill both fields from the number. Both Parse methods keep
 * the caller's input text instead of the number's own rendering. Every arithmetic operator builds
 * a new instance from the double result, so its text is regenerated, and ToString picks between
 * the shared static Format and a fixed display pattern.
 */
using System;
using System.Runtime.CompilerServices;
using Common;

namespace DataTypes
{
    [Serializable]
    public partial struct OMSQuantity : IComparable, IDBInterface, IParsable<OMSQuantity>, IConvertible
    {
        #region Members
        /// <summary>
        /// Numeric value; comparisons, equality, hashing and arithmetic read only this field, so
        /// two quantities with the same double but different text are equal.
        /// </summary>
        private double dValue;
        /// <summary>
        /// Text form of the value: the double's ToString when built from a number, the raw input
        /// when built by a Parse method; a default instance has none until ToDBString fills it in.
        /// </summary>
        private OMSValueString sValue;
        #endregion

        #region Format
        /// <summary>
        /// Shared by all instances; once it is non-empty, every ToString call formats through it
        /// instead of the display pattern, so setting it changes output across the whole process.
        /// </summary>
        public static string Format = string.Empty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSQuantity(double nValue)
        {
            this.dValue = nValue;
            // Uses the current culture's default rendering of the number, so the stored text can
            // differ between cultures for the same value.
            this.sValue = (OMSValueString)nValue.ToString();
        }
        #endregion
        #region Implicit Conversion Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSQuantity(double nValue)
        {
            // Lets a plain double be used wherever a quantity is expected; both fields are set
            // through the constructor.
            return (new OMSQuantity(nValue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator double(OMSQuantity stOMSQuantity)
        {
            // Only the double comes back; the stored text is dropped.
            return (stOMSQuantity.dValue);
        }
        #endregion
        #region Comparison Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Any other boxed type, including a boxed double with the same number, compares
            // unequal.
            if (obj == null || !(obj is OMSQuantity))
                return false;
            return (this.dValue == ((OMSQuantity)obj).dValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hash comes from the double alone, so it agrees with Equals.
            return this.dValue.GetHashCode();
        }
        #endregion
        #region Equality Operators
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            return (stOMSQuantity1.dValue == stOMSQuantity2.dValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != (OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            return (stOMSQuantity1.dValue != stOMSQuantity2.dValue);
        }
        #endregion
        #region Relational Operators
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            return (stOMSQuantity1.dValue < stOMSQuantity2.dValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <= (OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            return (stOMSQuantity1.dValue <= stOMSQuantity2.dValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            return (stOMSQuantity1.dValue > stOMSQuantity2.dValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >= (OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            return (stOMSQuantity1.dValue >= stOMSQuantity2.dValue);
        }
        #endregion
        #region Arithmetic Operators
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSQuantity operator + (OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            // The operands' texts are not combined; the sum's text is rebuilt from the double
            // result.
            return (new OMSQuantity(stOMSQuantity1.dValue + stOMSQuantity2.dValue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSQuantity operator - (OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            return (new OMSQuantity(stOMSQuantity1.dValue - stOMSQuantity2.dValue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSQuantity operator * (OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            return (new OMSQuantity(stOMSQuantity1.dValue * stOMSQuantity2.dValue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSQuantity operator / (OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            // Follows double rules, so dividing by a zero quantity gives infinity or NaN instead
            // of throwing.
            return (new OMSQuantity(stOMSQuantity1.dValue / stOMSQuantity2.dValue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSQuantity operator % (OMSQuantity stOMSQuantity1, OMSQuantity stOMSQuantity2)
        {
            // The remainder takes the sign of the left operand, e.g. -7 % 3 gives -1.
            double dValue = stOMSQuantity1.dValue % stOMSQuantity2.dValue;
            return (new OMSQuantity(dValue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSQuantity operator ++ (OMSQuantity stOMSQuantity)
        {
            // Changes only the by-value parameter copy; the caller sees the change because the
            // compiler assigns the returned instance, e.g. 4 becomes 5 with text rebuilt.
            double dValue = ++stOMSQuantity.dValue;
            return (new OMSQuantity(dValue));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSQuantity operator -- (OMSQuantity stOMSQuantity)
        {
            double dValue = --stOMSQuantity.dValue;
            return (new OMSQuantity(dValue));
        }
        #endregion
        #region Miscellaneous Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // A non-empty shared Format wins over the display pattern.
            if (OMSQuantity.Format != string.Empty)
                return ToString(OMSQuantity.Format, (IFormatProvider)null);
            return (this.ToUIString());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSQuantity Parse(string sValue)
        {
            // Double.Parse throws on null or non-numeric input; the implicit conversion then
            // builds the instance.
            OMSQuantity stOMSQuantity = Double.Parse(sValue);
            // Replaces the generated text with the exact input, so "007.50" keeps its leading and
            // trailing zeros for ToDBString.
            stOMSQuantity.sValue = (OMSValueString)sValue;
            return (stOMSQuantity);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            // Fills in the text for a default instance; because this is a struct method, the
            // assignment changes this instance.
            if (this.sValue == (OMSValueString)(string)null)
                this.sValue = (OMSValueString)this.dValue.ToString();

            // Looks for the first dot only.
            int iEIndex = sValue.StringConversion.IndexOf(".");

            if (iEIndex > -1)
            {
                // Drops the dot and everything after it, truncating without rounding: "12.75"
                // gives "12" and "-3.9" gives "-3"; text with no dot, such as "1E-05" or "12,75",
                // is returned whole.
                return (sValue.StringConversion.Remove(iEIndex, sValue.StringConversion.Length - iEIndex));
            }

            return sValue.StringConversion;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToUIString()
        {
            // Groups thousands and keeps at most five decimals, rounding the rest: 1234.567891
            // gives "1,234.56789", and 5 gives "5" with no decimal point.
            return (this.dValue.ToString("#,##0.#####"));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(Object o)
        {
            OMSQuantity stOMSQty;

            if (o is OMSQuantity)
            {
                stOMSQty = (OMSQuantity)o;

                if (this.dValue > stOMSQty.dValue)
                    return 1;

                if (this.dValue < stOMSQty.dValue)
                    return -1;

                return 0;
            }
            else
            {
                // Any non-quantity argument is unboxed as a double, so only a boxed double
                // succeeds; a boxed int or other type throws on this cast.
                stOMSQty = (double)o;

                if (this.dValue > stOMSQty.dValue)
                    return 1;

                if (this.dValue < stOMSQty.dValue)
                    return -1;

                return 0;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(object x, object y)
        {
            // Both arguments must be boxed quantities, otherwise the unboxing cast throws.
            OMSQuantity stOMSQuantity1 = (OMSQuantity)x, stOMSQuantity2 = (OMSQuantity)y;

            if (stOMSQuantity1.dValue > stOMSQuantity2.dValue)
                return 1;

            if (stOMSQuantity1.dValue < stOMSQuantity2.dValue)
                return -1;

            return 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            throw new System.Exception("GetTypeCode is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new System.Exception("ToBoolean is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw new System.Exception("ToByte is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw new System.Exception("ToChar is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new System.Exception("ToDateTime is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            // Converts from the stored text, not the double, so a value parsed from "0.1" gives
            // exactly 0.1m.
            return Convert.ToDecimal((string)this.sValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            // The provider is not used; the stored double is returned as is.
            return (this.dValue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
            throw new System.Exception("ToInt16 is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
            throw new System.Exception("ToInt32 is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
            throw new System.Exception("ToInt64 is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new System.Exception("ToSByte is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
            throw new System.Exception("ToSingle is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            // The provider governs the decimal and group symbols of the default rendering.
            return (this.dValue.ToString(provider));
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            // The caller's format passes through OMSValue.NumberFormat before it reaches
            // double.ToString.
            return dValue.ToString(OMSValue.NumberFormat(format), formatProvider);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new System.Exception("ToType is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new System.Exception("ToUInt16 is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new System.Exception("ToUInt32 is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new System.Exception("ToUInt64 is not implemented");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSQuantity Parse(string parseString, string formatString)
        {
            // Null or blank input is read as zero instead of throwing.
            if (parseString == null)
                parseString = "0";

            if (parseString.Trim() == string.Empty)
                parseString = "0";

            double dValue;
            OMSQuantity stOMSQuantity;

            // Rewrites one character sequence before parsing, and the rewritten text is what gets
            // stored.
            parseString = parseString.Replace("<unreadable-old>", "<unreadable-new>");

            // Text that still fails to parse yields the value 0, yet it is still stored as the
            // text form below.
            if (!double.TryParse(parseString, out dValue))        //	No parsing done
                dValue = 0;

            // Works like a static factory: the current instance is not read or changed, and a new
            // quantity is returned.
            stOMSQuantity = new OMSQuantity(dValue);
            stOMSQuantity.sValue = (OMSValueString)parseString;

            return (stOMSQuantity);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Passes disposal to the stored text member; the double is untouched.
            this.sValue.Dispose();
        }
        #endregion
    }
}
