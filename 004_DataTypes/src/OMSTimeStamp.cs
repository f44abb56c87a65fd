/*
 * Represents a point in time as a whole number of seconds counted from the shared base date in
 * DATATYPECONSTANTS, stored in one int. Implicit conversions move freely between that int,
 * DateTime and this struct, so most arithmetic, comparison and formatting goes through the base
 * date plus the stored seconds. Equality, ordering and the arithmetic operators work on the raw
 * seconds, while the DateTime-typed paths first convert the DateTime into seconds. Text comes in
 * as a plain integer, an eight-character span string or a date in a given format, and goes out
 * through several fixed format constants.
 */
using System;
using Common;

namespace DataTypes
{
    /// <summary>
    /// Structure to represent OMS Time Stamp (int representation of time)
    /// </summary>
    [Serializable]
    public struct OMSTimeStamp : IComparable, IDBInterface, IConvertible, IParsable<OMSTimeStamp>, IFormattable
    {
        #region Properties

        /// <summary>
        /// Only the Parse(string, string) overload falls back to this field when no format is
        /// passed; the ToString methods read the constants directly, so reassigning this public
        /// field changes parsing but not output.
        /// </summary>
        public static string FORMAT_STRING = DATATYPECONSTANTS.OMSTIMESTAMP_DATEFORMAT;

        public static DateTime BASEDATE
        {
            get { return DATATYPECONSTANTS.SYSTEM_BASEDATETIME; }
        }

        public static OMSTimeStamp BaseTimeStamp
        {
            // Converting the base date itself gives a timestamp whose stored seconds are 0.
            get { return ((OMSTimeStamp) (BASEDATE.AddSeconds(0))); }
        }

        // The variable that holds the OMS Timestamp (always in Seconds)
        private int m_nTimeStamp;
        public int TimeStamp
        {
            get { return m_nTimeStamp; }
        }

        #endregion

        public OMSTimeStamp(int nTimeStamp)
        {            
            m_nTimeStamp = nTimeStamp;
        }
        
        public static implicit operator OMSTimeStamp(int nTimeStamp)
        {
            return new OMSTimeStamp(nTimeStamp);
        }

        public static implicit operator OMSTimeStamp(DateTime dt)
        {
            // The cast truncates toward zero, so fractional seconds are dropped: base plus 90.7 s
            // gives 90, and base minus 1.5 s gives -1.
            return new OMSTimeStamp((int)((dt - BASEDATE).TotalSeconds));
        }

        public static implicit operator DateTime(OMSTimeStamp dt)
        {
            return BASEDATE.AddSeconds(dt.m_nTimeStamp);
        }

        public static implicit operator int(OMSTimeStamp stOMSTimeStamp)
        {
            return stOMSTimeStamp.m_nTimeStamp;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            else if (obj is OMSTimeStamp)
                return m_nTimeStamp == ((OMSTimeStamp)obj).m_nTimeStamp;
            else if (obj is DateTime)
                return m_nTimeStamp == ((OMSTimeStamp)((DateTime)obj)).m_nTimeStamp;
            else
                return false;
        }

        public override int GetHashCode()
        {
            return m_nTimeStamp.GetHashCode();
        }

        public static bool operator ==(OMSTimeStamp stOMSTimeStamp1, OMSTimeStamp stOMSTimeStamp2)
        {
            return (stOMSTimeStamp1.m_nTimeStamp == stOMSTimeStamp2.m_nTimeStamp);
        }

        /// <summary>
        /// These mixed overloads let a boxed OMSTimeStamp or a DateTime held as object compare
        /// against a timestamp; any other object type, including null, gives false.
        /// </summary>
        public static bool operator ==(object stOMSTimeStamp1, OMSTimeStamp stOMSTimeStamp2)
        {
            if (stOMSTimeStamp1 is DateTime)
                return (((OMSTimeStamp)((DateTime)stOMSTimeStamp1)).m_nTimeStamp == stOMSTimeStamp2.m_nTimeStamp);
            else if (stOMSTimeStamp1 is OMSTimeStamp)
                return (((OMSTimeStamp)stOMSTimeStamp1).m_nTimeStamp == stOMSTimeStamp2.m_nTimeStamp);
            else
                return false;
        }

        public static bool operator ==(OMSTimeStamp stOMSTimeStamp1, object stOMSTimeStamp2)
        {
            if (stOMSTimeStamp2 is DateTime)
                return (stOMSTimeStamp1.m_nTimeStamp == ((OMSTimeStamp)((DateTime)stOMSTimeStamp2)).m_nTimeStamp);
            else if (stOMSTimeStamp2 is OMSTimeStamp)
                return (stOMSTimeStamp1.m_nTimeStamp == ((OMSTimeStamp)stOMSTimeStamp2).m_nTimeStamp);
            else
                return false;
        }

        public static bool operator !=(OMSTimeStamp stOMSTimeStamp1, OMSTimeStamp stOMSTimeStamp2)
        {
            return !(stOMSTimeStamp1.m_nTimeStamp == stOMSTimeStamp2.m_nTimeStamp);
        }

        public static bool operator !=(object stOMSTimeStamp1, OMSTimeStamp stOMSTimeStamp2)
        {
            if (stOMSTimeStamp1 is DateTime)
                return (((OMSTimeStamp)((DateTime)stOMSTimeStamp1)).m_nTimeStamp != stOMSTimeStamp2.m_nTimeStamp);
            else if (stOMSTimeStamp1 is OMSTimeStamp)
                return (((OMSTimeStamp)stOMSTimeStamp1).m_nTimeStamp != stOMSTimeStamp2.m_nTimeStamp);
            else
                return false;
        }

        public static bool operator !=(OMSTimeStamp stOMSTimeStamp1, object stOMSTimeStamp2)
        {
            if (stOMSTimeStamp2 is DateTime)
                return (stOMSTimeStamp1.m_nTimeStamp != ((OMSTimeStamp)((DateTime)stOMSTimeStamp2)).m_nTimeStamp);
            else if (stOMSTimeStamp2 is OMSTimeStamp)
                return (stOMSTimeStamp1.m_nTimeStamp != ((OMSTimeStamp)stOMSTimeStamp2).m_nTimeStamp);
            else
                return false;
        }

        /// <summary>
        /// The arithmetic operators combine raw second counts, so adding two timestamps adds their
        /// offsets from the base date; division by a zero timestamp throws DivideByZeroException.
        /// </summary>
        public static OMSTimeStamp operator +(OMSTimeStamp stOMSTimeStamp1, OMSTimeStamp stOMSTimeStamp2)
        {
            return new OMSTimeStamp(stOMSTimeStamp1.m_nTimeStamp + stOMSTimeStamp2.m_nTimeStamp);
        }

        public static OMSTimeStamp operator -(OMSTimeStamp stOMSTimeStamp1, OMSTimeStamp stOMSTimeStamp2)
        {
            return new OMSTimeStamp(stOMSTimeStamp1.m_nTimeStamp - stOMSTimeStamp2.m_nTimeStamp);
        }

        public static OMSTimeStamp operator *(OMSTimeStamp stOMSTimeStamp1, OMSTimeStamp stOMSTimeStamp2)
        {
            return new OMSTimeStamp(stOMSTimeStamp1.m_nTimeStamp * stOMSTimeStamp2.m_nTimeStamp);
        }

        public static OMSTimeStamp operator /(OMSTimeStamp stOMSTimeStamp1, OMSTimeStamp stOMSTimeStamp2)
        {
            return new OMSTimeStamp(stOMSTimeStamp1.m_nTimeStamp / stOMSTimeStamp2.m_nTimeStamp);
        }

        public bool Between(OMSTimeStamp stOMSTimeStamp1, OMSTimeStamp stOMSTimeStamp2)
        {
            // Both bounds are inclusive and compared as raw seconds, including the time of day;
            // the first argument is expected to be the earlier bound, otherwise nothing falls
            // inside.
            if ((m_nTimeStamp >= stOMSTimeStamp1.m_nTimeStamp) && (m_nTimeStamp <= stOMSTimeStamp2.m_nTimeStamp))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Unlike Between, this ignores the time of day: a value at 23:00 on a given day is inside
        /// a range starting at 08:00 that same day, because all three values are cut to midnight
        /// before comparing.
        /// </summary>
        public bool DateBetween(OMSTimeStamp stOMSTimeStamp1, OMSTimeStamp stOMSTimeStamp2)
        {
            // Convert the ints to datetimes
            DateTime o = (DateTime)this;
            DateTime x = (DateTime)stOMSTimeStamp1;
            DateTime y = (DateTime)stOMSTimeStamp2;

            // Keep only the date part of the value, the start and the end
            o = new DateTime(o.Year, o.Month, o.Day);
            x = new DateTime(x.Year, x.Month, x.Day);
            y = new DateTime(y.Year, y.Month, y.Day);

            // Check if the datetime values are within the given start and end
            if ((o >= x) && (o <= y)) 
                return true;
            else 
                return false;
        }

        public static OMSTimeStamp FromSpanString(string spanDateFormat)
        {
            // The input is trimmed first, so surrounding whitespace is allowed; a null string
            // throws before the length check.
            string sSpan = spanDateFormat.Trim();

            // Check if the string contains only the timespan
            if (sSpan.Length == 8)
            {
                // The eight characters are split as four for the year, two for the month and two
                // for the day; non-digit text makes short.Parse throw FormatException, and an
                // impossible month or day makes the DateTime constructor throw.
                short nYear = short.Parse(sSpan.Substring(0, 4)), 
                    nMonth = short.Parse(sSpan.Substring(4, 2)), 
                    nDay = short.Parse(sSpan.Substring(6, 2));

                // Convert the timespanstring to OMSTimestamp and return
                return (OMSTimeStamp)new DateTime(nYear, nMonth, nDay);
            }
            else
                throw new FormatException(DATATYPECONSTANTS.OMSTIMESTAMP_INVALID_FORMAT_FOR_TIMESPAN);
        }

        /// <summary>
        /// Gets the string in the default date format
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return ToStringDateFormat();
        }

        public string ToStringDateFormat()
        {
            DateTime dtBase = OMSTimeStamp.BASEDATE;

            return dtBase.AddSeconds(m_nTimeStamp).ToString(DATATYPECONSTANTS.OMSTIMESTAMP_DATEFORMAT); 
        }

        public string ToStringSpanFormat()
        {
            DateTime dtBase = OMSTimeStamp.BASEDATE;

            return dtBase.AddSeconds(m_nTimeStamp).ToString(DATATYPECONSTANTS.OMSTIMESTAMP_SPANDATEFORMAT);
        }

        public int GET_YYYYMMDD
        {
            get 
            {
                DateTime dtBase = OMSTimeStamp.BASEDATE;

                // Convert.ToInt32 succeeds only if the span format produces an integer string,
                // which gives the date part as one number.
                return Convert.ToInt32(dtBase.AddSeconds(m_nTimeStamp).ToString(DATATYPECONSTANTS.OMSTIMESTAMP_SPANDATEFORMAT));
            }

        }

        public string GET_DDMMMYYYY
        {
            get { return BASEDATE.AddSeconds(m_nTimeStamp).ToString(DATATYPECONSTANTS.OMSTIMESTAMP_DATEFORMATDDMMMYYYY); }
        }

        public static OMSTimeStamp Parse(string sTimeStamp)
        {
            // This overload reads the raw second count, not a date, so the text must be an int in
            // string form.
            return new OMSTimeStamp(int.Parse(sTimeStamp));
        }

        public static OMSTimeStamp Parse(byte[] dataBytes, short offset)
        {
            // BitConverter reads four bytes starting at offset in the machine's byte order.
            return new OMSTimeStamp(BitConverter.ToInt32(dataBytes, offset));
        }

        public string ToDBString()
        {
            return ((DateTime)this).ToString(DATATYPECONSTANTS.DATEFORMAT);
        }

        public int CompareTo(object obj)
        {
            OMSTimeStamp stOMSTimStamp;
            // Only OMSTimeStamp and DateTime are accepted; anything else, null included, throws
            // InvalidCastException.
            if (obj is OMSTimeStamp)
                stOMSTimStamp = (OMSTimeStamp)obj;
            else if (obj is DateTime)
                stOMSTimStamp = (OMSTimeStamp)((DateTime)obj);
            else
                throw (new InvalidCastException());

            // The result is limited to -1, 0 or 1 from the raw seconds, so sorting mixed
            // timestamps and DateTimes orders them by time.
            if (this.m_nTimeStamp == stOMSTimStamp.m_nTimeStamp)
                return 0;
            else if (this.m_nTimeStamp < stOMSTimStamp.m_nTimeStamp)
                return -1;
            else
                return 1;
        }
		
#region IConvertible Members

        public TypeCode GetTypeCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Of the IConvertible conversions here, only DateTime and string return a value.
        /// </summary>
        public DateTime ToDateTime(IFormatProvider provider)
        {
            return (DateTime)this;
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string ToString(IFormatProvider provider)
        {
            return this.ToString();
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception("The method or operation is not implemented.");
        }
		
#endregion

#region IFormattable Members

        public string ToString(string format, IFormatProvider formatProvider)
        {
            DateTime dtOMSTimeStamp = new DateTime();
            dtOMSTimeStamp = OMSTimeStamp.BASEDATE;

            // A null format gives the default date text; the two class format keys map to their
            // own output formats and ignore formatProvider, and any other format is handed to
            // DateTime formatting together with the provider.
            if (format == null)
                return ToString();
            else if (format == DATATYPECONSTANTS.OMSTIMESTAMPCLASS_NORMALDATEFORMAT)
                return dtOMSTimeStamp.AddSeconds(m_nTimeStamp).ToString(DATATYPECONSTANTS.OMSTIMESTAMPCLASS_DESIREDDATEFORMAT);
            else if (format == DATATYPECONSTANTS.OMSTIMESTAMPCLASS_SPANDATEFORMAT)
                return dtOMSTimeStamp.AddSeconds(m_nTimeStamp).ToString(DATATYPECONSTANTS.OMSTIMESTAMP_SPANDATEFORMAT);
            else
                return ((DateTime)this).ToString(format, formatProvider);            
        }

#endregion

#region IParsable Members

        /// <summary>
        /// This is an instance method, but the result depends only on its arguments, never on the
        /// current value.
        /// </summary>
        public OMSTimeStamp Parse(string parseString, string formatString)
        {
             // A null string is turned into an empty one, which TryParseExact rejects, so the
             // result becomes the base timestamp with 0 seconds.
             if (parseString == null)
                 parseString = string.Empty;
             // Create a datetime variable to store the parsed date
             DateTime dtBase = OMSTimeStamp.BASEDATE;
             // An empty or null format falls back to the static FORMAT_STRING.
             if (formatString == string.Empty || formatString == null)
                 formatString = FORMAT_STRING;
             // Parse the date as per the format given; if the string is not parsable keep the base (minimum) date
             if (DateTime.TryParseExact(parseString, formatString, null, System.Globalization.DateTimeStyles.None, out dtBase) == false)
                 dtBase = OMSTimeStamp.BASEDATE;

             return (OMSTimeStamp)dtBase;
        }

#endregion
    }
}
