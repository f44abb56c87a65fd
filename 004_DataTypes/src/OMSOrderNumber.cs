using System;
using Common;

namespace DataTypes
{
    /// <summary>
    /// OMSOrderNumber will wrap the double value that represnts order number.
    /// </summary>
    [Serializable]
    public struct OMSOrderNumber : IConvertible, IDBInterface, IParsable<OMSOrderNumber>, IComparable
    {
        private double val;
        /// <summary>
        /// Cached text of the number, set by the constructor and overwritten by the string Parse
        /// methods; ToDBString and ToString(IFormatProvider) read it.
        /// </summary>
        private OMSValueString valString;

        #region public interface
        public OMSOrderNumber(double nOrderNumber)
        {
            this.val = nOrderNumber;
            // The text comes from double.ToString with the current culture, so 123 becomes "123".
            valString = (OMSValueString)nOrderNumber.ToString();
        }

        public static implicit operator OMSOrderNumber(double nOrderNumber)
        {
            return new OMSOrderNumber(nOrderNumber);
        }

        public static implicit operator double(OMSOrderNumber stOMSOrderNumber)
        {
            return stOMSOrderNumber.val;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || (!(obj is OMSOrderNumber)))
            {
                return false;
            }

            return (this.val == ((OMSOrderNumber)obj).val);
        }

        public override int GetHashCode()
        {
            return(this.val.GetHashCode());
        }

        public static bool operator ==(OMSOrderNumber stOMSOrderNumber1, OMSOrderNumber stOMSOrderNumber2)
        {
            return stOMSOrderNumber1.val == stOMSOrderNumber2.val;
        }

        public static bool operator !=(OMSOrderNumber stOMSOrderNumber1, OMSOrderNumber stOMSOrderNumber2)
        {
            return stOMSOrderNumber1.val != stOMSOrderNumber2.val;
        }

        public override string ToString()
        {
            // Display text uses DATATYPECONSTANTS.sOrderNumberFmt and can differ from the cached
            // text that ToDBString returns.
            return string.Format(DATATYPECONSTANTS.sOrderNumberFmt, val);
        }

        public string ToDBString()
        {
            return valString.StringConversion;
        }

        public static OMSOrderNumber Parse(string sOrderNumber)
        {
            // The object initializer runs after the constructor and replaces the text built from
            // the parsed double with the caller's original string; double.Parse throws
            // FormatException on non-numeric text.
            return new OMSOrderNumber(double.Parse(sOrderNumber)) { valString = (OMSValueString)sOrderNumber };
        }

        public static OMSOrderNumber Parse(byte[] dataBytes, short offset)
        {
            // Reads eight bytes starting at offset in the machine's byte order; the array must
            // hold at least offset + 8 bytes, or BitConverter throws.
            return new OMSOrderNumber(BitConverter.ToDouble(dataBytes, offset));
        }

        public int ComponentID
        {
            get
            {
                try
                {
                    // Takes the first two characters of val's current-culture text: 12345678 gives
                    // "12" and so 12, while 7 gives a one-character string whose Substring throws,
                    // so the catch returns -1.
                    return(Convert.ToInt32(val.ToString().Substring(0, 2)));
                }
                catch
                {
                    return -1;
                }
            }
        }
        #endregion

        #region interface implementation
        public TypeCode GetTypeCode()
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public double ToDouble(IFormatProvider provider)
        {
            return val;
        }

        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public string ToString(IFormatProvider provider)
        {
            // Ignores provider and returns the cached text rather than the formatted display
            // string.
            return (string)this.valString;
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception(DATATYPECONSTANTS.sInvalidConversionException);
        }

        public int CompareTo(object obj)
        {
            if (obj == null || !(obj is OMSOrderNumber))
            {
                // Rejects null and other types with InvalidCastException instead of ordering them
                // before this value.
                throw new InvalidCastException(DATATYPECONSTANTS.sInvalidCastException);
            }
            else
            {
                // Ordering follows double.CompareTo on the wrapped values.
                return val.CompareTo(((OMSOrderNumber)obj).val);
            }
        }

        public OMSOrderNumber Parse(string parseString, string formatString)
        {
            OMSOrderNumber orderNumber = default(OMSOrderNumber);

            if (parseString == null)
            {
                parseString = string.Empty;
            }

            // The instance this is called on is not read: the result depends only on parseString,
            // and formatString is not used.
            orderNumber = new OMSOrderNumber(double.Parse(parseString));

            orderNumber.valString = (OMSValueString)parseString;

            return orderNumber;
        }


        public void Dispose()
        {
            // Forwards to the cached text's Dispose; val is left unchanged.
            valString.Dispose();
        }

        #endregion
    }
}
