using System;
using System.Runtime.InteropServices;
using System.Linq;

namespace DataTypes
{
    /// <summary>
    /// File type held as a fixed MAX_LENGTH-byte buffer, marshalled inline so native layouts keep
    /// 25 bytes; equality, hashing and ordering all go through the decoded string.
    /// </summary>
    public struct OMSFileType : IDBInterface, IComparable
    {
        private const int MAX_LENGTH = 25; // Max Length for FileType

        /// <summary>
        /// SizeConst must match MAX_LENGTH, or the marshalled size will differ from the buffer the
        /// constructor allocates.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_LENGTH, ArraySubType = UnmanagedType.U1)]
        public Byte[] m_ByteArray;

        /// <summary>
        /// Max Length for FileType
        /// </summary>
        public static int Length
        {
            get
            {
                return MAX_LENGTH;
            }
        }
        public string StringConversion
        {
            get
            {
                // A default struct has a null m_ByteArray, and that null is passed straight to the
                // conversion.
                return ByteStringHelper.Instance.GetString(m_ByteArray);
            }
            set
            {
                // Rewrites the existing buffer through ref, using MAX_LENGTH as the limit.
                ByteStringHelper.Instance.SetString(ref m_ByteArray, value, MAX_LENGTH);
            }
        }
        /// <summary>
        /// Constructor for OMSFileType
        /// </summary>
        /// <param name="sRemarks">string</param>
        public OMSFileType(string sRemarks)
        {
            // Allocated before filling so every instance built from a string owns a full 25-byte
            // buffer.
            m_ByteArray = new Byte[MAX_LENGTH];
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sRemarks, MAX_LENGTH);
        }
        /// <summary>
        /// Implicit Casting from string to OMSFileType
        /// This implicit operator Doesnot check boundaries for memory
        /// </summary>
        /// <param name="sRemarks">string</param>
        /// <returns>OMSFileType</returns>
        public static implicit operator OMSFileType(string sRemarks)
        {
            // Each conversion allocates a new buffer.
            return new OMSFileType(sRemarks);
        }
        /// <summary>
        /// Indexer for OMSFileType
        /// </summary>
        public byte this[int index]
        {
            get
            {
                // An out-of-range index still throws IndexOutOfRangeException; rethrowing with
                // "throw excp" resets the stack trace to this line.
                try
                {
                    return m_ByteArray[index];
                }
                catch (Exception excp)
                {
                    throw excp;
                }
            }
            set
            {
                try
                {
                    m_ByteArray[index] = value;
                }
                catch (Exception excp)
                {
                    throw excp;
                }
            }
        }
        /// <summary>
        /// Implicit Casting from OMSFileType to string
        /// This implicit operator Doesnot check boundaries for memory
        /// </summary>
        /// <param name="stOMSFileType">OMSFileType</param>
        /// <returns>string</returns>
        public static implicit operator string(OMSFileType stOMSFileType)
        {
            // Decodes the buffer on each conversion, so repeated use allocates a new string each
            // time.
            return stOMSFileType.StringConversion;
        }
        public override int GetHashCode()
        {
            // Hashes the decoded text so that equal strings give equal hashes, matching Equals.
            return StringConversion.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is OMSFileType))
            {
                return false;
            }
            // Two buffers with different bytes compare equal if they decode to the same string.
            return StringConversion.Equals(((OMSFileType)obj).StringConversion);
        }
        /// <summary>
        /// == operator for OMSFileType
        /// </summary>
        /// <param name="stOMSFileType1">OMSFileType</param>
        /// <param name="stOMSFileType2">OMSFileType</param>
        /// <returns>bool</returns>
        public static bool operator ==(OMSFileType stOMSFileType1, OMSFileType stOMSFileType2)
        {
            return stOMSFileType1.Equals(stOMSFileType2);
        }
        /// <summary>
        /// == operator for OMSFileType
        /// </summary>
        /// <param name="stOMSFileType">OMSFileType</param>
        /// <param name="sRemarks">string</param>
        /// <returns>bool</returns>
        public static bool operator ==(OMSFileType stOMSFileType, string sRemarks)
        {
            // A null string gives false here, and never throws, because the left side is a
            // non-null string.
            return (stOMSFileType.StringConversion.Equals(sRemarks));
        }
        /// <summary>
        /// != operator for OMSFileType
        /// </summary>
        /// <param name="stOMSFileType1">OMSFileType</param>
        /// <param name="stOMSFileType2">OMSFileType</param>
        /// <returns>bool</returns>
        public static bool operator !=(OMSFileType stOMSFileType1, OMSFileType stOMSFileType2)
        {
            return (!stOMSFileType1.Equals(stOMSFileType2));
        }
        /// <summary>
        /// != operator for OMSFileType
        /// </summary>
        /// <param name="stOMSFileType">OMSFileType</param>
        /// <param name="sRemarks">string</param>
        /// <returns>bool</returns>
        public static bool operator !=(OMSFileType stOMSFileType, string sRemarks)
        {
            return !(stOMSFileType.StringConversion.Equals(sRemarks));
        }
        /// <summary>
        /// Returns OMSFileType as string
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return StringConversion;
        }
        /// <summary>
        /// Parse method for OMSFileType
        /// </summary>
        /// <param name="sRemarks">string</param>
        /// <returns>OMSFileType</returns>
        public static OMSFileType Parse(string sRemarks)
        {
            return new OMSFileType(sRemarks);
        }
        /// <summary>
        /// Returns OMSFileType  as string
        /// </summary>
        /// <returns>string</returns>
        public string ToDBString()
        {
            return StringConversion;
        }

        /// <summary>
        /// CompareTo for OMSFileType
        /// </summary>
        /// <param name="obj">OMSFileType</param>
        /// <returns>int</returns>
        public int CompareTo(object obj)
        {
            // Orders by the decoded text; an argument that is not OMSFileType throws
            // InvalidCastException.
            return StringConversion.CompareTo(((OMSFileType)obj).StringConversion);
        }
    }

}
