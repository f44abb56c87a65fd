using System;
using System.Collections;
using System.Globalization;
using Common;

using OMSByte = System.Byte;
using OMSInt16 = System.Int16;
using OMSInt32 = System.Int32;
using OMSInt64 = System.Int64;
using OMSSByte = System.SByte;
using OMSUInt16 = System.UInt16;
using OMSUInt32 = System.UInt32;
using OMSUInt64 = System.UInt64;

namespace DataTypes
{
	#region Structs

	[Serializable]
	public partial struct OMSPriceValue : IComparer, IComparable, IDBInterface, IParsable<OMSPriceValue>, IConvertible, IFormattable
	{
		#region Private Variables
		private double dPriceValue;
		/// <summary>
		/// Text side of the price, read by ToDBString and ToDecimal; after Parse it holds the
		/// caller's text, so "1.50" stays "1.50" even though the double prints as 1.5.
		/// </summary>
		private OMSValueString sValueString;
		#endregion

		#region Public Constructors
		public OMSPriceValue(double nValue)
		{
			// Text comes from double.ToString in the current culture, e.g. 2.5 gives "2.5".
			sValueString = (OMSValueString)nValue.ToString();
			dPriceValue = nValue;
		}
		#endregion

		#region Public Operators


		/// <summary>
		/// Lets callers write OMSPriceValue p = 12.5; and pass p wherever a double is expected.
		/// </summary>
		public static implicit operator OMSPriceValue(double nValue)
		{
			return new OMSPriceValue(nValue);
		}

		public static implicit operator double(OMSPriceValue stOMSPriceValue)
		{
			return stOMSPriceValue.dPriceValue;
		}

		/// <summary>
		/// Only the double is compared, so prices parsed from "1.50" and "1.5" are equal although
		/// their stored text differs; GetHashCode hashes the same double, keeping it consistent
		/// with Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is OMSPriceValue))
			{
				return false;
			}

			return dPriceValue == ((OMSPriceValue)obj).dPriceValue;
		}

		public override int GetHashCode()
		{
			return dPriceValue.GetHashCode();
		}

        public static bool operator ==(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			return (stOMSPriceValue1.dPriceValue == stOMSPriceValue2.dPriceValue);
		}

        public static bool operator !=(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			return !(stOMSPriceValue1.dPriceValue == stOMSPriceValue2.dPriceValue);
		}

		public static bool operator <(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			return(stOMSPriceValue1.dPriceValue < stOMSPriceValue2.dPriceValue);
		}

		public static bool operator <=(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			return (stOMSPriceValue1.dPriceValue <= stOMSPriceValue2.dPriceValue);
		}

		public static bool operator >(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			return (stOMSPriceValue1.dPriceValue > stOMSPriceValue2.dPriceValue);
		}

		public static bool operator >=(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			return (stOMSPriceValue1.dPriceValue >= stOMSPriceValue2.dPriceValue);
		}

		/// <summary>
		/// Each arithmetic operator returns a new value whose text is rebuilt from the resulting
		/// double, so any parsed text of the operands is not carried over.
		/// </summary>
		public static OMSPriceValue operator +(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			double nValue = stOMSPriceValue1.dPriceValue + stOMSPriceValue2.dPriceValue;
			return new OMSPriceValue(nValue);
		}

		public static OMSPriceValue operator -(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			double nValue = stOMSPriceValue1.dPriceValue - stOMSPriceValue2.dPriceValue;
			return new OMSPriceValue(nValue);
		}

		public static OMSPriceValue operator *(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			double nValue = stOMSPriceValue1.dPriceValue * stOMSPriceValue2.dPriceValue;
			return new OMSPriceValue(nValue);
		}

		public static OMSPriceValue operator /(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			double nValue = stOMSPriceValue1.dPriceValue / stOMSPriceValue2.dPriceValue;
			return new OMSPriceValue(nValue);
		}

		public static OMSPriceValue operator %(OMSPriceValue stOMSPriceValue1, OMSPriceValue stOMSPriceValue2)
		{
			double nValue = (stOMSPriceValue1.dPriceValue % stOMSPriceValue2.dPriceValue);
			return new OMSPriceValue(nValue);
		}
		
		/// <summary>
		/// The parameter is a copy of the struct, so incrementing its field leaves the caller's
		/// variable alone until the result is assigned; 4.25 becomes 5.25.
		/// </summary>
		public static OMSPriceValue operator ++(OMSPriceValue stOMSPriceValue)
		{
			double nValue = ++stOMSPriceValue.dPriceValue;
			return new OMSPriceValue(nValue);
		}

		public static OMSPriceValue operator --(OMSPriceValue stOMSPriceValue)
		{
			double nValue = --stOMSPriceValue.dPriceValue;
			return new OMSPriceValue(nValue);
		}

		#endregion
		/// <summary>
		/// Static and mutable, so setting it changes ToString for every OMSPriceValue in the
		/// process; an empty value selects ToUIString.
		/// </summary>
		public static string Format = String.Empty;

		/// <summary>
		/// With Format empty, 1234.5 prints as "1,234.50" under en-US, because the "N" format adds
		/// group separators and the culture's default decimal digits.
		/// </summary>
		public override string ToString()
		{
			if (Format != string.Empty)
				return this.ToString(Format, (IFormatProvider)null);
			else
				return ToUIString();
		}

		/// <summary>
		/// double.Parse throws on null or unparseable input; the object initializer then overwrites
		/// the constructor's text with the caller's exact string, so ToDBString returns it
		/// unchanged.
		/// </summary>
		public static OMSPriceValue Parse(string sValue)
		{
			return new OMSPriceValue(double.Parse(sValue))
			{
				sValueString = (OMSValueString)sValue
			};
		}

		#region Public Methods
		/// <summary>
		/// Reads the stored text rather than the double, so the database sees the parsed or
		/// constructed string.
		/// </summary>
		public string ToDBString()
		{
			return this.sValueString.StringConversion.ToString();
		}

		public string ToUIString()
		{
			return this.dPriceValue.ToString("N");
		}
		#endregion

		#region IComparer members

		/// <summary>
		/// A non-price argument is unboxed as double, so it must be a boxed double; any other boxed
		/// type or null throws. NaN is neither greater nor less than anything, so it compares as 0.
		/// </summary>
		public int CompareTo(object o)
		{
			if (o is OMSPriceValue)
			{
				OMSPriceValue x = (OMSPriceValue)o;
				if (dPriceValue > x.dPriceValue)
				{
					return 1;
				}
				else if (dPriceValue < x.dPriceValue)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			}
			else
			{
				OMSPriceValue x = (double)o;
				if (dPriceValue > x.dPriceValue)
				{
					return 1;
				}
				else if (dPriceValue < x.dPriceValue)
				{
					return -1;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Both arguments are cast to OMSPriceValue, so each must be a boxed price. The result is
		/// 1, -1 or 0 by the double alone.
		/// </summary>
		public int Compare(object x, object y)
		{
			OMSPriceValue stValue1;
			OMSPriceValue stValue2;
			if (x is OMSPriceValue)
			{
				stValue1 = (OMSPriceValue)x;
			}
			else
			{
				stValue1 = (OMSPriceValue)x;
			}

			stValue2 = (OMSPriceValue)y;

			if (stValue1.dPriceValue > stValue2.dPriceValue)
			{
				return 1;
			}
			else if (stValue1.dPriceValue < stValue2.dPriceValue)
			{
				return -1;
			}
			return 0;
		}

		#endregion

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

		public DateTime ToDateTime(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Converts from the text side, not from dPriceValue, so the decimal follows the digits
		/// that were stored.
		/// </summary>
		public decimal ToDecimal(IFormatProvider provider)
		{
			return Convert.ToDecimal(sValueString.StringConversion);
		}

		public double ToDouble(IFormatProvider provider)
		{
			return this.dPriceValue;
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
			return dPriceValue.ToString(provider);
		}

		/// <summary>
		/// The caller's format string goes through OMSValue.NumberFormat before it reaches
		/// double.ToString; a null provider means the current culture.
		/// </summary>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return dPriceValue.ToString(OMSValue.NumberFormat(format), formatProvider);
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

		/// <summary>
		/// formatString and the instance's own fields are not read. Null or empty input becomes
		/// "0", and the current culture's currency symbol is stripped, so "$12.30" under en-US is
		/// parsed and stored as "12.30". If TryParse fails, the out value is 0.
		/// </summary>
		public OMSPriceValue Parse(string parseString, string formatString)
		{
			double nValue = 0;
			if (parseString == null || parseString == String.Empty)
			{
				parseString = "0";
				nValue = 0;
			}
			parseString = parseString.Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, "");

			double.TryParse(parseString, out nValue);
			if (nValue == -1)
			{
				nValue = 0;
			}

			OMSPriceValue stValue = new OMSPriceValue(nValue);
			stValue.sValueString = (OMSValueString)parseString;

			return stValue;
		}

		/// <summary>
		/// Forwards disposal to the text wrapper held in sValueString.
		/// </summary>
		public void Dispose()
		{
			sValueString.Dispose();
		}
	}

	/// <summary>
	/// Int16 code with value equality, implicit conversions both ways, and the plain number as its
	/// text.
	/// </summary>
	[Serializable]
	public struct OMSOrderType
	{
		private OMSInt16 nOrderType;

		public OMSOrderType(OMSInt16 nOrderType)
		{
			this.nOrderType = nOrderType;
		}

		public static implicit operator OMSOrderType(OMSInt16 nOrderType)
		{
			return new OMSOrderType(nOrderType);
		}

		public static implicit operator OMSInt16(OMSOrderType stOMSOrderType)
		{
			return stOMSOrderType.nOrderType;
		}

		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is OMSOrderType))
			{
				return false;
			}

			return nOrderType == ((OMSOrderType)obj).nOrderType;
		}

		public override int GetHashCode()
		{
			return nOrderType.GetHashCode();
		}

        public static bool operator ==(OMSOrderType stOMSOrderType1, OMSOrderType stOMSOrderType2)
		{
			return (stOMSOrderType1.nOrderType == stOMSOrderType2.nOrderType);
		}

        public static bool operator !=(OMSOrderType stOMSOrderType1, OMSOrderType stOMSOrderType2)
		{
			return !(stOMSOrderType1.nOrderType == stOMSOrderType2.nOrderType);
		}

		public override string ToString()
		{
			// Prints the decimal number, e.g. 3 gives "3".
			return string.Format("{0}", this.nOrderType);
		}
	}

	/// <summary>
	/// Same Int16 wrapper as OMSOrderType, plus ToDBString to satisfy IDBInterface.
	/// </summary>
	[Serializable]
	public struct OMSMarketStatus : IDBInterface
	{
		private OMSInt16 nMarketStatus;

		public OMSMarketStatus(OMSInt16 nMarketStatus)
		{
			this.nMarketStatus = nMarketStatus;
		}

		public static implicit operator OMSMarketStatus(OMSInt16 nMarketStatus)
		{
			return new OMSMarketStatus(nMarketStatus);
		}

		public static implicit operator OMSInt16(OMSMarketStatus stOMSMarketStatus)
		{
			return stOMSMarketStatus.nMarketStatus;
		}

		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is OMSMarketStatus))
			{
				return false;
			}

			return nMarketStatus == ((OMSMarketStatus)obj).nMarketStatus;
		}

		public override int GetHashCode()
		{
			return nMarketStatus.GetHashCode();
		}

        public static bool operator ==(OMSMarketStatus stOMSMarketStatus1, OMSMarketStatus stOMSMarketStatus2)
		{
			return (stOMSMarketStatus1.nMarketStatus == stOMSMarketStatus2.nMarketStatus);
		}

        public static bool operator !=(OMSMarketStatus stOMSMarketStatus1, OMSMarketStatus stOMSMarketStatus2)
		{
			return !(stOMSMarketStatus1.nMarketStatus == stOMSMarketStatus2.nMarketStatus);
		}

		public override string ToString()
		{
			return string.Format("{0}", this.nMarketStatus);
		}

		public string ToDBString()
		{
			// The database form is the bare decimal number, matching ToString.
			return this.nMarketStatus.ToString();
		}
	}

	#endregion
}
