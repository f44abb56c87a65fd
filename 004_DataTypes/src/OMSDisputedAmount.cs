using System;

namespace DataTypes
{
    /// <summary>
    /// Defines the struct for Disputed amount field. The struct also defines an implicit cast operator
    /// to the type of the field within the struct. This operator helps to manipulate the value with in the 
    /// struct
    /// </summary>
    [Serializable]
    public partial struct OMSDisputedAmount : IComparable, IDBInterface, System.Collections.IComparer, System.IConvertible, System.IFormattable
    {
        /// <summary>
        /// Holds the amount as a double, so every arithmetic, comparison and formatting member
        /// below works with binary floating-point rules, including NaN and infinity.
        /// </summary>
        private double m_dblValue;

        /// <summary>
        /// Shared by every instance: when it is non-empty, ToString() formats with it instead of
        /// the comma-separated UI format, so setting it changes display output across the whole
        /// process.
        /// </summary>
        public static string Format = String.Empty;

        /// <summary>
        /// Instantiate OMSDisputedAmount with a double-precision floating-point number.
        /// </summary>
        /// <param name="nValue"></param>
        public OMSDisputedAmount(double nValue)
        {
            // No range or sign check is made, so negative, NaN and infinite values are kept as
            // given.
            m_dblValue  = nValue;
        }

        /// <summary>
        /// Cast any double value to OMSDisputedAmount and then perform operations on them.
        /// </summary>
        /// <param name="nValue">Any double value</param>
        /// <returns>OMSDisputedAmount object which holds the specified double value</returns>
        public static implicit operator OMSDisputedAmount(double nValue)
        {
            // Because this conversion is implicit, any double, or any integer type that widens to
            // double, can be passed wherever an OMSDisputedAmount is expected.
            return new OMSDisputedAmount(nValue);
        }
        
        /// <summary>
        /// Cast from OMSDisputedAmount to double. This implicit operator helps in using the 
        /// OMSDisputedAmount objects seamlessly as double objects.
        /// </summary>
        /// <param name="stOMSDisputedAmount">OMSDisputedAmount object</param>
        /// <returns>The double value containder in the OMSDisputedAmount object</returns>
        public static implicit operator double(OMSDisputedAmount stOMSDisputedAmount)
        {
            // With conversions in both directions implicit, mixed expressions such as amount + 1.5
            // compile and use the operators declared here after the double is converted.
            return stOMSDisputedAmount.m_dblValue;
        }

        /// <summary>
        /// Overriding the default method. Compares the given object with the current OMSDisputedAmount object and returns true if equal
        /// false otherwise
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // A boxed double is not treated as equal even when the numbers match, because only a
            // boxed OMSDisputedAmount passes this type test.
            if (obj == null || !(obj is OMSDisputedAmount))
            {
                return false;
            }
            // Uses the double == rule, so an amount holding NaN is not equal even to itself here,
            // while GetHashCode still gives it a stable hash.
            return this.m_dblValue == ((OMSDisputedAmount)obj).m_dblValue;
        }

        /// <summary>
        /// Overriding the default method. Returns the Hash code of OMSDisputedAmount.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Equal values give equal hashes, except that 0.0 and -0.0 compare equal but their
            // double hashes may differ.
            return this.m_dblValue.GetHashCode();
        }

        /// <summary>
        /// Overloading == operator for comparing two OMSDisputedAmounts for equality
        /// </summary>
        /// <param name="OMSDisputedAmount1"></param>
        /// <param name="OMSDisputedAmount2"></param>
        /// <returns></returns>
        public static bool operator ==(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            // NaN on either side makes this false and makes != true, exactly as with plain
            // doubles.
            return stOMSDisputedAmount1.m_dblValue == stOMSDisputedAmount2.m_dblValue; 
        }
    
        /// <summary>
        ///  Overloading != operator for comparing two OMSDisputedAmounts for non equality
        /// </summary>
        /// <param name="OMSDisputedAmount1"></param>
        /// <param name="OMSDisputedAmount2"></param>
        /// <returns></returns>
        public static bool operator !=(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            return stOMSDisputedAmount1.m_dblValue != stOMSDisputedAmount2.m_dblValue;
        }

        /// <summary>
        /// Overloading < operator for comparing two OMSDisputedAmounts
        /// </summary>
        /// <param name="stOMSDisputedAmount1"></param>
        /// <param name="stOMSDisputedAmount2"></param>
        /// <returns></returns>
        public static bool operator <(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            // Every ordering operator returns false when either side is NaN, so such amounts sit
            // outside any ordering these operators give.
            return stOMSDisputedAmount1.m_dblValue < stOMSDisputedAmount2.m_dblValue;
        }

        /// <summary>
        /// Overloading <= operator for comparing two OMSDisputedAmounts
        /// </summary>
        /// <param name="stOMSDisputedAmount1"></param>
        /// <param name="stOMSDisputedAmount2"></param>
        /// <returns></returns>
        public static bool operator <=(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            return stOMSDisputedAmount1.m_dblValue <= stOMSDisputedAmount2.m_dblValue;
        }

        /// <summary>
        /// Overloading > operator for comparing two OMSDisputedAmounts
        /// </summary>
        /// <param name="stOMSDisputedAmount1"></param>
        /// <param name="stOMSDisputedAmount2"></param>
        /// <returns></returns>
        public static bool operator >(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            return stOMSDisputedAmount1.m_dblValue > stOMSDisputedAmount2.m_dblValue;
        }

        /// <summary>
        /// Overloading >= operator for comparing two OMSDisputedAmounts
        /// </summary>
        /// <param name="stOMSDisputedAmount1"></param>
        /// <param name="stOMSDisputedAmount2"></param>
        /// <returns></returns>
        public static bool operator >=(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            return stOMSDisputedAmount1.m_dblValue >= stOMSDisputedAmount2.m_dblValue;
        }

        /// <summary>
        /// Overloading + operator for adding two OMSDisputedAmounts
        /// </summary>
        /// <param name="stOMSDisputedAmount1"></param>
        /// <param name="stOMSDisputedAmount2"></param>
        /// <returns></returns>
        public static OMSDisputedAmount operator +(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            // Sums are not rounded, so binary error can build up; for example 0.1 + 0.2 gives
            // 0.30000000000000004.
            double dblSum = stOMSDisputedAmount1.m_dblValue + stOMSDisputedAmount2.m_dblValue;
            return new OMSDisputedAmount(dblSum);
        }

        /// <summary>
        /// Overloading - operator for subtracting two OMSDisputedAmounts
        /// </summary>
        /// <param name="stOMSDisputedAmount1"></param>
        /// <param name="stOMSDisputedAmount2"></param>
        /// <returns></returns>
        public static OMSDisputedAmount operator -(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            double dblDifference = stOMSDisputedAmount1.m_dblValue - stOMSDisputedAmount2.m_dblValue;
            return new OMSDisputedAmount(dblDifference);
        }

        /// <summary>
        /// Overloading * operator for multiplying two OMSDisputedAmounts
        /// </summary>
        /// <param name="stOMSDisputedAmount1"></param>
        /// <param name="stOMSDisputedAmount2"></param>
        /// <returns></returns>
        public static OMSDisputedAmount operator *(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            // Multiplying two amounts gives another amount, so any unit meaning of the product is
            // up to the caller.
            double dblMultiply = stOMSDisputedAmount1.m_dblValue * stOMSDisputedAmount2.m_dblValue;
            return new OMSDisputedAmount(dblMultiply);
        }

        /// <summary>
        /// Overloading / operator for dividing two OMSDisputedAmounts
        /// </summary>
        /// <param name="stOMSDisputedAmount1"></param>
        /// <param name="stOMSDisputedAmount2"></param>
        /// <returns></returns>
        public static OMSDisputedAmount operator /(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            // Dividing by a zero amount does not throw: 5 / 0 gives positive infinity and 0 / 0
            // gives NaN.
            double dblDivision = stOMSDisputedAmount1.m_dblValue / stOMSDisputedAmount2.m_dblValue;
            return new OMSDisputedAmount(dblDivision);
        }

        /// <summary>
        /// Overloading % operator for modulo divisions of two OMSDisputedAmounts
        /// </summary>
        /// <param name="stOMSDisputedAmount1"></param>
        /// <param name="stOMSDisputedAmount2"></param>
        /// <returns></returns>
        public static OMSDisputedAmount operator %(OMSDisputedAmount stOMSDisputedAmount1, OMSDisputedAmount stOMSDisputedAmount2)
        {
            // Follows the sign of the left operand, so -7 % 3 gives -1; a zero right operand gives
            // NaN.
            double dblRemainder = stOMSDisputedAmount1.m_dblValue % stOMSDisputedAmount2.m_dblValue;
            return new OMSDisputedAmount(dblRemainder);
        }

        /// <summary>
        /// Overloading ++ operator for incrementing the amount by 1. Similar to the
        /// increment operator working on primitive types.
        /// </summary>
        /// <param name="stOMSDisputedAmount"></param>
        /// <returns></returns>
        public static OMSDisputedAmount operator ++(OMSDisputedAmount stOMSDisputedAmount)
        {
            // The parameter is a copy, so changing its field does not touch the caller's variable;
            // the C# ++ operator stores the returned value back into the operand.
            double dblNum = stOMSDisputedAmount.m_dblValue += 1;
            return new OMSDisputedAmount(dblNum);
        }

        /// <summary>
        /// Overloading -- operator for decrementing the amount by 1. Similar to the
        /// decrement operator working on primitive types.
        /// </summary>
        /// <param name="stOMSDisputedAmount"></param>
        /// <returns></returns>
        public static OMSDisputedAmount operator --(OMSDisputedAmount stOMSDisputedAmount)
        {
            // Decrement follows the same copy-and-return rule as the ++ operator above.
            double dblNum = stOMSDisputedAmount.m_dblValue -= 1;
            return new OMSDisputedAmount(dblNum);
        }

        /// <summary>
        /// Converts the value to a string in the default format
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null Format is not equal to String.Empty, so it would be passed on to
            // ToString(string, IFormatProvider).
            if (Format != String.Empty)
                return (ToString(Format, null));
            else
                return ToUIString();
        }

        /// <summary>
        /// Parse the given string and convert it to a double and then use it to initialize the OMSDisputedAmount
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public static OMSDisputedAmount Parse(string sValue)
        {
            // Uses the current culture, so text such as "1,234.5" may parse differently on a
            // machine with another culture; null input throws ArgumentNullException and malformed
            // input throws FormatException.
            return (new OMSDisputedAmount(double.Parse(sValue)));
        }

        #region IDBInterface members
        /// <summary>
        /// Convert the amount field to a string that can be used as part of data base calls 
        /// </summary>
        /// <returns></returns>
        public string ToDBString()
        {
            // Formats with the invariant culture, so the text is the same on every machine.
            return m_dblValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert the amount field to a string that can be used as part of UI
        /// </summary>
        /// <returns></returns>
        public string ToUIString()
        {
            // COMMA_SEPARATED_NUMERIC_FORMAT lives in DATATYPECONSTANTS, so the UI text depends
            // on that constant's value.
            return m_dblValue.ToString(DATATYPECONSTANTS.COMMA_SEPARATED_NUMERIC_FORMAT);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return m_dblValue.ToString(OMSValue.NumberFormat(format), formatProvider);
        }
        #endregion

        #region IComparable members
        /// <summary>
        /// Implements IComparable interface.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public int CompareTo(Object o)
        {
            // A null argument counts as smaller than any amount, which follows the IComparable
            // convention.
            OMSDisputedAmount stOMSDisputedAmountToCompare;

            if (o == null)
            {
                return (1);
            }

            if (!(o is OMSDisputedAmount))
            {
                // Any object that is not an OMSDisputedAmount must be a boxed double, because
                // unboxing a boxed int or a string here throws InvalidCastException.
                stOMSDisputedAmountToCompare = (OMSDisputedAmount)((double)o);
            }
            else
            {
                stOMSDisputedAmountToCompare = (OMSDisputedAmount)o;
            }


            // When either value is NaN both tests fail and the method returns 0, so NaN counts as
            // equal to every amount when sorting.
            if (m_dblValue > stOMSDisputedAmountToCompare.m_dblValue)
            {
                return (1);
            }
            if (m_dblValue < stOMSDisputedAmountToCompare.m_dblValue)
            {
                return (-1);
            }
            else
            {
                return (0);
            }
        }

        /// <summary>
        /// Implements IComparer interface.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(Object x, Object y)
        {
            OMSDisputedAmount stOMSDisputedAmount1, stOMSDisputedAmount2;

            // Both arguments must be boxed OMSDisputedAmount values: a null argument throws
            // NullReferenceException and any other type throws InvalidCastException, unlike
            // CompareTo.
            stOMSDisputedAmount1 = (OMSDisputedAmount)x;
            stOMSDisputedAmount2 = (OMSDisputedAmount)y;

            // The instance value is not used; this works as a stateless comparer, so any instance,
            // including default(OMSDisputedAmount), can be given to sorting code.
            if (stOMSDisputedAmount1.m_dblValue > stOMSDisputedAmount2.m_dblValue)
            {
                return (1);
            }
            if (stOMSDisputedAmount1.m_dblValue < stOMSDisputedAmount2.m_dblValue)
            {
                return (-1);
            }
            else
            {
                return (0);
            }
        }

        #endregion

        #region IConvertible members


        /// <summary>
        /// Returns the <see cref="T:System.TypeCode"/> for this instance.
        /// </summary>
        /// <returns>
        /// The enumerated constant that is the <see cref="T:System.TypeCode"/> of the class or value type that implements this interface.
        /// </returns>
        public TypeCode GetTypeCode()
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent Boolean value using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// A Boolean value equivalent to the value of this instance.
        /// </returns>
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent 8-bit unsigned integer using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// An 8-bit unsigned integer equivalent to the value of this instance.
        /// </returns>
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent Unicode character using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// A Unicode character equivalent to the value of this instance.
        /// </returns>
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent <see cref="T:System.DateTime"/> object using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// A <see cref="T:System.DateTime"/> instance equivalent to the value of this instance.
        /// </returns>
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent <see cref="T:System.Decimal"/> number using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// A <see cref="T:System.Decimal"/> number equivalent to the value of this instance.
        /// </returns>
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent double-precision floating-point number using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// A double-precision floating-point number equivalent to the value of this instance.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        public Double ToDouble(IFormatProvider provider)
        {
            // The provider is ignored, since the stored value is already a double.
            return m_dblValue;
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent 16-bit signed integer using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// An 16-bit signed integer equivalent to the value of this instance.
        /// </returns>
        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent 32-bit signed integer using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// An 32-bit signed integer equivalent to the value of this instance.
        /// </returns>
        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent 64-bit signed integer using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// An 64-bit signed integer equivalent to the value of this instance.
        /// </returns>
        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent 8-bit signed integer using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// An 8-bit signed integer equivalent to the value of this instance.
        /// </returns>
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent single-precision floating-point number using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// A single-precision floating-point number equivalent to the value of this instance.
        /// </returns>
        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the numeric value of the current <see cref="T:System.Double"/> object to its equivalent string representation using the specified culture-specific format information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// The string representation of the value of this instance as specified by <paramref name="provider"/>.
        /// </returns>
        public String ToString(IFormatProvider provider)
        {
            // Unlike ToString(), this ignores both the static Format field and the UI format.
            return m_dblValue.ToString(provider);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to an <see cref="T:System.Object"/> of the specified <see cref="T:System.Type"/> that has an equivalent value, using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="conversionType">The <see cref="T:System.Type"/> to which the value of this instance is converted.</param>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> instance of type <paramref name="conversionType"/> whose value is equivalent to the value of this instance.
        /// </returns>
        public Object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent 16-bit unsigned integer using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// An 16-bit unsigned integer equivalent to the value of this instance.
        /// </returns>
        public UInt16 ToUInt16(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent 32-bit unsigned integer using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// An 32-bit unsigned integer equivalent to the value of this instance.
        /// </returns>
        public UInt32 ToUInt32(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        /// <summary>
        /// Converts the value of the current <see cref="T:System.Double"/> object to its equivalent 64-bit unsigned integer using the specified culture-specific formatting information.
        /// </summary>
        /// <param name="provider">An <see cref="T:System.IFormatProvider"/> interface implementation that supplies culture-specific formatting information.</param>
        /// <returns>
        /// An 64-bit unsigned integer equivalent to the value of this instance.
        /// </returns>
        public UInt64 ToUInt64(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.UNIMPLEMENTED_IMEMBER);
        }

        #endregion

    }
}
