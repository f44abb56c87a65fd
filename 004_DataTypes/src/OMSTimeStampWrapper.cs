/*
 * Wraps an OMSTimeStamp and renders it as a blank, a time of day, a date, or a date and time,
 * depending on per-instance flags. Every instance shares the static format strings and one lazily
 * built DateTimeFormatInfo, so changing a format affects all wrappers. Each display path adds the
 * timestamp's integer seconds to OMSTimeStamp.BASEDATE and formats the result. The constructor
 * chosen decides which display flags start out set.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace DataTypes
{
	[Serializable]  
	public class OMSTimeStampWrapper : IComparable, IConvertible, IFormattable
	{
		public static string TimeFormat
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get
			{
				return m_strTimeFormat;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				m_strTimeFormat = value;

				// The date-time pattern is rebuilt from DateFormat and the new time format
				// whenever TimeFormat changes.
				DateTimeFormat = DateFormat + " " + TimeFormat;
			}
		}

		public bool ShowTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get
			{
				return m_bShowTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				m_bShowTime = value;
			}
		}

		public bool ShowDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get
			{
				return m_bShowDateTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				m_bShowDateTime = value;
			}
		}

		public bool ShowBlank
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get
			{
				return m_bShowBlank;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				m_bShowBlank = value;
			}
		}

		public int TimeStamp
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get
			{
				return m_nTimeStamp;
			}
		}

        private OMSTimeStamp m_dtEffectedTime;
		/// <summary>
		/// Assigning DateFormat directly does not rebuild DateTimeFormat; only the TimeFormat
		/// setter and the dateFormat constructor rewrite it.
		/// </summary>
		public static string DateFormat = "MM/dd/yyyy";
		private static string m_strTimeFormat = "hh:mm:ss";
		/// <summary>
		/// Null until the first date or date-time render, then cached and shared by every instance.
		/// </summary>
		private static DateTimeFormatInfo m_pDateTimeFormatInfo;
		/// <summary>
		/// Static fields initialize in textual order, so DateFormat and m_strTimeFormat are already
		/// set here, giving "MM/dd/yyyy hh:mm:ss".
		/// </summary>
		public static string DateTimeFormat = DateFormat + " " + m_strTimeFormat;
		private bool m_bShowTime = false;
		private bool m_bShowDateTime = false;
		private bool m_bShowBlank = false;
        /// <summary>
        /// The integer form of the timestamp, captured once at construction; the "d" and "t"
        /// formats use it as seconds after BASEDATE.
        /// </summary>
        private int m_nTimeStamp = 0;

		[MethodImpl(MethodImplOptions.NoInlining)] public OMSTimeStampWrapper(OMSTimeStamp value)
		{
            // Date-and-time display is the default for this overload.
            m_dtEffectedTime = value; m_nTimeStamp = (int)value; m_bShowDateTime = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public OMSTimeStampWrapper(OMSTimeStamp value, bool showTime)
		{
			// ShowDateTime stays false, so a false showTime gives date-only display.
			m_dtEffectedTime = value; m_nTimeStamp = (int)value; m_bShowTime = showTime;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public OMSTimeStampWrapper(OMSTimeStamp value, string dateFormat)
		{
            m_dtEffectedTime = value; m_nTimeStamp = (int)value;

			// Both branches do the same thing: the static DateTimeFormat becomes dateFormat plus
			// TimeFormat for every wrapper. DateFormat is unchanged, so date-only renders still
			// use it.
			if (TimeFormat.Equals("hh:mm:ss"))
			{
				DateTimeFormat = dateFormat + " " + TimeFormat;
			}
			else
			{
				DateTimeFormat = dateFormat + " " + TimeFormat;
			}

			m_bShowDateTime = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public static object GetOMSTimeStampWrapperValue(OMSTimeStampWrapper wrapper)
		{
			object o = null;
			// ShowDateTime is checked first and wins over ShowTime; ShowBlank only matters through
			// ToString. A null wrapper throws NullReferenceException here.
			if (wrapper.ShowDateTime)
			{
				o = wrapper.ToString();
			}
			else if (wrapper.ShowTime)
			{
                DateTime dtT = (DateTime)wrapper.EffectedTime;
                // Subtracting the date's ticks leaves only the time of day on 0001-01-01, so 14:30
                // on any day becomes 0001-01-01 14:30.
                o = new DateTime(dtT.Ticks - ((DateTime)wrapper.EffectedTime).Date.Ticks);
			}
			else
            {
                DateTime dt = (DateTime)wrapper.EffectedTime;
                o = dt.Date;
            }

            return o;
		}

		public OMSTimeStamp EffectedTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)] get
			{
				return m_dtEffectedTime;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public override string ToString()
		{
			// ShowBlank overrides every other flag, and ShowTime is tested before ShowDateTime.
			if (this.ShowBlank)
			{
				return String.Empty; 
			}

			if (this.ShowTime)
            {
                DateTime dt = OMSTimeStamp.BASEDATE;
				// The wrapped value is treated as seconds after BASEDATE; 3661 lands one hour, one
				// minute and one second after it.
				OMSTimeStamp tmp = (OMSTimeStamp)dt.AddSeconds((int)this.m_dtEffectedTime);
				return tmp.ToString((string)TimeFormat, null);
			}

			// Built only once. Entry 0 copies DateFormat as it stands at that moment, so later
			// changes to DateFormat do not reach this array.
			if (m_pDateTimeFormatInfo == null)
			{
				string[] pMonths = new string[13];
				pMonths[0] = DateFormat;
				pMonths[1] = "MM/dd/yyyy";
				pMonths[2] = "MMM/dd/yyyy";
				pMonths[3] = "MMMM/dd/yyyy";
	            pMonths[4] = "MM-dd-yyyy";
				pMonths[5] = "MMM-dd-yyyy";
				pMonths[6] = "MMMM-dd-yyyy";
	            pMonths[7] = "MM/dd/yy";
				pMonths[8] = "MMM/dd/yy";
				pMonths[9] = "MMMM/dd/yy";
	            pMonths[10] = "MM-dd-yy";
				pMonths[11] = "MMM-dd-yy";
				pMonths[12] = String.Empty;

				m_pDateTimeFormatInfo = new DateTimeFormatInfo();
                m_pDateTimeFormatInfo.AbbreviatedMonthNames = pMonths;
			}

			DateTime dtBase = OMSTimeStamp.BASEDATE;
			OMSTimeStamp tmp2 = (OMSTimeStamp)dtBase.AddSeconds((int)this.m_dtEffectedTime);

			if (this.ShowDateTime)
			{ 
				return tmp2.ToString(DateTimeFormat, m_pDateTimeFormatInfo);
			}

			return tmp2.ToString(DateFormat, m_pDateTimeFormatInfo);
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public int CompareTo(object obj)
		{
			// If obj is null or not a wrapper, the as cast yields null and the dereference throws
			// NullReferenceException.
			return this.m_dtEffectedTime.CompareTo((object)(obj as OMSTimeStampWrapper).m_dtEffectedTime);
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public TypeCode GetTypeCode()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public bool ToBoolean(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public byte ToByte(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public char ToChar(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public DateTime ToDateTime(IFormatProvider provider)
		{
			return this.m_dtEffectedTime.ToDateTime(provider);

		}
		[MethodImpl(MethodImplOptions.NoInlining)] public decimal ToDecimal(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public double ToDouble(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public short ToInt16(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public int ToInt32(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public long ToInt64(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public sbyte ToSByte(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public float ToSingle(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public string ToString(IFormatProvider provider)
		{
			// A null provider keeps the flag-driven display. Any other provider hands formatting
			// to the wrapped timestamp and ignores ShowBlank, ShowTime and ShowDateTime.
			if(provider == null)
				return ToString();

			return this.m_dtEffectedTime.ToString(provider); 
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public object ToType(Type conversionType, IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public ushort ToUInt16(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public uint ToUInt32(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public ulong ToUInt64(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public string ToString(string format, IFormatProvider formatProvider)
		{
			if (format == null)
			{
				return ToString();
			}
			else if (format == "d")
			{
                DateTime dt = OMSTimeStamp.BASEDATE;
                DateTime dt2 = dt.AddSeconds(this.m_nTimeStamp);
                return dt2.ToString("d");
			}
			else if (format == "t")
			{
                DateTime dt = OMSTimeStamp.BASEDATE;
                DateTime dt2 = dt.AddSeconds(this.m_nTimeStamp);
				return dt2.ToString("t");
			}

			// Any format other than "d" or "t" falls back to the flag-driven ToString.
			return ToString();
		}
	}
}
