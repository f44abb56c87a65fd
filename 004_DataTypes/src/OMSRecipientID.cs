/*
 * Holds a text identifier of at most 15 characters as a value type with a fixed native layout. It
 * can be built from a string or a char array, turned back into a string implicitly, compared by
 * value, and read straight out of a raw byte buffer by marshalling. The sequential ANSI layout
 * with a by-value string lets Parse(byte[], int) copy a native record directly into the struct.
 * CompareTo puts numeric identifiers before non-numeric ones and orders numbers by value. Every
 * IConvertible member except ToString(IFormatProvider) throws.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct OMSRecipientID : IDBInterface, IComparable, IConvertible
    {
        #region Fields

        /// <summary>
        /// Maximum number of characters kept in the identifier; both constructors cut input to this
        /// many.
        /// </summary>
        private const int iLENGTH = 15;
        /// <summary>
        /// SizeConst is one more than iLENGTH so the native buffer holds 15 characters plus a
        /// terminating null; with the ANSI charset the struct marshals to 16 bytes, which is what
        /// Parse(byte[], int) copies.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = iLENGTH + 1)]
        private string _sEntityId;

        #endregion

        #region Properties

        /// <summary>
        /// Field Length
        /// </summary>
        /// <value>Holds the Field Length</value>
        public static int Length
        {
            get
            {
                return iLENGTH;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="sEntityId">field to be saved on the type</param>
        public OMSRecipientID(string sEntityId)
        {
            // Trimming happens before truncation, so leading blanks do not use up the 15-character
            // budget; "  ABC" is stored as "ABC", and a 20-character string keeps its first 15
            // characters. A null argument throws NullReferenceException here.
            sEntityId = sEntityId.Trim();
            this._sEntityId = sEntityId.Substring(0, Math.Min(sEntityId.Length, iLENGTH));
        }
        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="sEntityId">field to be saved on the type</param>
        public OMSRecipientID(char[] sEntityId)
        {
            // Unlike the string constructor, this truncates first and trims afterwards, so leading
            // blanks count against the limit; 3 spaces followed by 14 letters keeps 15 characters,
            // which trim down to 12 letters. A null array throws.
            this._sEntityId = new string(sEntityId, 0,
                Math.Min(sEntityId.Length, iLENGTH)).Trim();
        }
        #endregion

        #region Conversions

        /// <summary>
        /// implicit conversion from string to OMSRecipientID
        /// </summary>
        /// <returns>OMSRecipientID object</returns>
        public static implicit operator OMSRecipientID(string sEntityId)
        {
            return new OMSRecipientID(sEntityId);
        }

        /// <summary>
        /// implicit conversion from char array to OMSRecipientID
        /// </summary>
        /// <returns>OMSRecipientID object</returns>
        public static implicit operator OMSRecipientID(char[] sEntityId)
        {
            return new OMSRecipientID(sEntityId);
        }
        
        /// <summary>
        /// implicit conversion from OMSRecipientID to string
        /// </summary>
        /// <param name="stOMSEntityID">The OMS Entity ID object</param>
        /// <returns>string object</returns>
        public static implicit operator string(OMSRecipientID stOMSEntityID)
        {
            // A default-constructed struct has a null field, and it converts to an empty string
            // rather than null.
            if (stOMSEntityID._sEntityId != null)
                return stOMSEntityID._sEntityId;
            else
                return String.Empty;
        }
        
        #endregion

        #region Overriden object methods

        public override bool Equals(object obj)
        {
            // The type test already rejects null, and a boxed string is never equal even with the
            // same text, unlike the == overload that takes a string.
            if (!(obj is OMSRecipientID) || obj == null)
                return false;
            // This is an ordinal string comparison, so a default instance (null field) is not
            // equal to one built from "" (empty field).
            return this._sEntityId == ((OMSRecipientID)obj)._sEntityId;
        }

        public override int GetHashCode()
        {
            if (this._sEntityId != null)
                return this._sEntityId.GetHashCode();
            // A default instance with a null field hashes to 0.
            return 0;
        }

        public static bool operator ==(OMSRecipientID stEntityID, OMSRecipientID stOMSEntityID2)
        {
            return stEntityID._sEntityId == stOMSEntityID2._sEntityId;
        }

        /// <param name="stOMSEntityID">The OMS Entity ID object</param>
        public static bool operator ==(OMSRecipientID stOMSEntityID, string sEntityId)
        {
            // The stored text is already trimmed, so comparing with " ABC" gives false for an
            // identifier built from "ABC".
            return stOMSEntityID._sEntityId == sEntityId;
        }

        public static bool operator !=(OMSRecipientID stEntityID, OMSRecipientID stOMSEntityID2)
        {
            return stEntityID._sEntityId != stOMSEntityID2._sEntityId;
        }

        /// <param name="stOMSEntityID">The OMS Entity ID object</param>
        public static bool operator !=(OMSRecipientID stOMSEntityID, string sEntityId)
        {
            return stOMSEntityID._sEntityId != sEntityId;
        }

        public override string ToString()
        {
            // A null field gives an empty string, the same as the implicit string conversion.
            if (this._sEntityId != null)
                return this._sEntityId.Trim();
            return String.Empty;
        }
        
        #endregion

        #region Helper Functions

        public static OMSRecipientID Parse(string sEntityID)
        {
            // The constructor trims again, so the result is the same as calling it directly; a
            // null argument throws.
            return new OMSRecipientID(sEntityID.Trim());
        }

        /// <summary>
        /// Parse from byte array to native type
        /// </summary>
        public static OMSRecipientID Parse(byte[] byteArray, int offset)
        {
            // A boxed default instance is created only so that Marshal.SizeOf can measure the
            // native size, which is 16 bytes.
            Type tp = typeof(OMSRecipientID);
            Object oRet = Activator.CreateInstance(tp, true);

            int sz;
            sz = Marshal.SizeOf(oRet);

            IntPtr classPointer = Marshal.AllocCoTaskMem(sz);
            // The buffer must hold at least offset + 16 bytes from the given offset, or
            // Marshal.Copy throws.
            Marshal.Copy(byteArray, offset, classPointer, sz);
            // PtrToStructure rebuilds the string field from the ANSI bytes in unmanaged memory.
            // The copy is freed right after this call.
            oRet = Marshal.PtrToStructure(classPointer, tp);
            Marshal.FreeCoTaskMem(classPointer);

            return (OMSRecipientID)oRet;
        }

        /// <summary>
        /// Returns the stored text as it is, with an empty string in place of null.
        /// </summary>
        public string ToDBString()
        {
            if (_sEntityId != null)
                return this._sEntityId;
            return String.Empty;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Unboxing throws InvalidCastException when o is not an OMSRecipientID. Both numeric: "5"
        /// sorts before "12" by value. Numeric against non-numeric: "42" sorts before "ABC". When
        /// the values tie, as with "007" and "7", the strings decide the order. Two non-numeric
        /// identifiers use String.Compare.
        /// </summary>
        public int CompareTo(Object o)
        {
            OMSRecipientID compareObject = (OMSRecipientID)o;
            // When the other identifier is empty, the numeric rules are skipped and String.Compare
            // puts the empty text first. A null field still goes into the numeric branch, where
            // TryParse simply fails.
            if (compareObject._sEntityId != String.Empty)
            {
                try
                {
                    long val1, val2;
                    bool parseSuccess1 = long.TryParse(this._sEntityId, out val1);
                    bool parseSuccess2 = long.TryParse(compareObject._sEntityId, out val2);
                    if (parseSuccess1)
                    {
                        if (parseSuccess2)
                        {
                            if (val1 > val2)
                                return 1;
                            else if (val1 < val2)
                                return -1;
                            else
                                return this._sEntityId.CompareTo(compareObject._sEntityId);                            
                        }
                        else
                        {
                            // Only this identifier is numeric, so it comes first.
                            return -1;
                        }
                    }
                    else if (parseSuccess2)
                    {
                        // Only the other identifier is numeric, so this one comes after it.
                        return 1;
                    }
                    return String.Compare(this._sEntityId, compareObject._sEntityId);
                }
                catch (FormatException)
                {
                    return this._sEntityId.CompareTo(compareObject._sEntityId);
                }
            }
            return String.Compare(this._sEntityId, compareObject._sEntityId);
        }

        #endregion

        #region IConvertible Members

        /// <summary>
        /// Each conversion from here on, apart from ToString(IFormatProvider), throws a plain
        /// Exception naming the method, so Convert calls to any other target type fail.
        /// </summary>
        public TypeCode GetTypeCode()
        {
            throw new Exception("GetTypeCode() Not supported on OMSRecipientID");
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("ToBoolean() Not supported on OMSRecipientID");
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("ToByte() Not supported on OMSRecipientID");
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("ToChar() Not supported on OMSRecipientID");
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("ToDateTime() Not supported on OMSRecipientID");
        }


        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("ToDecimal() Not supported on OMSRecipientID");
        }

        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("ToDouble() Not supported on OMSRecipientID");
        }

        public Int16 ToInt16(IFormatProvider provider)
        {
            throw new Exception("ToInt16() Not supported on OMSRecipientID");
        }

        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception("ToInt32() Not supported on OMSRecipientID");
        }

        public Int64 ToInt64(IFormatProvider provider)
        {
            throw new Exception("ToInt64() Not supported on OMSRecipientID");
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("ToSByte() Not supported on OMSRecipientID");
        }

        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("ToSingle() Not supported on OMSRecipientID");
        }

        public string ToString(IFormatProvider provider)
        {
            // The provider is ignored; this gives the trimmed text, or an empty string for a
            // default instance.
            return this.ToString();
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("ToType() Not supported on OMSRecipientID");
        }

        public UInt16 ToUInt16(IFormatProvider provider)
        {
            throw new Exception("ToUInt16() Not supported on OMSRecipientID");
        }

        public UInt32 ToUInt32(IFormatProvider provider)
        {
            throw new Exception("ToUInt32() Not supported on OMSRecipientID");
        }

        public UInt64 ToUInt64(IFormatProvider provider)
        {
            throw new Exception("ToUInt64() Not supported on OMSRecipientID");
        }

        #endregion
    }
}
