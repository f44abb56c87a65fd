using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DataTypes
{
	/// <summary>
	/// Description of User Remarks data.
	/// </summary> 
	[Serializable]    
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Ansi)]
	public struct OMSUserRemarks : IComparable, IDBInterface, Common.IParsable<OMSUserRemarks>, IConvertible
	{
		/// <summary>
		/// Must match SizeConst on the array below so the marshalled layout and the buffer size
		/// agree.
		/// </summary>
		private const int mLength = 1000;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=1000, ArraySubType=UnmanagedType.U1)]
		public byte[] m_ByteArray;

		/// <summary>
		/// Description of User Remarks data.
		/// </summary>
		static public int Length
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{	
				return mLength;
			}
		}

		/// <summary>
		/// Description of User Remarks data.
		/// </summary>
		public string StringConversion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ByteStringHelper.Instance.GetString(m_ByteArray);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Clears and writes into the existing buffer; on a default struct m_ByteArray is
				// null, and the helper makes a new buffer of mLength bytes.
				ByteStringHelper.Instance.SetString(ref m_ByteArray, value, mLength);
			}
		}
		/// <summary>
		/// Reads from index for at most count characters, stopping early at a zero byte.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SubString(int index, int count)
		{
			return ByteStringHelper.Instance.GetSubString(m_ByteArray, index, count);
		}      					
 		
		/// <summary>
		/// Description of OMSUserRemarks Constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSUserRemarks(string sUserRemarks)
		{
			// The buffer is always allocated at full length, so remarks are zero-filled and a
			// value of more than 1000 characters is cut to the first 1000 bytes.
			m_ByteArray = new byte[Length];
			ByteStringHelper.Instance.SetString(ref m_ByteArray, sUserRemarks, mLength);
		}

		/// <summary>
		/// Description of User Remarks implicit conversion from string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSUserRemarks(string sUserRemarks)
		{
			return(new OMSUserRemarks(sUserRemarks));
		}
		public byte this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Rethrowing with throw e resets the stack trace to this accessor; an index
				// outside 0 to 999 raises IndexOutOfRangeException.
				try
				{
					return m_ByteArray[index];
				}
				catch(Exception e)
				{
					throw e;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					m_ByteArray[index] = value;
				}
				catch(Exception e)
				{
					throw e;
				}
			}
		}

		/// <summary>
		/// Description of User Remarks implicit conversion to string.
		/// </summary>
   		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator string(OMSUserRemarks stOMSUserRemarks)
		{
			// A default struct converts to an empty string because a null buffer reads as empty.
			return stOMSUserRemarks.StringConversion;
		}

		/// <summary>
		/// HashCode function overrided. GetHashCode returns hash code of string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Hashes the decoded text so values equal under Equals share a hash, even when bytes
			// after the first zero differ.
			return StringConversion.GetHashCode();
		}

		/// <summary>
		/// Equals function overrided. 
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if ( !(obj is OMSUserRemarks) )
			{
				return false;
			}

			// Compares decoded text only, so bytes after the first zero byte do not affect
			// equality.
			return  (this.StringConversion == ((OMSUserRemarks)obj).StringConversion);
		}
		/// <summary>
		/// Description of Operator overloading for equality.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSUserRemarks stOMSUserRemarks1, OMSUserRemarks stOMSUserRemarks2)
		{
			return(stOMSUserRemarks1.Equals(stOMSUserRemarks2));
		}

		/// <summary>
		/// Description of to check if one User Remarks class instance equals to string
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSUserRemarks stOMSUserRemarks, string sUserRemarks)
		{
			// Compares decoded text with the given string; a null string never equals, since
			// decoded text is at least empty.
			return(stOMSUserRemarks.StringConversion == sUserRemarks);
		}
		
		/// <summary>
		/// Description of User Remarks overloaded operator for inequality.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator != (OMSUserRemarks stOMSUserRemarks1, OMSUserRemarks stOMSUserRemarks2)
		{
			return(stOMSUserRemarks1.Equals(stOMSUserRemarks2) == false);
		}

		/// <summary>
		/// Description of User Remarks overloaded operator for inequality.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSUserRemarks stOMSUserRemarks, string sUserRemarks)
		{
			return(stOMSUserRemarks.StringConversion != sUserRemarks);
		}
				
		/// <summary>
		/// Description of Converts data to string
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return StringConversion;
		}

		#region IParsable methods
		/// <summary>
		/// Parses the specified string to a new instance of the structure.
		/// </summary>
		/// <param name="sUserRemarks">String specifying the content of the structure.</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSUserRemarks Parse(string sUserRemarks)
		{
			return(new OMSUserRemarks(sUserRemarks));
		}

		/// <summary>
		/// Converts data to DBString
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToDBString()
		{
			return StringConversion;
		}

		#endregion

		#region IConvertible Members

		/// <summary>
		/// Every IConvertible member except ToString throws, so conversions through Convert to
		/// other types fail at run time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TypeCode GetTypeCode()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ToBoolean(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte ToByte(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public char ToChar(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime ToDateTime(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public decimal ToDecimal(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double ToDouble(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public short ToInt16(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ToInt32(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long ToInt64(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sbyte ToSByte(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float ToSingle(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToString(IFormatProvider provider)
		{
			// Provider is ignored; the text is returned as stored.
			return this.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ToType(Type conversionType, IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ushort ToUInt16(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint ToUInt32(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ulong ToUInt64(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region IComparable Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(object obj)
		{
			// Ordinal-insensitive culture comparison of the decoded text; a non-OMSUserRemarks
			// argument throws InvalidCastException and null throws NullReferenceException on
			// unboxing.
			return this.StringConversion.CompareTo(((OMSUserRemarks)obj).StringConversion);
		}

		#endregion

		#region IParsable Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSUserRemarks Parse(string parseString, string formatString)
		{
			// Format string is ignored; this instance method behaves like the static Parse.
			return new OMSUserRemarks(parseString);
		}

		#endregion
	}
}
