/*
 * Wraps a text value as a 40-byte buffer, using the same conversion, equality and parsing pattern
 * as OMSAdhocChargeID. Every path that stores text goes through ByteStringHelper with MAXLEN as
 * the limit, and every comparison works on the decoded string using ordinal equality. Unlike
 * OMSAdhocChargeID, the buffer carries no marshalling attribute, and the struct adds Dispose,
 * which drops its buffer reference.
 */
using System;
using Common;

namespace DataTypes
{
	[Serializable()]
    public struct OMSValueString : IDisposable
	{
		/// <summary>
		/// The array is a reference that every copy of the struct shares, so a write through one
		/// copy's indexer shows in all of them.
		/// </summary>
		public Byte[] m_ByteArray;

		private const int MAXLEN = 40;
		
		//Array Length
		public static int Length
		{
			get { return MAXLEN; }
		}

		public String StringConversion
		{
			get { return ByteStringHelper.Instance.GetString(m_ByteArray);}
			set { ByteStringHelper.Instance.SetString(ref m_ByteArray,value,MAXLEN);}
		}
		public OMSValueString(string sTransReplyText) 
		{
			// Allocates a new 40-byte array on every construction, including through the implicit
			// string conversion and Parse.
			m_ByteArray = new Byte[Length];
			ByteStringHelper.Instance.SetString(ref m_ByteArray,sTransReplyText,MAXLEN);
		}
		
		//Implicit constructor for string
		public static implicit operator OMSValueString(string sTransReplyText)
		{
			return new OMSValueString(sTransReplyText);
		}

		/// <summary>
		/// Valid indexes on a constructed value are 0 to 39, and any index outside that range
		/// rethrows IndexOutOfRangeException. After Dispose, any access through this copy throws
		/// NullReferenceException.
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
		public static implicit operator String(OMSValueString stOMSTransReplyText)
		{
			return stOMSTransReplyText.StringConversion;
		}

		public override Int32 GetHashCode()
		{
			return StringConversion.GetHashCode ();
		}

		public override bool Equals(Object obj)
		{
			if (obj == null) 
				return false;

			if (!(obj is OMSValueString)) 
				return false;

			// Equality depends only on the decoded text, and GetHashCode hashes that same string,
			// so equal values hash equally.
			return StringConversion.Equals (((OMSValueString)obj).StringConversion);
		}

		public static bool operator== (OMSValueString stOMSTransReplyText1, OMSValueString stOMSTransReplyText2)
		{
			return stOMSTransReplyText1.Equals (stOMSTransReplyText2);
		}

		public static bool operator== (OMSValueString stOMSTransReplyText, string sTransReplyText)
		{
			return stOMSTransReplyText.StringConversion.Equals(sTransReplyText);
		}

		public static bool operator!= (OMSValueString stOMSTransReplyText1, OMSValueString stOMSTransReplyText2)
		{
			return !stOMSTransReplyText1.Equals (stOMSTransReplyText2);
		}

		public static bool operator!= (OMSValueString stOMSTransReplyText, string sTransReplyText)
		{
			return !stOMSTransReplyText.StringConversion.Equals(sTransReplyText);
		}

		public override String ToString()
		{			
			return StringConversion;
		}

        public static OMSValueString Parse(string sTransReplyText)
        {
            return new OMSValueString(sTransReplyText);
        }

		// IDisposable implementation
		public void Dispose()
		{
			// Clears only this copy's field, while other copies of the struct still reference the
			// same array. Nothing else is released.
			m_ByteArray=null;
		}
    }
}
