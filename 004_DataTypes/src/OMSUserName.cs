/*
 * Represents a user name as a fixed 12-byte buffer that can be marshalled inline, with text read
 * and written through ByteStringHelper. Strings enter through the constructor, the implicit
 * conversion or Parse, and each of these allocates the buffer and hands it to the helper.
 * Equality, hashing, comparison, ToString, ToDBString and the conversion to string all decode the
 * buffer through StringConversion rather than comparing bytes. The indexer gives raw byte access
 * to the same buffer. Of the IConvertible members, only ToString(IFormatProvider) succeeds; the
 * rest throw.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.Serialization;
using Common;


namespace DataTypes
{
    /// <summary>
    /// OMSUserName (CHAR(12))
    /// This type represent a user name on OMS
    /// </summary>
    [Serializable]
    public struct OMSUserName : IDBInterface, IComparable, IConvertible
    {
        /// <summary>
        /// Exposes the fixed buffer size, 12, which the constructor uses to allocate the array.
        /// </summary>
        public static int Length
        {
            get
            {
                return g_nSize;
            }
        }

        /// <summary>
        /// Marshalled as 12 inline unsigned bytes. Copying the struct copies only the array
        /// reference, so byte writes through one copy are seen by every copy sharing that array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = g_nSize, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;

        /// <summary>
        /// Reads and writes go through m_ByteArray, so the text form is
        /// what the byte field holds, not the string first given.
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
                ByteStringHelper.Instance.SetString(ref m_ByteArray, value, g_nSize);
            }
        }
		
        private const int g_nSize = 12;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSUserName(string sUserName)
		{
			Trace.Assert(true);
			m_ByteArray = new byte[Length];
			// The buffer is passed by ref, so the helper can replace the array as well as fill it.
			ByteStringHelper.Instance.SetString(ref m_ByteArray, sUserName, g_nSize);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSUserName(string sUserName)
		{
			return new OMSUserName(sUserName);
		}

		public byte this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Any exception from the array access is rethrown to the caller. Examples are an
				// index past the array's end, or a null array on a default(OMSUserName) that never
				// went through the constructor.
				try
				{
					return m_ByteArray[index];
				}
				catch (System.Exception e)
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
				catch (System.Exception e)
				{
					throw e;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator string(OMSUserName stOMSUserName)
		{
			return stOMSUserName.StringConversion;
		}

		/// <summary>
		/// Hashes the decoded string, matching Equals, so two values that decode to the same text
		/// hash alike.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return StringConversion.GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (!(obj is OMSUserName))
				return false;

			return StringConversion.Equals(((OMSUserName)obj).StringConversion);
		}

		/// <summary>
		/// Delegates to Equals, so two values are equal when their decoded text matches, not their
		/// byte arrays.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSUserName stOMSUserName1, OMSUserName stOMSUserName2)
		{
			return stOMSUserName1.Equals(stOMSUserName2);
		}

		/// <summary>
		/// Compares the decoded text to a plain string with ordinal String.Equals. A null string
		/// compares unequal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSUserName stOMSUserName, string sUserName)
		{
			return stOMSUserName.StringConversion.Equals(sUserName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSUserName stOMSUserName1, OMSUserName stOMSUserName2)
		{
			return !stOMSUserName1.Equals(stOMSUserName2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSUserName stOMSUserName, string sUserName)
		{
			return !stOMSUserName.StringConversion.Equals(sUserName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return this.StringConversion;
		}

		/// <summary>
		/// Same as the constructor and the implicit conversion from string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSUserName Parse(string sUserName)
		{
			return new OMSUserName(sUserName);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return StringConversion;
        }

        #region IComparable Members

        /// <summary>
        /// The cast throws InvalidCastException when obj is another type, and unboxing a null
        /// throws NullReferenceException, so only OMSUserName arguments work. Ordering comes from
        /// String.CompareTo, which is culture-sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            return StringConversion.CompareTo(((OMSUserName)obj).StringConversion);
        }

        #endregion

        #region IConvertible Members

        /// <summary>
        /// Throws a plain Exception, as does every conversion below except
        /// ToString(IFormatProvider), so Convert.ChangeType and the typed Convert calls fail on
        /// this type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            throw new Exception("B4Q4A6BPSds4");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("gPcuJ59obWLM");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("umrY8xtGOYMI");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("TXKpXHcDKfud");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("UBrnA8cwg5SG");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("A1PuZEcTuWey");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("pP1heTcKUMqM");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int16 ToInt16(IFormatProvider provider)
        {
            throw new Exception("efGAV1c7Lzjq");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int32 ToInt32(IFormatProvider provider)
        {
            throw new Exception("OrWuytcT5IzR");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int64 ToInt64(IFormatProvider provider)
        {
            throw new Exception("cpdUNzcRIy3P");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SByte ToSByte(IFormatProvider provider)
        {
            throw new Exception("IDpjxTcvn94q");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Single ToSingle(IFormatProvider provider)
        {
            throw new Exception("NaNoFBc5UQmj");
        }

        /// <summary>
        /// String.ToString(IFormatProvider) returns the string itself, so the provider has no
        /// effect on the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            return StringConversion.ToString(provider);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("CjBPkMc1Jjtx");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UInt16 ToUInt16(IFormatProvider provider)
        {
            throw new Exception("QPTsEYcDhdJC");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UInt32 ToUInt32(IFormatProvider provider)
        {
            throw new Exception("VtTtKacqKW8t");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UInt64 ToUInt64(IFormatProvider provider)
        {
            throw new Exception("qmxcjEcvld1T");
        }

        #endregion
    }
}
