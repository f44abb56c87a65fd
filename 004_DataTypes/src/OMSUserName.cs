using System;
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
        /// Fixed field width in bytes; the marshalled array and every string conversion are sized
        /// from this value.
        /// </summary>
        public static int Length
        {
            get
            {
                return g_nSize;
            }
        }

        /// <summary>
        /// Marshalled inline as exactly 12 single bytes so the struct matches the fixed CHAR(12)
        /// layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = g_nSize, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;

        /// <summary>
        /// Reads and writes go through m_ByteArray with TrimStyle.TrimStart, so the text form is
        /// what the byte field holds, not the string first given.
        /// </summary>
        public string StringConversion
        {
            [Ver]
            get
            {
                return (string)MarshallingHelper.ByteArraytoString(m_ByteArray, Util.TrimStyle.TrimStart);
            }
            [Ver]
            set
            {
                MarshallingHelper.StringToByteArray(ref m_ByteArray, value, g_nSize, System.Text.Encoding.ASCII,      
                Util.TrimStyle.TrimStart);
            }
        }
		
        /// <summary>
        /// Must stay a const because the MarshalAs attribute's SizeConst needs a compile-time
        /// value.
        /// </summary>
        private const int g_nSize = 12;

		[Ver]
		public OMSUserName(string sUserName)
		{
			Trace.Assert(true);
			// A default instance has a null m_ByteArray; only this constructor allocates the 12
			// bytes before they are filled.
			m_ByteArray = new byte[Length];
			MarshallingHelper.StringToByteArray(ref m_ByteArray, sUserName, g_nSize, System.Text.Encoding.ASCII,
			Util.TrimStyle.TrimStart);
		}

		[Ver]
		public static implicit operator OMSUserName(string sUserName)
		{
			return new OMSUserName(sUserName);
		}

		/// <summary>
		/// Raw byte access; an index outside 0..11 throws from the array access.
		/// </summary>
		public byte this[int index]
		{
			[Ver]
			get
			{
				try
				{
					return m_ByteArray[index];
				}
				catch (System.Exception e)
				{
					throw e;
				}
			}

			[Ver]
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

		[Ver]
		public static implicit operator string(OMSUserName stOMSUserName)
		{
			return stOMSUserName.StringConversion;
		}

		/// <summary>
		/// Hashes the converted string so that it agrees with Equals, which compares the converted
		/// strings rather than the bytes.
		/// </summary>
		[Ver]
		public override int GetHashCode()
		{
			return StringConversion.GetHashCode();
		}

		[Ver]
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// Only another OMSUserName can be equal; a plain string passed here returns false,
			// unlike the == overload that takes a string.
			if (!(obj is OMSUserName))
				return false;

			return StringConversion.Equals(((OMSUserName)obj).StringConversion);
		}

		[Ver]
		public static bool operator ==(OMSUserName stOMSUserName1, OMSUserName stOMSUserName2)
		{
			return stOMSUserName1.Equals(stOMSUserName2);
		}

		[Ver]
		public static bool operator ==(OMSUserName stOMSUserName, string sUserName)
		{
			// Compares against the converted text, so the string must match it exactly, as
			// trimmed; a null sUserName gives false.
			return stOMSUserName.StringConversion.Equals(sUserName);
		}

		[Ver]
		public static bool operator !=(OMSUserName stOMSUserName1, OMSUserName stOMSUserName2)
		{
			return !stOMSUserName1.Equals(stOMSUserName2);
		}

		[Ver]
		public static bool operator !=(OMSUserName stOMSUserName, string sUserName)
		{
			return !stOMSUserName.StringConversion.Equals(sUserName);
		}

		[Ver]
		public override string ToString()
		{
			return this.StringConversion;
		}

		[Ver]
		public static OMSUserName Parse(string sUserName)
		{
			return new OMSUserName(sUserName);
		}

        [Ver]
        public string ToDBString()
        {
            return StringConversion;
        }

        #region IComparable Members

        /// <summary>
        /// Casts without checking, so a null or a value of another type throws instead of returning
        /// an ordering.
        /// </summary>
        [Ver]
        public int CompareTo(object obj)
        {
            return StringConversion.CompareTo(((OMSUserName)obj).StringConversion);
        }

        #endregion

        #region IConvertible Members

        [Ver]
        public TypeCode GetTypeCode()
        {
            throw new Exception("B4Q4A6BPSds4");
        }

        [Ver]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("gPcuJ59obWLM");
        }

        [Ver]
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("umrY8xtGOYMI");
        }

        [Ver]
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("TXKpXHcDKfud");
        }

        [Ver]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("UBrnA8cwg5SG");
        }

        [Ver]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("A1PuZEcTuWey");
        }

        [Ver]
        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("pP1heTcKUMqM");
        }

        [Ver]
        public Int16 ToInt16(IFormatProvider provider)
        {
            throw new Exception("efGAV1c7Lzjq");
        }

        [Ver]
        public Int32 ToInt32(IFormatProvider provider)
        {
            throw new Exception("OrWuytcT5IzR");
        }

        [Ver]
        public Int64 ToInt64(IFormatProvider provider)
        {
            throw new Exception("cpdUNzcRIy3P");
        }

        [Ver]
        public SByte ToSByte(IFormatProvider provider)
        {
            throw new Exception("IDpjxTcvn94q");
        }

        [Ver]
        public Single ToSingle(IFormatProvider provider)
        {
            throw new Exception("NaNoFBc5UQmj");
        }

        /// <summary>
        /// The only IConvertible member that converts; each of the others throws.
        /// </summary>
        [Ver]
        public string ToString(IFormatProvider provider)
        {
            return StringConversion.ToString(provider);
        }

        [Ver]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("CjBPkMc1Jjtx");
        }

        [Ver]
        public UInt16 ToUInt16(IFormatProvider provider)
        {
            throw new Exception("QPTsEYcDhdJC");
        }

        [Ver]
        public UInt32 ToUInt32(IFormatProvider provider)
        {
            throw new Exception("VtTtKacqKW8t");
        }

        [Ver]
        public UInt64 ToUInt64(IFormatProvider provider)
        {
            throw new Exception("qmxcjEcvld1T");
        }

        #endregion
    }
}
