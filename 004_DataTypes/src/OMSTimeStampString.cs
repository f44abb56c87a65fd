/*
 * Holds text in a 15-byte array that interop marshals inline as a fixed 15-byte field, with
 * ByteStringHelper turning the bytes into a string and back. Construction, the implicit conversion
 * from string and Parse all write text through that helper. Reads, equality, hashing, ordering and
 * database text all go through the decoded string, while the indexer reaches the raw bytes
 * directly.
 */
using System;

using System.Runtime.InteropServices; // for marshalling

using Common;

namespace DataTypes
{
	public struct OMSTimeStampString : IComparable, IConvertible, IParsable<OMSTimeStampString>
	{
		/// <summary>
		/// One constant sizes both the allocated array and the marshalled field, so changing it
		/// changes the buffer and the marshalled layout together.
		/// </summary>
		const int nLength = 15;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = nLength, ArraySubType = UnmanagedType.U1)]
		public byte[] m_ByteArray;

		public static int Length
		{
			get { return nLength; }
		}

		public string StringConversion
		{
			get { return ByteStringHelper.Instance.GetString(m_ByteArray); }
			// The buffer is passed by ref so the helper may replace this instance's array, not
			// only fill it, with 15 as the byte limit.
			set { ByteStringHelper.Instance.SetString(ref m_ByteArray, value, nLength); }
		}

		/// <summary>
		/// Every instance built this way gets its own 15-byte buffer; a default instance has a null
		/// buffer, which reads as empty text.
		/// </summary>
		public OMSTimeStampString( string sRemarks)
		{
			m_ByteArray = new byte[Length];

			ByteStringHelper.Instance.SetString(ref m_ByteArray, sRemarks, nLength);
		}

		public static implicit operator OMSTimeStampString( string sRemarks)
		{
			return new OMSTimeStampString(sRemarks);
		}

		/// <summary>
		/// Copies of this struct share one array, so a byte written here shows in every copy that
		/// holds the same reference; a default instance has a null array, so any access throws.
		/// </summary>
		public byte this[int index]
		{
			get
			{
				try
				{
					return m_ByteArray[index];
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
			set
			{
				try
				{
					m_ByteArray[index] = value;
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
			
		}
		public static implicit operator string( OMSTimeStampString stOMSTimeStampString)
		{
			return stOMSTimeStampString.StringConversion;
		}
		/// <summary>
		/// Hashing the decoded text keeps the hash consistent with Equals, which also compares
		/// decoded text.
		/// </summary>
		public override int GetHashCode()
		{
			return StringConversion.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			if( null == obj)
			{
				return false;
			}
			if( !(obj is OMSTimeStampString))
			{
				return false;
			}
			return StringConversion.Equals( ((OMSTimeStampString) obj).StringConversion);
		}
		public static bool operator == ( OMSTimeStampString stOMSTimeStampString1, OMSTimeStampString stOMSTimeStampString2)
		{
			return stOMSTimeStampString1.Equals( stOMSTimeStampString2);
		}
		/// <summary>
		/// A null right-hand string is never equal here.
		/// </summary>
		public static bool operator == ( OMSTimeStampString stOMSTimeStampString, string sRemarks)
		{
			return stOMSTimeStampString.StringConversion.Equals( sRemarks);
		}
		public static bool operator != ( OMSTimeStampString stOMSTimeStampString1, OMSTimeStampString stOMSTimeStampString2)
		{
			return !stOMSTimeStampString1.Equals( stOMSTimeStampString2);
		}
		public static bool operator != ( OMSTimeStampString stOMSTimeStampString, string sRemarks)
		{
			return !stOMSTimeStampString.StringConversion.Equals( sRemarks);
		}
		public override string ToString()
		{
			return StringConversion;
		}
		/// <summary>
		/// No timestamp format is checked; any text is stored as given, with the 15-byte limit
		/// passed to the helper.
		/// </summary>
		public static OMSTimeStampString Parse( string sRemarks)
		{
			return new OMSTimeStampString( sRemarks);
		}
		public string ToDBString()
		{
			return StringConversion;
		}
		/// <summary>
		/// Equality is ordinal but string.CompareTo is culture-sensitive, so ordering may differ
		/// from byte order; a null argument, or one of another type, makes the cast throw.
		/// </summary>
		public int CompareTo(Object obj)
		{
			return this.StringConversion.CompareTo( ((OMSTimeStampString) obj).StringConversion);
		}
		public TypeCode GetTypeCode()
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public bool ToBoolean(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public byte ToByte(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public char ToChar(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public DateTime ToDateTime(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public decimal ToDecimal(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public double ToDouble(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public short ToInt16(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public int ToInt32(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public long ToInt64(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public sbyte ToSByte(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public float ToSingle(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public string ToString(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public object ToType(Type conversionType, IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public UInt16 ToUInt16(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public UInt32 ToUInt32(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public UInt64 ToUInt64(IFormatProvider provider)
		{
			throw new Exception( "The method or operation is not implemented.");
		}
		public OMSTimeStampString Parse(string parseString, string formatString)
		{
			return new OMSTimeStampString(parseString);
		}

	}
}
