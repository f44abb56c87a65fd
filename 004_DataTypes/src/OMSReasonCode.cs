/*
 * Stores a reason code as a fixed four-byte buffer and exposes it as text through
 * ByteStringHelper, which encodes and decodes in both directions. Strings come in through the
 * constructor, the implicit conversion, the StringConversion setter or either Parse method. They
 * leave through StringConversion, which every text-based member reads. Equality, hashing and
 * ordering compare that decoded string, not the raw bytes, while the indexer reads and writes
 * single bytes of the same buffer.
 */
using System;
using System.Runtime.InteropServices;
using Common;

namespace DataTypes
{
    [Serializable]
    public struct OMSReasonCode : IComparable, IDBInterface, IParsable<OMSReasonCode>, IConvertible
    {
        /// <summary>
        /// BufferSize is both the array length the constructor allocates and the limit passed to
        /// ByteStringHelper when writing.
        /// </summary>
        private const int BufferSize = 4;
        /// <summary>
        /// The array is a public reference, so copies of this struct share one buffer: a byte
        /// written through the indexer of one copy is seen by every copy.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BufferSize, ArraySubType = UnmanagedType.U1)]
        public byte[] m_ByteArray;
        public static int Length
        {
            get { return OMSReasonCode.BufferSize; }
        }
        public string StringConversion
        {
            get { return ByteStringHelper.Instance.GetString(m_ByteArray); }
            // The field is passed by ref, so the helper can write into it or replace the array it
            // refers to.
            set { ByteStringHelper.Instance.SetString(ref m_ByteArray, value, BufferSize); }
        }
        /// <summary>
        /// A fresh array is allocated before encoding, so each constructed code starts with its own
        /// buffer; default(OMSReasonCode) has no array at all.
        /// </summary>
        public OMSReasonCode(String sReason)
        {
            m_ByteArray = new byte[Length];
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sReason, BufferSize);
        }
        public static implicit operator OMSReasonCode(String sReason)
        {
            return new OMSReasonCode(sReason);
        }
        /// <summary>
        /// Valid indexes are 0 to 3; any other index raises IndexOutOfRangeException from the array
        /// access, which the catch passes on to the caller.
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
        public static implicit operator String(OMSReasonCode stOMSReasonCode)
        {
            return stOMSReasonCode.StringConversion;
        }
        public override int GetHashCode()
        {
            // Hashes the decoded string so that codes Equals treats as equal hash alike.
            return (StringConversion.GetHashCode());
        }
        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }
            if (!(obj is OMSReasonCode))
            {
                return false;
            }
            // Uses ordinal string equality on the decoded text, so any two buffers that decode to
            // the same string are equal.
            return (StringConversion.Equals(((OMSReasonCode)obj).StringConversion));
        }
        public static bool operator ==(OMSReasonCode stOMSReasonCode1, OMSReasonCode stOMSReasonCode2)
        {
            return stOMSReasonCode1.Equals(stOMSReasonCode2);
        }
        public static bool operator ==(OMSReasonCode stOMSReasonCode, String sReason)
        {
            // A null sReason gives false, since String.Equals with a null argument returns false.
            return (stOMSReasonCode.StringConversion.Equals(sReason));
        }

        public static bool operator !=(OMSReasonCode stOMSReasonCode1, OMSReasonCode stOMSReasonCode2)
        {
            return !stOMSReasonCode1.Equals(stOMSReasonCode2);
        }

        public static bool operator !=(OMSReasonCode stOMSReasonCode, String sReason)
        {
            return !(stOMSReasonCode.StringConversion.Equals(sReason));
        }

        public override String ToString()
        {
            return StringConversion;
        }
        /// <summary>
        /// Passes sReason to the constructor as given, null included, unlike the instance Parse
        /// below.
        /// </summary>
        public static OMSReasonCode Parse(string sReason)
        {
            return new OMSReasonCode(sReason);
        }
        public string ToDBString()
        {
            return StringConversion;
        }

        public int CompareTo(object obj)
        {
            // The cast is unchecked: a null or foreign object throws NullReferenceException or
            // InvalidCastException. String.CompareTo is culture-sensitive while Equals is ordinal,
            // so the two can disagree on the same pair.
            return StringConversion.CompareTo(((OMSReasonCode)obj).StringConversion);
        }

        #region IConvertible Members

        public TypeCode GetTypeCode()
        {
            throw new Exception("Not implemented yet!");
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public string ToString(IFormatProvider provider)
        {
            // String.ToString(IFormatProvider) returns the string itself, so the provider has no
            // effect and the result matches ToString().
            return StringConversion.ToString(provider);
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception("Not implemented yet!");
        }

        #endregion


        #region IParsable<OMSReasonCode> Members

        /// <summary>
        /// Required by IParsable; formatString is ignored and a null parseString becomes empty
        /// before encoding, so the result never depends on the instance it is called on.
        /// </summary>
        public OMSReasonCode Parse(string parseString, string formatString)
        {
            if (parseString == null)
            {
                parseString = string.Empty;
            }
            return new OMSReasonCode(parseString);
        }

        #endregion
    };
};
