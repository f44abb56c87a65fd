/*
 * Stores an email identifier as a fixed 30-byte buffer marshaled inline, so the struct has a fixed
 * size for unmanaged or binary layouts. Text goes in and out only through ByteStringHelper via
 * StringConversion. The constructor, Parse and the implicit string conversion write the buffer.
 * ToString, ToDBString, equality, hashing and ordering read the decoded string back. Two values
 * therefore count as equal whenever their buffers decode to the same string, while the byte
 * indexer gives direct access to the raw bytes.
 */
using System;
using System.Runtime.InteropServices;


namespace DataTypes
{
    #region OMSEmailID
    [Serializable]
    public struct OMSEmailID : IDBInterface, IComparable, IConvertible
    {
        #region Variables


        /// <summary>
        /// Buffer size in bytes; both the MarshalAs SizeConst and the array allocated in the
        /// constructor use it, so changing it changes the marshaled layout as well as the text
        /// limit passed to the helper.
        /// </summary>
        private const int EmailIDLength = 30;
        /// <summary>
        /// Marshaled as exactly EmailIDLength unsigned bytes inline. The field is null in a default
        /// instance. Because arrays are references, copies of the struct share one buffer, so a
        /// write through one copy's indexer shows up in the others.
        /// </summary>
        [MarshalAs( UnmanagedType.ByValArray, SizeConst = EmailIDLength, ArraySubType = UnmanagedType.U1 )]
        public byte[] m_ByteArray;

        public static int Length
        {
            get { return EmailIDLength; }
        }

        /// <summary>
        /// Decodes and encodes the buffer through ByteStringHelper with the 30-byte limit; every
        /// comparison and string output below goes through this getter, so the helper's decoding
        /// decides what counts as equal.
        /// </summary>
        public string StringConversion
        {
            get { return ByteStringHelper.Instance.GetString(m_ByteArray ); }
            set { ByteStringHelper.Instance.SetString(ref m_ByteArray, value, EmailIDLength ); }
        }
        #endregion

        #region Init

        /// <summary>
        /// Allocates a fresh buffer before handing it to the helper, so each constructed value gets
        /// its own array rather than sharing one.
        /// </summary>
        public OMSEmailID( string sEmailID )
        {
            m_ByteArray = new byte[Length];
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sEmailID, EmailIDLength );
        }
        #endregion

        #region Conversion

        public static implicit operator OMSEmailID( string sEmailID )
        {
            return new OMSEmailID( sEmailID );
        }
        #endregion

        #region Indexer
        /// <summary>
        /// Reads or writes raw bytes by position, 0 to 29 for a constructed value; an index outside
        /// the buffer throws and the exception is passed on to the caller.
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
        #endregion

        #region Converter

        public static implicit operator string( OMSEmailID stOMSEmailID )
        {
            return stOMSEmailID.StringConversion;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Hashes the decoded string so the hash agrees with Equals, which also compares decoded
        /// strings.
        /// </summary>
        public override int GetHashCode()
        {
            return StringConversion.GetHashCode();
        }

        public override bool Equals( object obj )
        {
            if ( obj == null )
                return false;

            // A boxed string is rejected here even if its text matches; the string overload of ==
            // handles that comparison instead.
            if ( !( obj is OMSEmailID ) )
                return false;

            return StringConversion.Equals( ( ( OMSEmailID )obj ).StringConversion );
        }
        #endregion

        #region Compare Operations
        public static bool operator ==( OMSEmailID stOMSEmailID1, OMSEmailID stOMSEmailID2 )
        {
            return stOMSEmailID1.Equals( stOMSEmailID2 );
        }

        /// <summary>
        /// Compares the decoded text with string.Equals, which is ordinal and case-sensitive, so
        /// addresses differing only in letter case are unequal.
        /// </summary>
        public static bool operator ==( OMSEmailID stOMSEmailID, string sEmailID )
        {
            return stOMSEmailID.StringConversion.Equals( sEmailID );
        }

        public static bool operator !=( OMSEmailID stOMSEmailID1, OMSEmailID stOMSEmailID2 )
        {
            return !( stOMSEmailID1.Equals( stOMSEmailID2 ) );
        }

        public static bool operator !=( OMSEmailID stOMSEmailID, string sEmailID )
        {
            return !stOMSEmailID.StringConversion.Equals( sEmailID );
        }
        #endregion

        #region ToString Operations
        public override string ToString()
        {
            return StringConversion;
        }
        #endregion

        #region OMSEmailID Parser
        public static OMSEmailID Parse( string sEmailID )
        {
            return new OMSEmailID( sEmailID );
        }
        #endregion

        #region IDBInterface Members
        public string ToDBString()
        {
            return StringConversion;
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by the decoded strings using string.CompareTo, which is culture-sensitive; obj
        /// must be a boxed OMSEmailID, since the cast throws for null or any other type.
        /// </summary>
        public int CompareTo( object obj )
        {
            return StringConversion.CompareTo( ( ( OMSEmailID )obj ).StringConversion );
        }

        #endregion


        #region IConvertible Members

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

        public Int16 ToInt16( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public Int32 ToInt32( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public Int64 ToInt64( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public SByte ToSByte( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public float ToSingle( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        /// <summary>
        /// Returns the decoded string itself, because string.ToString ignores the provider.
        /// </summary>
        public string ToString( IFormatProvider provider )
        {
            return StringConversion.ToString( provider );
        }

        public object ToType( Type conversionType, IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public UInt16 ToUInt16( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public UInt32 ToUInt32( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public UInt64 ToUInt64( IFormatProvider provider )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        #endregion
    }
    #endregion
}
