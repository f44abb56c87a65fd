using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Common;


namespace DataTypes
{
	/// <summary>
	/// Telephone No
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	[Serializable]
	public struct OMSSTDPhoneCode : IDBInterface, IComparable, IConvertible
	{
		//Length of the STD Phone Code
		private const int m_nLength = 6;

		//Fields
		//There is not need to implement IDisposable
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U1)]
		public Byte[] m_ByteArray;

		//Properties
		/// <summary>
		/// Length of the attribute within the struct
		/// </summary>
		//Readonly, doesnot need to implement IDisposable
		public static int Length
		{
			// Length is a fixed six, and it is the same value passed to String_To_ByteArray, so
			// the array size and the conversion width stay in step.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return m_nLength; }
		}

		/// <summary>
		/// Used internally for string conversion
		/// </summary>
		//This does not need to implement IDisposable
		public String StringConversion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return ByteStringHelper.Instance.GetString(m_ByteArray); }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set { ByteStringHelper.Instance.SetString(ref m_ByteArray, value, m_nLength); }
		}
		/// <summary>
		/// OMSSTDPhoneCode: Public Constructor
		/// </summary>
		/// <param name="sTelephoneNo"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSSTDPhoneCode(String sTelephoneNo)
		{
			// The array is allocated at Length bytes to match the six-byte marshalled layout. A
			// default-constructed struct has a null array until a constructor or the setter fills
			// it.
			m_ByteArray = new Byte[Length];
			// String_To_ByteArray writes the text into the six-byte buffer with m_nLength as the
			// limit, so every value built from text shares the same width.
			ByteStringHelper.Instance.SetString(ref m_ByteArray, sTelephoneNo, m_nLength);
		}

		/// <summary>
		/// OMSSTDPhoneCode: string implicit to OMSSTDPhoneCode
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSSTDPhoneCode(String sTelephoneNo)
		{
			return new OMSSTDPhoneCode(sTelephoneNo);
		}

		/// <summary>
		/// Byte array indexer
		/// </summary>
		public Byte this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// An index outside 0 to 5, or a struct whose array was never allocated, makes
					// this access throw.
					return m_ByteArray[index];
				}
				catch (Exception oEx)
				{
					// Rethrowing with "throw oEx" resets the stack trace, so the trace starts at
					// this getter and not at the array access.
					throw oEx;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					m_ByteArray[index] = value;
				}
				catch (Exception oEx)
				{
					// As in the getter, the stack trace of the rethrown exception starts here.
					throw oEx;
				}
			}
		}

		/// <summary>
		/// OMSSTDPhoneCode: OMSSTDPhoneCode implicit to string
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator String(OMSSTDPhoneCode stOMSSTDPhoneCode)
		{
			// The string is rebuilt from the byte array on every conversion, so later indexer
			// writes are reflected in it.
			return stOMSSTDPhoneCode.StringConversion;
		}

		#region Comparison Operators

		/// <summary>
		/// OMSSTDPhoneCode: GetHashCode
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Int32 GetHashCode()
		{
			// The hash is taken from the converted string, the same value Equals compares, so
			// equal codes give equal hashes.
			return (StringConversion.GetHashCode());
		}


		/// <summary>
		/// OMSSTDPhoneCode: Equals
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Boolean Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (!(obj is OMSSTDPhoneCode))
			{
				return false;
			}

			// Equality is ordinal string equality of the converted text, not a byte-by-byte
			// comparison of the arrays.
			return (StringConversion.Equals(((OMSSTDPhoneCode)obj).StringConversion));
		}
		/// <summary>
		/// OMSSTDPhoneCode: ==
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSSTDPhoneCode stOMSSTDPhoneCode1, OMSSTDPhoneCode stOMSSTDPhoneCode2)
		{
			return (stOMSSTDPhoneCode1.Equals(stOMSSTDPhoneCode2));
		}


		/// <summary>
		/// OMSSTDPhoneCode: ==
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSSTDPhoneCode stOMSSTDPhoneCode, String sTelephoneNo)
		{
			// When sTelephoneNo is null, String.Equals returns false and this returns false, so
			// the != overload returns true.
			return (stOMSSTDPhoneCode.StringConversion.Equals(sTelephoneNo));
		}

		/// <summary>
		/// OMSSTDPhoneCode: !=
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSSTDPhoneCode stOMSSTDPhoneCode1, OMSSTDPhoneCode stOMSSTDPhoneCode2)
		{
			return (!stOMSSTDPhoneCode1.Equals(stOMSSTDPhoneCode2));
		}


		/// <summary>
		/// OMSSTDPhoneCode: !=
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSSTDPhoneCode stOMSSTDPhoneCode, String sTelephoneNo)
		{
			return (!stOMSSTDPhoneCode.StringConversion.Equals(sTelephoneNo));
		}


		#endregion

		#region String Conversion Functions

		/// <summary>
		/// OMSSTDPhoneCode: Used for string conversion.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override String ToString()
		{
			return (StringConversion);
		}

		/// <summary>
		/// OMSSTDPhoneCode: Static Parse command.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSSTDPhoneCode Parse(String sTelephoneNo)
		{
			return (new OMSSTDPhoneCode(sTelephoneNo));
		}

		/// <summary>
		/// OMSSTDPhoneCode: database string conversion call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public String ToDBString()
		{
			return (StringConversion);
		}


		#endregion

		#region IComparable Members

		/// <summary>
		/// OMSSTDPhoneCode: CompareTo
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Int32 CompareTo(Object obj)
		{
			// The cast throws when obj is null or not an OMSSTDPhoneCode. The comparison itself is
			// culture-sensitive String.CompareTo, not ordinal.
			return StringConversion.CompareTo(((OMSSTDPhoneCode)obj).StringConversion);
		}

		#endregion

		#region IConvertible Members

		/// <summary>
		/// OMSSTDPhoneCode: Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TypeCode GetTypeCode()
		{
			// Every IConvertible member except ToString(IFormatProvider) throws, so
			// Convert.ChangeType on this type fails for any other target.
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Boolean ToBoolean(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Byte ToByte(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Char ToChar(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime ToDateTime(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Decimal ToDecimal(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Double ToDouble(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Int16 ToInt16(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Int32 ToInt32(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Int64 ToInt64(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SByte ToSByte(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Single ToSingle(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : String conversion using the format provider
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public String ToString(IFormatProvider provider)
		{
			// String.ToString(IFormatProvider) returns the same string, so the provider has no
			// effect on the result.
			return (StringConversion.ToString(provider));
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Object ToType(Type conversionType, IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UInt16 ToUInt16(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UInt32 ToUInt32(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		/// <summary>
		/// OMSSTDPhoneCode : Conversion not supported
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UInt64 ToUInt64(IFormatProvider provider)
		{
			throw new Exception(DATATYPECONSTANTS.CDNI);
		}

		#endregion
	}
}
