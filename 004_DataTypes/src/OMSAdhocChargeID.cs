/*
 * Wraps an identifier as a fixed 10-byte buffer that can be marshalled inline, converting to and
 * from text through ByteStringHelper with MAXLEN as the limit. The constructor, the implicit
 * string conversion and Parse all allocate a fresh 10-byte array and fill it through the helper,
 * and every read goes back through StringConversion. Equality, hashing, ordering and ToString all
 * work on the decoded string rather than the raw bytes, so they stay consistent with each other.
 * Most IConvertible members throw, so converting through a string is the supported path.
 */
using System;
using System.Runtime.InteropServices;
using Common;

namespace DataTypes
{
	[Serializable()]
	public struct OMSAdhocChargeID : IUniqueKey, IDBInterface, IConvertible, IComparable
	{
        /// <summary>
        /// Marshalled as an inline array of exactly MAXLEN unsigned bytes. Because an array is a
        /// reference inside a struct, copies of the struct share this array, so a write through one
        /// copy's indexer also shows in the others.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXLEN, ArraySubType = UnmanagedType.U1)]
		public Byte[] m_ByteArray;

		private const int MAXLEN = 10;
        public static int Length
        {
            get { return MAXLEN; }
        }
		public String StringConversion
		{
			get { return ByteStringHelper.Instance.GetString(m_ByteArray);}
			set { ByteStringHelper.Instance.SetString(ref m_ByteArray,value,MAXLEN);}
		}
        
		public OMSAdhocChargeID(string sAdhocChargeID) 
		{
			// Always allocates a new Length-sized array before the helper fills it, so a freshly
			// constructed value does not share its buffer with any other value until it is copied.
			m_ByteArray = new Byte[Length];
			ByteStringHelper.Instance.SetString(ref m_ByteArray,sAdhocChargeID,MAXLEN);
		}
		
		//Implicit constructor for string
		public static implicit operator OMSAdhocChargeID(string sAdhocChargeID)
		{
			return new OMSAdhocChargeID(sAdhocChargeID);
		}

		/// <summary>
		/// Gives direct byte access to the buffer. An index outside 0 to 9 makes the array access
		/// throw IndexOutOfRangeException, which the catch rethrows.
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


		//Implicitly convert it into a string 
		public static implicit operator String(OMSAdhocChargeID stOMSAdhocChargeID)
		{
			return stOMSAdhocChargeID.StringConversion;
		}

		public override Int32 GetHashCode()
		{
			return StringConversion.GetHashCode ();
		}

		public override bool Equals(Object obj)
		{
			if (obj == null) 
				return false;

			if (!(obj is OMSAdhocChargeID)) 
				return false;

			// Compares the decoded strings with ordinal string equality, so two values are equal
			// whenever StringConversion returns the same text. GetHashCode hashes that same
			// string, so equal values always produce equal hashes.
			return StringConversion.Equals (((OMSAdhocChargeID)obj).StringConversion);
		}

		public static bool operator== (OMSAdhocChargeID stOMSAdhocChargeID1, OMSAdhocChargeID stOMSAdhocChargeID2)
		{
			return stOMSAdhocChargeID1.Equals (stOMSAdhocChargeID2);
		}

		public static bool operator== (OMSAdhocChargeID stOMSAdhocChargeID, string sAdhocChargeID)
		{
			// Lets a value be compared directly with a string, using ordinal equality on the
			// decoded text.
			return stOMSAdhocChargeID.StringConversion.Equals(sAdhocChargeID);
		}

		public static bool operator!= (OMSAdhocChargeID stOMSAdhocChargeID1, OMSAdhocChargeID stOMSAdhocChargeID2)
		{
			return !stOMSAdhocChargeID1.Equals (stOMSAdhocChargeID2);
		}

		public static bool operator!= (OMSAdhocChargeID stOMSAdhocChargeID, string sAdhocChargeID)
		{
			return !stOMSAdhocChargeID.StringConversion.Equals(sAdhocChargeID);
		}

		public override String ToString()
		{			
			return StringConversion;
		}

        public static OMSAdhocChargeID Parse(string sAdhocChargeID)
        {
            return new OMSAdhocChargeID(sAdhocChargeID);
        }

        public string ToDBString()
        {
            return StringConversion;
        }

        // IUniqueKey implementation
		public int CompareTo(Object obj)
		{
			// The argument must be an OMSAdhocChargeID, because any other object, including null,
			// makes the cast throw before any comparison happens. Ordering follows
			// String.CompareTo, which is culture-sensitive.
			return StringConversion.CompareTo(((OMSAdhocChargeID)obj).StringConversion);
		}

		// IConvertible implementation
		public TypeCode GetTypeCode()
		{
			// Every IConvertible member here throws a plain Exception except
			// ToString(IFormatProvider). Any conversion through Convert that reaches one of these
			// members therefore fails, so convert the value to a string first.
			throw new Exception("Implicitly convert to type first");
		}
		
		public bool ToBoolean(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public byte ToByte(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public char ToChar(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public DateTime ToDateTime(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public decimal ToDecimal(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public double ToDouble(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public Int16 ToInt16(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public Int32 ToInt32(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public Int64 ToInt64(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public sbyte ToSByte(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public float ToSingle(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public string ToString(IFormatProvider provider)
		{
			// Delegates to String.ToString(IFormatProvider), which returns the same decoded text.
			return StringConversion.ToString(provider);
		}
		
		public object ToType(Type conversionType, IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public ushort ToUInt16(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public UInt32 ToUInt32(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
		
		public UInt64 ToUInt64(IFormatProvider provider)
		{
			throw new Exception("Implicitly convert to type first");
		}
    }
}
