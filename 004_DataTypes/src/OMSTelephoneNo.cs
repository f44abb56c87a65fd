/*
 * Stores a telephone number in a 34-byte buffer laid out for marshalling, with ByteStringHelper
 * converting between those bytes and a string through StringConversion. Construction and the
 * implicit conversion from string write through that helper. Equality, hashing, ordering, ToString
 * and ToDBString all read the decoded string rather than comparing the byte arrays. The indexer
 * reads and writes single raw bytes. Only the constructor allocates the buffer, so a default
 * instance starts with a null array.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace DataTypes
{
  [Serializable()]
	public struct OMSTelephoneNo : IDBInterface, IComparable, IConvertible
	{
		private const int m_iLength = 34;
    /// <summary>
    /// ByValArray with U1 elements places 34 bytes inline in the unmanaged layout instead of a
    /// pointer to an array.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = m_iLength, ArraySubType = UnmanagedType.U1)]
		public byte[] m_ByteArray;

		public static int Length
		{
			get{return m_iLength;}
		}

		public string StringConversion
		{
			get
			{
				return ByteStringHelper.Instance.GetString(m_ByteArray);
			}
			// The buffer is passed by ref together with the 34-byte limit, so the helper can write
			// into the array or replace it.
			set
			{
				ByteStringHelper.Instance.SetString(ref m_ByteArray, value, m_iLength);
			}
		}

		public OMSTelephoneNo(string sTelephoneNo)
		{
			// The array is allocated before SetString so the helper receives a buffer of the full
			// marshalled size.
			m_ByteArray = new byte[Length];
			ByteStringHelper.Instance.SetString(ref m_ByteArray, sTelephoneNo, m_iLength);
		}

    public static implicit operator OMSTelephoneNo(string sTelephoneNo)
    {
      return new OMSTelephoneNo(sTelephoneNo);
    }

		/// <summary>
		/// Works on raw bytes, not characters; an index outside 0 to 33, or any index on a default
		/// instance whose array is null, raises the runtime's exception, which is thrown on to the
		/// caller.
		/// </summary>
		public byte this[int index]
		{
			get 
      {
        try
        {
          return this.m_ByteArray[index];
        }
        catch(Exception e)
        {
          throw e;
        }
      }
			set 
      {
        try
        {
          this.m_ByteArray[index] = value;
        }
        catch(Exception e)
        {
          throw e;
        }
      }
		}
	
		public static implicit operator string(OMSTelephoneNo stOMSTelephoneNo)
		{
			return stOMSTelephoneNo.StringConversion;
		}

		/// <summary>
		/// The hash comes from the same decoded string that Equals compares, so equal numbers give
		/// equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return this.StringConversion.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if(obj == null)
			{
				return false;
			}

			if(!(obj is OMSTelephoneNo))
			{
				return false;
			}
			return this.StringConversion.Equals(((OMSTelephoneNo)obj).StringConversion);
		}

		public static bool operator ==(OMSTelephoneNo stOMSTelephoneNo1, OMSTelephoneNo stOMSTelephoneNo2)
		{
			return stOMSTelephoneNo1.Equals(stOMSTelephoneNo2);
		}

		/// <summary>
		/// string.Equals compares ordinally and returns false for a null string, so == with null is
		/// false and != with null is true.
		/// </summary>
		public static bool operator ==(OMSTelephoneNo stOMSTelephoneNo, string sTelephoneNo)
		{
			return stOMSTelephoneNo.StringConversion.Equals(sTelephoneNo);
		}
		
		public static bool operator !=(OMSTelephoneNo stOMSTelephoneNo1, OMSTelephoneNo stOMSTelephoneNo2)
		{
			return !stOMSTelephoneNo1.Equals(stOMSTelephoneNo2);
		}		

		public static bool operator !=(OMSTelephoneNo stOMSTelephoneNo, string sTelephoneNo)
		{
			return !stOMSTelephoneNo.StringConversion.Equals(sTelephoneNo);
		}		

		public override string ToString()
		{
			return this.StringConversion;
		}

		public static OMSTelephoneNo Parse(string sTelephoneNo)
		{
			return new OMSTelephoneNo(sTelephoneNo);
		}

		public string ToDBString()
		{
			return this.StringConversion;
		}

		#region IComparable Members

		/// <summary>
		/// obj must be a boxed OMSTelephoneNo, because a null or any other type makes the cast
		/// throw; ordering then follows string.CompareTo, which is culture-sensitive.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.StringConversion.CompareTo(((OMSTelephoneNo)obj).StringConversion);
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

		/// <summary>
		/// A string's ToString(IFormatProvider) returns the string itself, so the provider does not
		/// change the result.
		/// </summary>
		public string ToString(IFormatProvider provider)
		{
			return this.StringConversion.ToString(provider);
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

	}
}
