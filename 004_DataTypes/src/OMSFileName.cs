/*
 * Stores a piece of text in a fixed 520-byte buffer so the struct can be marshalled with an inline
 * byte array, while still being usable almost like a string. Text comes in through the
 * constructor, Parse or the implicit conversion from string, and each of these allocates a
 * full-size buffer that ByteStringHelper fills. Text goes out through StringConversion, which
 * ToString, ToDBString and the implicit string conversion all return. Equality, hashing and
 * ordering compare the decoded text, not the raw bytes, and every IConvertible member throws.
 */
#region Using in General

	using System;
	using Common;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

#endregion

namespace DataTypes
{
	#region Using in Run-time

	#endregion


	#region Interface Definition

	#endregion
	
	#region Enum Constants Definition

	#endregion

	
	#region OMSFileName Class Definition
	public struct OMSFileName : IDBInterface, IComparable, System.IConvertible
	{ 
		/// <summary>
		/// Buffer size in bytes, shared by the marshalling attribute, the Length property and every
		/// SetString call, so changing it also changes the native layout of the struct.
		/// </summary>
		private const int kstMaxLength = 520;

		/// <summary>
		/// When the struct is marshalled to unmanaged code, this array is laid out inline as
		/// kstMaxLength single bytes rather than as a pointer to a separate block.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=kstMaxLength,ArraySubType=UnmanagedType.U1)]
		
			
			public byte[] m_ByteArray;
		/// <summary>
		/// Reports the fixed buffer capacity of 520 bytes, not the length of any stored text.
		/// </summary>
		public static int Length { [MethodImpl(MethodImplOptions.NoInlining)]
										get {return kstMaxLength;} }

		#region OMSFileName

			/// <summary>
			/// The getter reads whatever bytes are currently in the array. A default-constructed
			/// struct has a null array, which reads as empty.
			/// </summary>
			public string StringConversion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return ByteStringHelper.Instance.GetString(m_ByteArray); }
			// Passes the field by ref together with the kstMaxLength cap, so the helper can write
			// into the buffer or replace it.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set	{ ByteStringHelper.Instance.SetString(ref m_ByteArray, value, kstMaxLength); }
		}
		#endregion

		/// <summary>
		/// Each instance built from a string starts with its own new buffer, so two instances made
		/// this way never share storage.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSFileName(string sRemarks)
		{
			// The helper on the next line clears this buffer and writes the text into it.
			m_ByteArray = new byte[kstMaxLength];

			ByteStringHelper.Instance.SetString(ref m_ByteArray, sRemarks, kstMaxLength);
		}

		/// <summary>
		/// Lets a string be assigned wherever an OMSFileName is expected; each such assignment
		/// allocates a new 520-byte buffer through the constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		// Implicit
		public static implicit operator OMSFileName(string sRemarks)
		{
			return (new OMSFileName(sRemarks));
		}

		/// <summary>
		/// Gives raw access to single bytes of the buffer without going through the helper. For a
		/// buffer made by the constructor, valid indexes run from 0 to 519, and any other index
		/// makes the array access throw, which the catch blocks pass on to the caller.
		/// </summary>
		public byte this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ 
				try 
				{ 
					return m_ByteArray[index];
				}
				catch (Exception e)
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
				catch (Exception e)
				{
					throw e;
				}
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator string(OMSFileName stOMSFileName)
		{
			return stOMSFileName.StringConversion;
		}

		/// <summary>
		/// Hashes the decoded text, matching Equals, so two instances holding the same text get the
		/// same hash even when their buffers are different arrays.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{ 
			return StringConversion.GetHashCode(); 
		}

		/// <summary>
		/// Any object that is not a boxed OMSFileName, including a plain string, counts as unequal
		/// here; use the string overload of == to compare against text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if ((obj==null) || (!(obj is OMSFileName)))
				return(false);

			return(StringConversion == ((OMSFileName)obj).StringConversion);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSFileName stOMSFileName1, OMSFileName stOMSFileName2)
		{
			return(stOMSFileName1.Equals(stOMSFileName2));
		}

		/// <summary>
		/// Uses ordinal string equality on the decoded text, so "a.txt" and "A.TXT" are not equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSFileName stOMSFileName, string sRemarks)
		{
			return(stOMSFileName.StringConversion == sRemarks);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSFileName stOMSFileName1, OMSFileName stOMSFileName2)
		{
			return(!stOMSFileName1.Equals(stOMSFileName2));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSFileName stOMSFileName, string sRemarks)
		{
			return(!(stOMSFileName.StringConversion == sRemarks));
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return (StringConversion);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSFileName Parse(string sRemarks)
		{
			return(new OMSFileName(sRemarks));
		}

        /// <summary>
        /// Returns the same text as ToString; no quoting or escaping is added here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return (StringConversion);
        }

        /// <summary>
        /// Orders by the decoded text using the culture-sensitive String.CompareTo, which differs
        /// from the ordinal test used by ==. A null obj or an object of any other type makes the
        /// cast throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(object obj)
		{
			return(StringConversion.CompareTo(((OMSFileName)obj).StringConversion));
		}
		


        /// <summary>
        /// Every IConvertible member from here down throws an Exception with a fixed message, so
        /// Convert.ToXxx calls on this struct fail; read the text through ToString or the implicit
        /// string conversion instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            throw new Exception("7ACD0B1A59E61E23D103ECB379636FA2");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("480D982C36E27891CFED92A42F63B875");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("91C22B48A4663283693FA19271B089B4");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("51E9B8D1E163328B33ABEDC65BD88441");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("E08A7B615E26E019FFDBFC03B9227A0B");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("AFDC7E0702071E2931C23C79EF6665F9");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("BA2DEC058FA3CA826E1FEC2505BADB2F");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception("4202C1273817F9838295A75966F35491");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception("375CD72CEBDECF4AE24292102B1E65B1");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception("B06613166CA2DB41DB6239AA02DC673B");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("F6CE8997EB1A2B8991D74FE58B223E53");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("C533CF40C754481753A059CDC47DE605");
        }

        /// <summary>
        /// Unlike the parameterless ToString, this overload throws, so any formatting path that
        /// passes a provider cannot get at the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            throw new Exception("2137B6A0954FDCD2529681C1E625EB46");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("4C22A1C95806B084DF1AD5340CFB0C54");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception("FD6DA31B4764E63167F123DD37FB861F");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception("3F39CF44F89B554A2DC01F8702370FD0");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception("524E906C619BEB9BB39F5F6D38E17A70");
        }
    }

#endregion
}
