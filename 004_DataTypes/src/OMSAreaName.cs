using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace DataTypes
{
	/// <summary>
	/// Area Name.
	/// </summary>
	[Serializable]
    [StructLayout( LayoutKind.Sequential )]
    public struct OMSAreaName : IDBInterface, IComparable, IConvertible
    {
        /// <summary>
        /// Length.
        /// </summary>
        private const int m_nLength = 50;

        /// <summary>
        /// Area Name byte array.
        /// </summary>
        [MarshalAs( UnmanagedType.ByValArray, SizeConst = m_nLength, ArraySubType = UnmanagedType.U1 )]
        public byte[] m_ByteArray;

        /// <summary>
        /// The length.
        /// </summary>
        public static int Length { get { return m_nLength; } }

        /// <summary>
        /// String conversion.
        /// </summary>
		public string StringConversion
        {
            // Decodes the fixed buffer up to the first zero byte, so the padding is left out.
            get  { return ByteStringHelper.Instance.GetString(m_ByteArray); }
			// Writes at most m_nLength characters from index 0; a 60-character value keeps only
			// its first 50. The buffer is cleared first, so nothing of an earlier longer value stays.
			set  { ByteStringHelper.Instance.SetString(ref m_ByteArray, value, m_nLength); }
		}

        #region OMSAreaName Constructors.

        /// <summary>
        /// Area Name constructor.
        /// </summary>
        /// <param name="sAreaName">Area Name as <b>string</b>.</param>
        public OMSAreaName( string sAreaName )
		{
			// Each instance gets its own Length-byte buffer, matching the SizeConst of the
			// marshalled array, so the struct keeps a fixed 50-byte layout.
			m_ByteArray = new byte[ Length ];
			// Copies at most 50 characters and cuts any longer name; a null name leaves it empty.
			ByteStringHelper.Instance.SetString(ref m_ByteArray, sAreaName, m_nLength);
        }

        #endregion OMSAreaName Constructors.

        #region Conversion operators.

        /// <summary>
        /// Conversion operator from <b>string</b> to <b>OMSAreaName</b>.
        /// </summary>
        /// <param name="sAreaName"><b>String</b> with area name.</param>
        /// <returns><b>OMSAreaName</b>.</returns>
        public static implicit operator OMSAreaName( string sAreaName ) { return new OMSAreaName( sAreaName ); }

        /// <summary>
        /// Array indexer.
        /// </summary>
        /// <param name="index">Array index.</param>
		public byte this[ int index ]
		{
			// Reads one raw byte of the buffer. An index outside 0 to 49 fails with the array's
			// exception.
			get 
			{ 
				try  { return m_ByteArray[ index ]; }
				catch ( Exception ex ) { throw ex; }
			}

			// Writes one raw byte in place, which changes the text that StringConversion, equality
			// and hashing see.
			set 
			{ 
				try  { m_ByteArray[ index ] = value; }
				catch ( Exception ex ) { throw ex; }
			}
		}

		/// <summary>
		/// Conversion operator from <b>OMSAreaName</b> to <b>string</b>.
		/// </summary>
		/// <param name="stOMSAreaName">Area name.</param>
		/// <returns><b>String</b>.</returns>
		public static implicit operator string( OMSAreaName stOMSAreaName ) { return stOMSAreaName.StringConversion; }

        #endregion Conversion operators.

        #region Object overrides.

        /// <summary>
        /// GetHashCode().
        /// </summary>
        /// <returns><b>Int</b>.</returns>
        public override int GetHashCode() { return StringConversion.GetHashCode(); }

        /// <summary>
        /// Equals().
        /// </summary>
        /// <param name="obj"><b>Object</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public override bool Equals( object obj )
        {
            // Equality goes by decoded text, so two instances built from the same name are equal
            // even though each holds its own buffer.
            if ( obj == null ) return false;
            // A plain string is not equal through Equals; only the string overloads of == and !=
            // compare against text.
            if ( !( obj is OMSAreaName ) ) return false;
            // Compares the decoded text, which ends at the first zero byte, so the cleared bytes
            // past the name take no part.
            return ( ( ( OMSAreaName ) this ).StringConversion == ( ( OMSAreaName ) obj ).StringConversion );
        }

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="stOMSAreaName1">Equals this <b>OMSAreaName</b>.</param>
        /// <param name="stOMSAreaName2">To this <b>OMSAreaName</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public static bool operator ==( OMSAreaName stOMSAreaName1, OMSAreaName stOMSAreaName2 ) { return stOMSAreaName1.Equals( ( object )stOMSAreaName2 ); }
        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="stOMSAreaName">Equals this <b>OMSAreaName</b>.</param>
        /// <param name="sAreaName">To this <b>String</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public static bool operator ==( OMSAreaName stOMSAreaName, string sAreaName ) { return ( ( ( OMSAreaName ) stOMSAreaName ).StringConversion == sAreaName ); }

        /// <summary>
        /// Diferent operator.
        /// </summary>
        /// <param name="stOMSAreaName1">Equals this <b>OMSAreaName</b>.</param>
        /// <param name="stOMSAreaName2">To this <b>OMSAreaName</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public static bool operator !=( OMSAreaName stOMSAreaName1, OMSAreaName stOMSAreaName2 ) { return !( stOMSAreaName1.Equals( ( object ) stOMSAreaName2 ) ); }
        /// <summary>
        /// Diferent operator.
        /// </summary>
        /// <param name="stOMSAreaName">Equals this <b>OMSAreaName</b>.</param>
        /// <param name="sAreaName">Equals this <b>String</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public static bool operator !=( OMSAreaName stOMSAreaName, string sAreaName ) { return ( ( ( ( OMSAreaName ) stOMSAreaName ).StringConversion != sAreaName ) ); }

		/// <summary>
		/// ToString().
		/// </summary>
		/// <returns><b>String</b>.</returns>
		public override string ToString() { return StringConversion; }

        /// <summary>
        /// Parse a <b>String</b>.
        /// </summary>
        /// <param name="sAreaName"><b>String</b> with area name.</param>
        /// <returns><b>OMSAreaName</b>.</returns>
        public static OMSAreaName Parse( string sAreaName ) { return new OMSAreaName( sAreaName ); }

        #endregion Object overrides.

        #region IDBInterface.

        /// <summary>
        /// To ToDBString().
        /// </summary>
        /// <returns><b>String</b>.</returns>
        public string ToDBString() { return StringConversion; }

        #endregion IDBInterface.

        #region IComparable.

        /// <summary>
        /// IComparable.CompareTo().
        /// </summary>
        /// <param name="obj"><b>Object</b>.</param>
        /// <returns><b>Int</b>.</returns>
        public int CompareTo( object obj )
        {
            // Orders by the decoded text with the string's own CompareTo. A null argument or one
            // of another type fails on the cast.
            return ( ( ( OMSAreaName ) this ).StringConversion.CompareTo( ( ( OMSAreaName ) obj ).StringConversion ) );
        }

        #endregion IComparable.

        #region IConvertible.

        /// <summary>
        /// Of the IConvertible members, only ToString(IFormatProvider) returns a value; every other
        /// conversion throws.
        /// </summary>
        public TypeCode GetTypeCode()
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public bool ToBoolean( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public byte ToByte( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public char ToChar( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public DateTime ToDateTime( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public decimal ToDecimal( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public double ToDouble( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public short ToInt16( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public int ToInt32( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public long ToInt64( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public sbyte ToSByte( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public float ToSingle( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        /// <summary>
        /// Gives the same text as ToString().
        /// </summary>
        public string ToString( IFormatProvider provider )
        {
            return StringConversion.ToString( provider );
        }

        public object ToType( Type conversionType, IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public ushort ToUInt16( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public uint ToUInt32( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public ulong ToUInt64( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        #endregion IConvertible.
    }
}
