namespace DataTypes
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Structure to define Area Information. 
	/// </summary>
	/// <remarks>
	/// Designed for serialisation purposes.
	/// </remarks>
	[Serializable]
	public struct OMSAreaID : Common.IUniqueKey, IDBInterface, IConvertible, IComparable
	{
		/// <summary>
		/// Length the Area Name (UTF-8 Encoded) is allowed to take up
		/// </summary>
		static private int s_nLength = 50;

		/// <summary>
		/// OMSAreaID (UTF-8 Encoded)
		/// </summary>
		[MarshalAs( UnmanagedType.ByValArray,
			SizeConst = 50,
			ArraySubType = UnmanagedType.U1 )]
		public Byte[] m_ByteArray;

		/// <summary>
		/// Used to retrieve the Length (UTF-8 Encoded)
		/// </summary>
		/// <returns></returns>
		static public int Length
		{
			// The SizeConst on m_ByteArray repeats this value of 50, so the two must be changed
			// together or marshalling and conversion will disagree on the buffer size.
			get 
			{
				// The limit is 50 bytes; names are stored as ASCII, one byte per character.
				return s_nLength; 
			}
		}

		/// <summary>
		/// Gets/Sets the Property Area Id as a given string
		/// </summary>
		public string StringConversion
		{
			get
			{
				return ByteStringHelper.Instance.GetString(m_ByteArray ); 
			}
			set
			{
				// The helper clears the existing buffer and writes the new text into it.
				ByteStringHelper.Instance.SetString(ref m_ByteArray, value, s_nLength );
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sAreaName"></param>
		public OMSAreaID( string sAreaName )
		{
			// The helper below writes into this buffer.
			m_ByteArray = new byte[OMSAreaID.Length];

			//StringToUTF8ByteArray
			ByteStringHelper.Instance.SetString(ref m_ByteArray, sAreaName, s_nLength );
		}

		/// <summary>
		/// Implicit conversion from string to OMSAreaID
		/// </summary>
		/// <param name="sAreaName"></param>
		/// <returns></returns>
		static public implicit operator OMSAreaID( string sAreaName )
		{
			// Each implicit conversion allocates a new buffer, so a string used as a key converts
			// at every use.
			return new OMSAreaID( sAreaName );
		}

		/// <summary>
		/// Overloaded Index operator to return Byte array indices
		/// </summary>
		public Byte this[ int index ]
		{
			get
			{
				//This will raise exceptions in the event we exceed our bounds
				try
				{
					// An index outside 0 to 49 raises IndexOutOfRangeException to the caller.
					return m_ByteArray[index];
				}
				catch( IndexOutOfRangeException e )
				{
					throw e;
				}
			}
			set
			{
				try
				{
					m_ByteArray[index] = value;
				}
				catch ( IndexOutOfRangeException e )
				{
					throw e;
				}
			}
		}

		/// <summary>
		/// Implicit Conversion to string
		/// </summary>
		/// <param name="stOMSAreaName"></param>
		/// <returns></returns>
		static public implicit operator string( OMSAreaID stOMSAreaName )
		{
			// The string comes from decoding the buffer through the shared ByteStringHelper.
			return stOMSAreaName.StringConversion;
		}

		/// <summary>
		/// Overridden derived method
		/// </summary>
		/// <returns></returns>
		public override Int32 GetHashCode()
		{
			// The hash comes from the decoded string, the same value Equals compares, so equal
			// keys always hash alike.
			return StringConversion.GetHashCode();
		}

		/// <summary>
		/// Overridden derived method
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals( object obj )
		{
			if( obj == null )
				return false;

			if( !( obj is OMSAreaID ) )
				return false;

			// Equality is an ordinal, case-sensitive comparison of the decoded text, not of the
			// raw 50 bytes.
			return StringConversion.Equals(
				( (OMSAreaID)obj ).StringConversion );
		}

		/// <summary>
		/// Overloaded operator ==
		/// </summary>
		/// <param name="stOMSAreaName1"></param>
		/// <param name="stOMSAreaName2"></param>
		/// <returns></returns>
		static public bool operator ==( OMSAreaID stOMSAreaName1, OMSAreaID stOMSAreaName2 )
		{
			return stOMSAreaName1.Equals( stOMSAreaName2 );
		}

		/// <summary>
		/// Overloaded operator ==
		/// </summary>
		/// <param name="stOMSAreaName"></param>
		/// <param name="sAreaName"></param>
		/// <returns></returns>
		static public bool operator ==( OMSAreaID stOMSAreaName, string sAreaName )
		{
			// Comparing against a null string returns false, because string.Equals(null) is false.
			return stOMSAreaName.StringConversion.Equals( sAreaName );
		}

		/// <summary>
		/// Overloaded operator !=
		/// </summary>
		/// <param name="stOMSAreaName1"></param>
		/// <param name="stOMSAreaName2"></param>
		/// <returns></returns>
		static public bool operator !=( OMSAreaID stOMSAreaName1, OMSAreaID stOMSAreaName2 )
		{
			return !stOMSAreaName1.Equals( stOMSAreaName2 );
		}

		/// <summary>
		/// Overloaded operator !=
		/// </summary>
		/// <param name="stOMSAreaName"></param>
		/// <param name="sAreaName"></param>
		/// <returns></returns>
		static public bool operator != ( OMSAreaID stOMSAreaName, string sAreaName )
		{
			// This is the exact negation of the string overload of ==, so a null string compares
			// as unequal.
			return !( stOMSAreaName.StringConversion.Equals( sAreaName ) );
		}

		/// <summary>
		/// Overridden derived method
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.StringConversion;
		}

		/// <summary>
		/// Explicit conversion from string
		/// </summary>
		/// <param name="sAreaName"></param>
		/// <returns></returns>
		static public OMSAreaID Parse( string sAreaName )
		{
			// Parse is the same as the constructor and never fails on format, since any string is
			// accepted.
			return new OMSAreaID( sAreaName );
		}

		/// <summary>
		/// IDBInterface implementation
		/// </summary>
		/// <returns></returns>
		public string ToDBString()
		{
			// The database form is the plain decoded name, identical to ToString.
			return this.StringConversion;
		}

		/// <summary>
		/// CompareTo implementation
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo( object obj )
		{
			// The argument must be a boxed OMSAreaID. Any other type throws InvalidCastException,
			// and null throws NullReferenceException on unboxing. String.CompareTo orders by the
			// current culture, whereas Equals is ordinal.
			return this.StringConversion.CompareTo( ( (OMSAreaID)obj ).StringConversion );
		}
		#region IConvertible Methods
		/// <summary>
		/// IConvertible Method - GetTypeCode
		/// </summary>
		/// <returns></returns>
		public TypeCode GetTypeCode() { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToBoolean
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public bool ToBoolean( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToByte
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public byte ToByte( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToChar
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public char ToChar( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToDateTime
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public DateTime ToDateTime( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToDecimal
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public decimal ToDecimal( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToDouble
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public double ToDouble( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToInt16
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public short ToInt16( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToInt32
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public int ToInt32( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToInt64
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public long ToInt64( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToSByte
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public sbyte ToSByte( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }           
		/// <summary>
		/// IConvertible Method - ToSingle
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public float ToSingle( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToString
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public string ToString( IFormatProvider provider ) { return this.StringConversion.ToString( provider ); }		
		/// <summary>
		/// IConvertible Method - ToType
		/// </summary>
		/// <param name="conversionType"></param>
		/// <param name="provider"></param>
		/// <returns></returns>
		public object ToType( Type conversionType, IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToUInt16
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public ushort ToUInt16( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToUInt32
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public uint ToUInt32( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		/// <summary>
		/// IConvertible Method - ToUInt64
		/// </summary>
		/// <param name="provider"></param>
		/// <returns></returns>
		public ulong ToUInt64( IFormatProvider provider ) { throw new Exception( "The method or operation is not supported." ); }
		#endregion
	}
}
