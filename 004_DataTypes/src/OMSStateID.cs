/*
 * Holds a state identifier in a fixed 50-byte array that marshals inline, with reads and writes
 * going through ByteStringHelper via StringConversion. The constructor, the implicit cast from
 * string and Parse all allocate the array and encode the text. The implicit cast to string,
 * ToString, ToDBString and ToString(provider) all return the decoded text. Of the IConvertible
 * members only ToString(provider) returns a value; the rest throw.
 */
using System;
using System.Runtime.InteropServices;
using Common;
using System.Text;
using System.Data;


namespace DataTypes
{
	/// <summary>
	/// Fixed 50-byte ASCII identifier. Equality, hashing and ordering all go through the decoded
	/// string, which ends at the first zero byte, so the padding takes no part.
	/// </summary>
	[Serializable]
	public struct OMSStateID : IUniqueKey, IDBInterface, IConvertible, IComparable
	{
    	/// <summary>
    	/// Size of the byte buffer and of the unmanaged inline array. Length exposes it, and both
    	/// the constructor and the StringConversion setter pass it to SetString as the limit.
    	/// </summary>
    	const int State_Length = 50;
		/// <summary>
		/// Marshals as 50 single bytes laid out inline in the unmanaged struct rather than as a
		/// pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=State_Length, ArraySubType=UnmanagedType.U1)]
    	public byte[] m_ByteArray;
        
        public static int Length
		{
            get
            {
                return State_Length;
            }
		}
        
        public string StringConversion
        {
            get
            {
                // Decodes up to the first zero byte, so trailing padding is left out. A
                // default-constructed struct has a null array and reads as empty.
                return ByteStringHelper.Instance.GetString(m_ByteArray);
            }
            // Passes the field by ref, so the helper can write into this instance's buffer or
            // replace it, with State_Length as the limit.
            set
            {                
                ByteStringHelper.Instance.SetString(ref m_ByteArray, value, State_Length);
            }
        }

        public OMSStateID(string sStateID)
		{
            // A struct constructor must assign every field before use, and this also hands the
            // helper a ready 50-byte buffer to fill.
            m_ByteArray = new byte[OMSStateID.Length];

			ByteStringHelper.Instance.SetString(ref m_ByteArray, sStateID, State_Length);
		}

		/// <summary>
		/// OMSStateID complies to the standard C# nomenclature for cast operator.
		/// Thus it enables us to write OMSStateID ID = (OMSStateID) "NSW";
		/// </summary>
		static public implicit operator OMSStateID(string sStateID)
		{
			return new OMSStateID(sStateID);
		}
	

        /// <summary>
        /// Gives raw byte access to the buffer. An index outside the array, or a default instance
        /// with no array, throws, and the exception is rethrown to the caller.
        /// </summary>
        public byte this[int index]
        {
            get
            {
                try
                {
                    return m_ByteArray[index];
                }
                catch (Exception ex)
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
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        static public implicit operator string(OMSStateID stOMSStateID)
        {
			return stOMSStateID.StringConversion;
        }

        public override int GetHashCode()
        {
            // Hashes the same decoded text that Equals compares, so equal IDs always hash alike.
            return this.StringConversion.GetHashCode();
        }

        public override bool Equals(object obj)
        {
			if (obj == null) return false;

			if (!(obj is OMSStateID)) return false;

            // Ordinal, case-sensitive string comparison, so "nsw" and "NSW" are different IDs.
            return this.StringConversion.Equals(((OMSStateID)obj).StringConversion);
        }

        public static bool operator==(OMSStateID stOMSStateID1, OMSStateID stOMSStateID2)
        {		
			return stOMSStateID1.Equals(stOMSStateID2);
        }

        /// <summary>
        /// Compares the decoded string, padding left out, so (OMSStateID)"MH" == "MH" holds.
        /// </summary>
        public static bool operator==(OMSStateID stOMSStateID, string sStateID)
        {
			// A null string never matches, not even a default instance, which decodes to empty.
			return stOMSStateID.StringConversion.Equals(sStateID);
        }

        public static bool operator!=(OMSStateID stOMSStateID1, OMSStateID stOMSStateID2)
        {		
			return ! stOMSStateID1.Equals(stOMSStateID2);
        }

		public static bool operator!=(OMSStateID stOMSStateID, string sStateID)
		{
			return ! stOMSStateID.StringConversion.Equals(sStateID);
        }

        
        public override string ToString()
        {
            return this.StringConversion;
        }

		public static OMSStateID Parse(string sStateID)
		{
			return new OMSStateID(sStateID);
		}


        public string ToDBString()
        {
            return this.StringConversion;
        }         


        #region IComparable Members

        /// <summary>
        /// Orders by the decoded text with string.CompareTo, which is culture-sensitive, unlike the
        /// ordinal Equals. obj must be a boxed OMSStateID or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            return (this.StringConversion.CompareTo(((OMSStateID)obj).StringConversion));
        }

        #endregion
        

        #region IConvertible Members

        /// <summary>
        /// GetTypeCode throws too, so any caller that asks an IConvertible for its TypeCode before
        /// converting fails on this type.
        /// </summary>
        public TypeCode GetTypeCode()
        {
			throw new Exception(DATATYPECONSTANTS.k_GETTYPECODE_NOT_IMPLEMENTED);     
        }

        public bool ToBoolean(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOBOOLEAN_NOT_IMPLEMENTED);     
        }

        public byte ToByte(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOBYTE_NOT_IMPLEMENTED);     
        }

        public char ToChar(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOCHAR_NOT_IMPLEMENTED);     
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TODATETIME_NOT_IMPLEMENTED);     
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TODECIMAL_NOT_IMPLEMENTED);     
        }

        public double ToDouble(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TODOUBLE_NOT_IMPLEMENTED);     
        }

        public short ToInt16(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOINT16_NOT_IMPLEMENTED);     
        }

        public int ToInt32(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOINT32_NOT_IMPLEMENTED);     
        }

        public long ToInt64(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOINT16_NOT_IMPLEMENTED);     
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOSBYTE_NOT_IMPLEMENTED);     
        }

        public float ToSingle(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOSINGLE_NOT_IMPLEMENTED);     
        }

        public string ToString(IFormatProvider provider)
        {
            // Returns the decoded text itself; the provider has no effect on a string.
            return this.StringConversion.ToString(provider);
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOTYPE_NOT_IMPLEMENTED);     
        }

        public ushort ToUInt16(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOUINT16_NOT_IMPLEMENTED);     
        }

        public uint ToUInt32(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOUINT32_NOT_IMPLEMENTED);     
		}

        public ulong ToUInt64(IFormatProvider provider)
        {
			throw new Exception(DATATYPECONSTANTS.k_TOUINT64_NOT_IMPLEMENTED);
		}        

	#endregion
}
}
