/*
 * Wraps a trade number as a double together with a text form, so it can move between numbers,
 * strings, raw bytes and database text. The constructor and the implicit conversion from double
 * derive the text from the number. The string Parse overloads instead keep the caller's own text,
 * so ToDBString can return input such as "00123" even though the number is 123. Equality, hashing,
 * ordering and the conversion to double read only the number. ToDBString and
 * ToString(IFormatProvider) return the stored text, and Dispose passes on to the holder of that
 * text.
 */
using System;
using System.Runtime.InteropServices;
using Common;

namespace DataTypes
{
    /// <summary>
    /// Structure to hold the order Trade number.
    /// Defines Trade number as a value type.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct OMSTradeNumber : IConvertible, IDBInterface, IComparable, IDisposable, IParsable<OMSTradeNumber>
    {
        #region Private members
        /// <summary>
        /// Numeric value read by every comparison, the hash code, ToString(), ToInt32 and the
        /// conversion to double; two values with different text but the same number, such as "7"
        /// and "7.0", are equal.
        /// </summary>
        private double _TradeNumber;
        /// <summary>
        /// Text returned by ToDBString and ToString(IFormatProvider); it comes from
        /// double.ToString() unless a string Parse overload sets it to the caller's text.
        /// </summary>
        private OMSValueString _TradeNumberString;
        #endregion

        #region Constructor
        //-----------------------------------------------------------------
        /// <summary>Constructor</summary>
        /// <param name="nTradeNumber">double , gets converted to the Trade number </param>
        //-----------------------------------------------------------------
        public OMSTradeNumber(double nTradeNumber)
        {
            // The text is built with the current culture's number format, so the same number can
            // be stored as different text under different regional settings, e.g. 1234.5 becomes
            // "1234,5" where the comma is the decimal separator.
            _TradeNumberString = nTradeNumber.ToString();
            _TradeNumber = nTradeNumber;
        }
        #endregion

        #region Type conversion operators

        //-----------------------------------------------------------------
        /// <summary>
        /// user-defined type conversion.
        /// Converts double to Trade number.
        /// </summary>
        /// <param name="nTradeNumber">double</param>
        //-----------------------------------------------------------------
        public static implicit operator OMSTradeNumber(double nTradeNumber)
        {
            // Lets a plain double be assigned or passed wherever an OMSTradeNumber is expected;
            // the text form follows the constructor's rule.
            return new OMSTradeNumber(nTradeNumber);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// user-defined type conversion.
        /// Converts OMSTradeNumber to double.
        /// </summary>
        /// <param name="stOMSTradeNumber">OMSTradeNumber structure</param>
        //-----------------------------------------------------------------
        public static implicit operator double(OMSTradeNumber stOMSTradeNumber)
        {
            // Returns only the number, so the stored text, including any caller text kept by
            // Parse, does not survive the conversion to double.
            return stOMSTradeNumber._TradeNumber;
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
            // A boxed value of another type, including a boxed double holding the same number, is
            // never equal, because the type test comes first.
            if (null == obj || !(obj is OMSTradeNumber))
            {
                return false;
            }

            // Uses the double == operator, so NaN is unequal even to itself, and 0.0 equals -0.0.
            return (_TradeNumber == ((OMSTradeNumber)obj)._TradeNumber);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload GetHashCode for equality operation.
        /// </summary>
        /// <returns>hashcode</returns>
        //-----------------------------------------------------------------
        public override int GetHashCode()
        {
            // Hashes the number alone, matching Equals, which also ignores the text.
            return (_TradeNumber.GetHashCode());
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload == operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static bool operator ==(OMSTradeNumber stOMSTradeNumber1, OMSTradeNumber stOMSTradeNumber2)
        {
            // Same numeric test as Equals, but without boxing.
            return (stOMSTradeNumber1._TradeNumber == stOMSTradeNumber2._TradeNumber);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Overload != operator.
        /// </summary>
        //-----------------------------------------------------------------
        public static bool operator !=(OMSTradeNumber stOMSTradeNumber1, OMSTradeNumber stOMSTradeNumber2)
        {
            // Exact negation of ==, so two NaN values are reported as different.
            return (stOMSTradeNumber1._TradeNumber != stOMSTradeNumber2._TradeNumber);
        }
        #endregion

        #region Public Methods
        //-----------------------------------------------------------------
        /// <summary>
        /// Convert TradeNumber to string.
        /// </summary>
        /// <returns>InstrumentTradeNumber in string format</returns>
        //-----------------------------------------------------------------
        public override string ToString()
        {
            // Formats the number rather than the stored text, so after Parse("00123") this returns
            // "123" while ToDBString returns "00123".
            return (_TradeNumber.ToString());
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Method to create an object from string that Represents an TradeNumber and convert to a
        /// TradeNumber object.
        /// </summary>
        /// <param name="sTradeNumber">string that represents an TradeNumber</param>
        /// <returns>TradeNumber</returns>
        //-----------------------------------------------------------------
        public static OMSTradeNumber Parse(string sTradeNumber)
        {
            // double.Parse uses the current culture and throws FormatException for text that is
            // not a number and ArgumentNullException for null; the constructor first stores the
            // number's own text, which the next line replaces.
            OMSTradeNumber stOMSTradeNumber = new OMSTradeNumber(double.Parse(sTradeNumber));
            // Keeping the caller's exact text is what sets this overload apart from the
            // constructor: "1.50" gives the number 1.5 but keeps "1.50" as its database text.
            stOMSTradeNumber._TradeNumberString = sTradeNumber;
            return stOMSTradeNumber;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Method to create an object from byte[] and an index in the buffer  that m_represents an
        /// TradeNumber and convert to a TradeNumber object.
        /// </summary>
        /// <param name="dataBytes">byte[]</param>
        /// <param name="offset">index</param>
        /// <returns>TradeNumber</returns>
        //-----------------------------------------------------------------
        public static OMSTradeNumber Parse(byte[] dataBytes, short offset)
        {
            // Reads eight bytes starting at offset in the machine's byte order, and BitConverter
            // throws when fewer than eight bytes remain after offset. The text form is derived
            // from the decoded number, not from the bytes.
            return (new OMSTradeNumber(BitConverter.ToDouble(dataBytes, offset)));
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Convert to DB string.
        /// </summary>
        /// <returns>TradeNumber in string format</returns>
        //-----------------------------------------------------------------
        public string ToDBString()
        {
            // Returns the StringConversion member of the stored text holder, so the result depends
            // on how the value was built: the constructor's text or the caller's Parse text.
            return _TradeNumberString.StringConversion;
        }
        #endregion

        #region IConvertible Implementation
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public TypeCode GetTypeCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public Boolean ToBoolean(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public Byte ToByte(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public Char ToChar(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public DateTime ToDateTime(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public Decimal ToDecimal(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public Double ToDouble(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public Int16 ToInt16(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public Int32 ToInt32(System.IFormatProvider provider)
        {
            // Convert.ToInt32 rounds to the nearest integer with ties going to the even neighbour,
            // so 2.5 gives 2 and 3.5 gives 4. It throws OverflowException for numbers outside the
            // Int32 range, and the format provider is not used.
            return Convert.ToInt32(_TradeNumber);
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public Int64 ToInt64(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public SByte ToSByte(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public Single ToSingle(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public String ToString(System.IFormatProvider provider)
        {
            // Returns the stored text, converted from OMSValueString to string by that type's
            // implicit conversion, and ignores provider. It can therefore differ from ToString(),
            // as in the "00123" case.
            return _TradeNumberString;
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public object ToType(Type conversionType, System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public UInt16 ToUInt16(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public UInt32 ToUInt32(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IConvertible implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public UInt64 ToUInt64(System.IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// IComparable implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public int CompareTo(object obj)
        {
            // Unlike Equals, a null argument or one of another type throws instead of producing a
            // result, so sorting a collection of mixed types fails.
            if (null == obj || !(obj is OMSTradeNumber))
            {
                throw (new InvalidCastException("Object must be a OMSTradeNumber"));
            }

            // double.CompareTo orders NaN before every other number and treats two NaN values as
            // equal, unlike the == operator; e.g. 5 against 7 gives a negative result.
            return _TradeNumber.CompareTo(((OMSTradeNumber)obj)._TradeNumber) ;
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// Parse Interface implementation.
        /// </summary>
        //-----------------------------------------------------------------
        public OMSTradeNumber Parse(string parseString, string formatString)
        {
            // The instance this is called on is never read or changed; the result is a new value,
            // and formatString is not used.
            OMSTradeNumber stOMSTradeNumber = new OMSTradeNumber();
            if (null != parseString)
            {
                // Throws FormatException for non-numeric text, and then nothing is returned.
                stOMSTradeNumber._TradeNumber = double.Parse(parseString);
            }
            else
            {
                // A null input is replaced by DATATYPECONSTANTS.INCREMENT_STRING_ZERO ("0"),
                // and that same text becomes the stored database string below.
                parseString = DATATYPECONSTANTS.INCREMENT_STRING_ZERO;
                stOMSTradeNumber._TradeNumber = double.Parse(parseString);
            }
            // For non-null input the caller's exact text is kept, as in the static Parse(string).
            stOMSTradeNumber._TradeNumberString = parseString;
            return (stOMSTradeNumber);
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// Dispose OMSTradeNumber resources.
        /// </summary>
        //-----------------------------------------------------------------
        public void Dispose()
        {
            // Only the text holder is released; the numeric field is left as it was.
            _TradeNumberString.Dispose();
        }
        #endregion
    }
}
