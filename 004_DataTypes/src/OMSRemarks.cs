using System;
using System.Runtime.InteropServices;
namespace DataTypes
{
	/// <summary>
	/// OMSRemarks - Type of Remarks
	/// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct OMSRemarks : IDBInterface, IComparable, IConvertible
    {
        /// <summary>
        /// Marshalled as an inline block of RemarksLength single bytes, so the native layout is
        /// always exactly 100 bytes whatever the text is.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = RemarksLength, ArraySubType = UnmanagedType.U1)]
        public Byte[] m_ByteArray;
        /// <summary>
        /// Fixed capacity of the remarks buffer. Text is copied in up to this many bytes.
        /// </summary>
        private const int RemarksLength = 100;
        /// <summary>
        /// A new empty instance on every read: its buffer is a reference type that the indexer and
        /// StringConversion write in place, so one shared instance would carry one user's text to
        /// every other.
        /// </summary>
        static public OMSRemarks Empty { get { return new OMSRemarks(string.Empty); } }

        /// <summary>
        /// Always allocates a fresh buffer of Length bytes before copying, so each constructed
        /// instance owns its own array.
        /// </summary>
        public OMSRemarks(string sRemarks)
        {
            // Must be sized before StringCopy, which writes into an existing buffer up to
            // RemarksLength bytes.
            m_ByteArray = new Byte[Length];

            ByteStringHelper.Instance.SetString(ref m_ByteArray, sRemarks, RemarksLength);
        }

		/// <summary>
		/// Defines an implicit conversion from a string to a OMSRemarks
		/// </summary>
		/// <param name="sRemarks"></param>
		/// <returns></returns>
        public static implicit operator OMSRemarks(
            string sRemarks)
        {
            return
                new OMSRemarks(sRemarks);
        }

        /// <summary>
        /// Raw byte access. An index outside 0 to 99 throws IndexOutOfRangeException. On a default
        /// instance the buffer is null, so any access throws.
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
                    // The rethrow resets the exception's stack trace to this accessor.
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

        /// <summary>
        /// The text form is derived from the buffer on every read. Equality, hashing, ordering and
        /// database text all go through this conversion.
        /// </summary>
        public string StringConversion
        {
            get
            {
                return ByteStringHelper.Instance.GetString(m_ByteArray);
            }

            set
            {
                // Writes into the existing array in place. Copies of this struct share that array,
                // so the change is seen through every copy.
                ByteStringHelper.Instance.SetString(ref m_ByteArray, value, RemarksLength);
            }
        }

        public static int Length
        {
            get
            {
                return RemarksLength;
            }
        }

		/// <summary>
		/// Defines an implicit conversion from a OMSRemarks to a string
		/// </summary>
		/// <param name="stOMSRemarks"></param>
		/// <returns></returns>
		public static implicit operator string (OMSRemarks stOMSRemarks)
        {
            return (stOMSRemarks.StringConversion);
        }

        /// <summary>
        /// Returns the hash code for this instance
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes the decoded text, so two instances with equal text always give the same hash,
            // as Equals requires.
            return (StringConversion.GetHashCode()) ;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (!(obj is OMSRemarks))
            {
                return false;
            }

            // Compares decoded text ordinally, so bytes that do not survive the conversion do not
            // affect equality.
            return (StringConversion.Equals(
                    ((OMSRemarks)obj).StringConversion));
        }

		/// <summary>
		/// Defines an equality test for the OMSRemarks
		/// </summary>
        public static bool operator == (
            OMSRemarks stOMSRemarks1,
            OMSRemarks stOMSRemarks2)
        {
            return (stOMSRemarks1.Equals(stOMSRemarks2));
        }

		/// <summary>
		/// Defines an equality test for the OMSRemarks and a string
		/// </summary>
        public static bool operator == (
            OMSRemarks stOMSRemarks,
            string sRemarks)
        {
            // If the string is longer than the buffer holds, it is compared against the shortened
            // stored text, so it will not match even when the same string was used to build the
            // remarks.
            return (stOMSRemarks.StringConversion.Equals(
                    sRemarks));
        }

		/// <summary>
		/// Defines a not equality test for the OMSRemarks
		/// </summary>
        public static bool operator != (
            OMSRemarks stOMSRemarks1,
            OMSRemarks stOMSRemarks2)
        {
            return (!(stOMSRemarks1.Equals(stOMSRemarks2)));
        }

		/// <summary>
		/// Defines a not equality test for the OMSRemarks and a string
		/// </summary>
        public static bool operator != (
            OMSRemarks stOMSRemarks,
            string sRemarks)
        {
            return (!(stOMSRemarks.StringConversion.Equals(sRemarks)));
        }

        /// <summary>
        /// Returns the string representation of the OMSRemarks
        /// </summary>
        /// <returns>The string representation of the OMSRemarks</returns>
        public override string ToString()
        {
            return (StringConversion);
        }

        /// <summary>
        /// Static method used to parse a string and return as a OMSRemarks element.
        /// </summary>
        /// <param name="sRemarks">The string that contains the OMSRemarks information to be parsed (The format for this string is as follows: Remarks)</param>
        /// <returns></returns>
        public static OMSRemarks Parse(
            string sRemarks)
        {
            return new OMSRemarks(sRemarks);
        }

        /// <summary>
        /// Returns a string value for database objects used in update and
        /// insert statements
        /// </summary>
        /// <returns></returns>
        public string ToDBString()
        {
            // Returns the raw text with no quoting or escaping. Any quoting for statements is left
            // to the caller.
            return (StringConversion);
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            // The cast throws for any object that is not an OMSRemarks, and a null obj throws too.
            // The ordering is the culture-sensitive string ordering of the decoded text.
            return (StringConversion.CompareTo(((OMSRemarks)obj).StringConversion));
        }

        #endregion

        #region IConvertible Members

        /// <summary>
        /// Every IConvertible member except ToString(IFormatProvider) throws, so Convert.ChangeType
        /// and similar callers fail on this type.
        /// </summary>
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

        public string ToString(IFormatProvider provider)
        {
            // Only the string conversion is supported. The provider has no effect on text that is
            // already a string.
            return (StringConversion.ToString(provider));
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
