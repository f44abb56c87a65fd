/*
 * Wraps a single double as a unit conversion factor and gives it the full set of comparison and
 * arithmetic operators. Each operator works on the raw double and wraps the result in a new value.
 * Implicit conversions in both directions let factors mix freely with plain doubles. Two text
 * forms exist: ToString rounds to three decimals in the current culture for display, while
 * ToDBString writes the number in the invariant culture for storage. Parse reads text back with
 * double.Parse under the current culture.
 */
using System;
using System.Runtime.InteropServices;
using Common;

namespace DataTypes
{
    /// <summary>
    /// Structure to hold the instrument conversion factor.
    /// Defines InstrumentConversionfactor as a value type.
    /// Based on table OMS_TABLE_NAME_INSTRUMENT
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct OMSUnitConversionFactor : IDBInterface
    {
        /// <summary>
        /// The only state; every operator, the hash code and both text forms read it, and a default
        /// instance holds 0.
        /// </summary>
        private double _UnitConversionFactor;

        #region Constructor
        //-----------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// Initialize InstrumentConversionfactor
        /// </summary>
        /// <param name="nUnitConversionFactor">double , gets converted to the InstrumentConversionfactor
        /// </param>
        //-----------------------------------------------------------------
        public OMSUnitConversionFactor(double nUnitConversionFactor)
        {
            // There is no range check, so zero, negative, infinite and NaN factors are all
            // accepted.
            _UnitConversionFactor = nUnitConversionFactor;
        }
        #endregion

        #region Type conversion operators
        //-----------------------------------------------------------------
        /// <summary>
        /// user-defined type conversion.
        /// Converts double to InstrumentConversionfactor.
        /// </summary>
        /// <param name="nUnitConversionFactor">double</param>
        //-----------------------------------------------------------------
        public static implicit operator OMSUnitConversionFactor(double nUnitConversionFactor)
        {
            // Lets a double stand wherever a factor is expected, e.g. OMSUnitConversionFactor f =
            // 2.5;.
            return new OMSUnitConversionFactor(nUnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// user-defined type conversion.
        /// Converts OMSUnitConversionFactor to double.
        /// </summary>
        /// <param name="stOMSUnitConversionFactor">OMSUnitConversionFactor structure</param>
        //-----------------------------------------------------------------
        public static implicit operator double(OMSUnitConversionFactor stOMSUnitConversionFactor)
        {
            // Returns the raw value, so arithmetic that mixes a factor with a plain double can be
            // carried out in double.
            return stOMSUnitConversionFactor._UnitConversionFactor;
        }
        #endregion

        #region Logical Operators
        //-----------------------------------------------------------------
        /// <summary>
        /// Overload EQUAL operator.
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>True is equal, false otherwise</returns>
        //-----------------------------------------------------------------
        public override bool Equals(object obj)
        {
            // A boxed double with the same value is not equal, because the type test comes first.
            if (null == obj || !(obj is OMSUnitConversionFactor))
            {
                return false;
            }

            // Exact double comparison, so factors reached by different arithmetic, such as 0.1 +
            // 0.2 and 0.3, are unequal.
            return (_UnitConversionFactor ==
                    ((OMSUnitConversionFactor)obj)._UnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload GetHashCode for equality operation.
        /// </summary>
        /// <returns>hashcode</returns>
        //-----------------------------------------------------------------
        public override int GetHashCode()
        {
            // Hashes only the factor, consistent with Equals.
            return (_UnitConversionFactor.GetHashCode());
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload == operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static bool operator ==(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            // Plain double equality: NaN is unequal to itself.
            return (stOMSUnitConversionFactor1._UnitConversionFactor == stOMSUnitConversionFactor2._UnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload != operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static bool operator !=(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            // Written as the negation of ==, so it returns true whenever either operand is NaN.
            return !(stOMSUnitConversionFactor1._UnitConversionFactor == stOMSUnitConversionFactor2._UnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload &lt; operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static bool operator <(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            // Like the other ordering operators, this returns false whenever either side is NaN.
            return (stOMSUnitConversionFactor1._UnitConversionFactor <
                    stOMSUnitConversionFactor2._UnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload &lt;= operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static bool operator <=(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            return (stOMSUnitConversionFactor1._UnitConversionFactor <=
                    stOMSUnitConversionFactor2._UnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload &gt; operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static bool operator >(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            return (stOMSUnitConversionFactor1._UnitConversionFactor >
                    stOMSUnitConversionFactor2._UnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload &gt;= operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static bool operator >=(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            // >= is not the negation of <: with a NaN operand, both return false.
            return (stOMSUnitConversionFactor1._UnitConversionFactor >=
                    stOMSUnitConversionFactor2._UnitConversionFactor);
        }
        #endregion

        #region Arithmetic Operators
        //-----------------------------------------------------------------
        /// <summary>
        /// Overload + operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static OMSUnitConversionFactor operator +(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            double nUnitConversionFactor;

            // Each arithmetic operator follows the same pattern: compute on the doubles, then wrap
            // the result; e.g. 1.5 + 2.25 gives a factor of 3.75.
            nUnitConversionFactor = stOMSUnitConversionFactor1._UnitConversionFactor +
                                    stOMSUnitConversionFactor2._UnitConversionFactor;
            return new OMSUnitConversionFactor(nUnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload - operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static OMSUnitConversionFactor operator -(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            double nUnitConversionFactor;

            // Can give a negative factor, e.g. 1 - 2.5 gives -1.5, and the constructor accepts it.
            nUnitConversionFactor = stOMSUnitConversionFactor1._UnitConversionFactor -
                                    stOMSUnitConversionFactor2._UnitConversionFactor;
            return new OMSUnitConversionFactor(nUnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload * operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static OMSUnitConversionFactor operator *(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            double nUnitConversionFactor;

            // Multiplying two factors chains the conversions, e.g. 1000 * 0.001 gives 1, within
            // double rounding.
            nUnitConversionFactor = stOMSUnitConversionFactor1._UnitConversionFactor *
                                    stOMSUnitConversionFactor2._UnitConversionFactor;
            return new OMSUnitConversionFactor(nUnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload / operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static OMSUnitConversionFactor operator /(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            double nUnitConversionFactor;

            // Double division never throws. A zero divisor gives positive or negative infinity, or
            // NaN when the dividend is also zero, and that result is wrapped like any other.
            nUnitConversionFactor = stOMSUnitConversionFactor1._UnitConversionFactor /
                                    stOMSUnitConversionFactor2._UnitConversionFactor;
            return new OMSUnitConversionFactor(nUnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload % (MOD) operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static OMSUnitConversionFactor operator %(
            OMSUnitConversionFactor stOMSUnitConversionFactor1,
            OMSUnitConversionFactor stOMSUnitConversionFactor2)
        {
            double nUnitConversionFactor;

            // The double remainder keeps the sign of the left operand, e.g. 7.5 % 2 gives 1.5 and
            // -7.5 % 2 gives -1.5; a zero divisor gives NaN.
            nUnitConversionFactor = stOMSUnitConversionFactor1._UnitConversionFactor %
                                    stOMSUnitConversionFactor2._UnitConversionFactor;
            return new OMSUnitConversionFactor(nUnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload ++ (increment) operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static OMSUnitConversionFactor operator ++(
            OMSUnitConversionFactor stOMSUnitConversionFactor)
        {
            double nUnitConversionFactor;

            // The parameter is a copy of the caller's struct, so this pre-increment changes only
            // the copy. The C# ++ operator then assigns the returned value to the operand, e.g.
            // 0.5 becomes 1.5.
            nUnitConversionFactor = ++stOMSUnitConversionFactor._UnitConversionFactor;
            return new OMSUnitConversionFactor(nUnitConversionFactor);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload -- (decrement) operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static OMSUnitConversionFactor operator --(
            OMSUnitConversionFactor stOMSUnitConversionFactor)
        {
            double nUnitConversionFactor;

            // Mirrors ++: it subtracts 1 from the copy and returns the result, e.g. 2 becomes 1.
            nUnitConversionFactor = --stOMSUnitConversionFactor._UnitConversionFactor;
            return new OMSUnitConversionFactor(nUnitConversionFactor);
        }
        #endregion

        #region Public Methods
        //-----------------------------------------------------------------
        /// <summary>
        /// Convert InstrumentConversionfactor to string.
        /// </summary>
        /// <returns>InstrumentConversionfactor in string format {x:0.000}</returns>
        //-----------------------------------------------------------------
        public override string ToString()
        {
            // The custom format "0.000" rounds to three decimals, pads with zeros and uses the
            // current culture's separator, e.g. 1.23456 gives "1.235" and 2 gives "2.000". Because
            // digits are dropped, parsing this text back can give a different factor.
            return (string.Format("{0:0.000}", _UnitConversionFactor));
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Method to create an object from string that represents an InstrumentConversionfactor and convert to a
        /// InstrumentConversionfactor.
        /// </summary>
        /// <param name="sUnitConversionFactor">string that represents an InstrumentConversionfactor</param>
        /// <returns>InstrumentConversionfactor</returns>
        //-----------------------------------------------------------------
        public static OMSUnitConversionFactor Parse(string sUnitConversionFactor)
        {
            // double.Parse uses the current culture, so where the comma is the decimal separator,
            // the point in text such as "1.5" from ToDBString is read as a group separator and
            // gives 15. Invalid text throws FormatException, and null throws
            // ArgumentNullException.
            return (new OMSUnitConversionFactor(double.Parse(sUnitConversionFactor)));
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Convert to DB string.
        /// </summary>
        /// <returns>InstrumentConversionfactor in string format</returns>
        //-----------------------------------------------------------------
        public string ToDBString()
        {
            string strDBString = null;
            // Default ToString of the double, unlike the three-decimal display form, so the stored
            // text keeps more digits; it always uses the invariant culture's decimal separator.
            strDBString = _UnitConversionFactor.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return strDBString;
        }
        #endregion
    }
}
