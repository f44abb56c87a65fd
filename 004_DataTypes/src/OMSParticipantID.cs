/*
 * Holds a participant identifier as a string of at most 12 characters, trimmed of surrounding
 * whitespace, in a serializable value type that converts implicitly from a string or char array
 * and back to a string. The same field is marshalled as a fixed 13-character buffer, which lets
 * Parse(byte[], int) rebuild an identifier straight from raw bytes. Equality and hashing are
 * ordinal on the stored string, while CompareTo orders numeric identifiers by value and falls back
 * to string order otherwise. Of the IConvertible members only ToString(IFormatProvider) returns a
 * value; the rest throw.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
    /// <summary>
    /// Identifier of a participant in the OMS system
    /// </summary>
    [Serializable]
    public struct OMSParticipantID: IDBInterface, IComparable, IConvertible
    {
        /// <summary>
        /// Exposes the 12-character limit the constructors cut input to, so callers can size
        /// buffers or validate input the same way.
        /// </summary>
        public static int Length { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]  get { return ParticipantIDLength; } }
        private const int ParticipantIDLength = 12;

        /// <summary>
        /// Marshalled inline as a fixed buffer of 13 characters; with ByValTStr the last slot holds
        /// the terminator, leaving room for the 12 characters the constructors keep. A default
        /// instance leaves this field null, which the conversion, hashing and formatting members
        /// below map to an empty string or 0.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=13)]
        string sOMSParticipantID;

        /// <summary>
        /// Constructor for the OMSParticipantID
        /// </summary>
        /// <param name="sEntityId">ID for the OMSUser</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OMSParticipantID(string sEntityId)
        {
            // Whitespace is trimmed before truncation, so "  1234567890123  " becomes
            // "123456789012"; a null argument throws on Trim.
            sEntityId = sEntityId.Trim();
            sOMSParticipantID = sEntityId.Substring(0, Math.Min(sEntityId.Length, ParticipantIDLength));
        }

        /// <summary>
        /// Constructor for the OMSParticipantID
        /// </summary>
        /// <param name="sEntityId">ID for the OMSUser</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OMSParticipantID(char[] sEntityId)
        {
            // Here the order is reversed: the array is cut to 12 characters first and the result
            // trimmed, so leading spaces count toward the limit. For example, three spaces
            // followed by "ABCDEFGHIJKL" keeps "ABCDEFGHI".
            sOMSParticipantID = new string(sEntityId, 0, Math.Min(sEntityId.Length, ParticipantIDLength))
                                .Trim();
        }

        #region Implicit Conversions

		/// <summary>
		/// Implicit conversion from string to OMSParticipantID
		/// </summary>
		/// <param name="sEntityId">ID for the OMSUser</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator OMSParticipantID(string sEntityId)
        {
            // Assigning a string runs the trimming and 12-character truncation of the string
            // constructor.
            return new OMSParticipantID(sEntityId);
        }

		/// <summary>
		/// Implicit conversion from char[] to OMSParticipantID
		/// </summary>
		/// <param name="sEntityId">ID for the OMSUser</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit
        operator OMSParticipantID(char[] sEntityId)
        {
            return new OMSParticipantID(sEntityId);
		}

		/// <summary>
		/// Implicit conversion from OMSParticipantID to string
		/// </summary>
		/// <param name="stOMSParticipantID">ID for the OMSUser</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit
        operator string(OMSParticipantID stOMSParticipantID)
        {
            // A default instance has a null field; converting it yields an empty string rather
            // than null.
            if (stOMSParticipantID.sOMSParticipantID != null) {
                return stOMSParticipantID.sOMSParticipantID;
            }
            return string.Empty;
        }
        #endregion

		/// <summary>
		/// Equals implementation of the type
		/// </summary>
		/// <param name="obj">object instance to compare</param>
		/// <returns>true/false</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSParticipantID))
            {
                return false;
            }
            // Comparison is ordinal on the stored strings, so a default instance with a null field
            // is not equal to one holding an empty string, even though both convert to an empty
            // string.
            return (sOMSParticipantID == ((OMSParticipantID)obj).sOMSParticipantID);
        }

		/// <summary>
		/// Hashcode of the string
		/// </summary>
		/// <returns>Hashcode of the string that represents the instance</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            if (sOMSParticipantID != null) {
                return sOMSParticipantID.GetHashCode();
            }
            // A null field hashes to 0, so a default instance can still serve as a dictionary key.
            return 0;
        }

		#region Operator Comparions

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSParticipantID stOMSParticipantID1, OMSParticipantID stOMSParticipantID2)
        {
            return (stOMSParticipantID1.sOMSParticipantID == stOMSParticipantID2.sOMSParticipantID);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSParticipantID stOMSParticipantID, string sEntityId)
        {
            // The string operand is compared as given, without the trimming or truncation the
            // constructors apply, so an identifier built from " 42" matches "42" but not " 42".
            return (stOMSParticipantID.sOMSParticipantID == sEntityId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSParticipantID stOMSParticipantID1, OMSParticipantID stOMSParticipantID2)
        {
            return (stOMSParticipantID1.sOMSParticipantID != stOMSParticipantID2.sOMSParticipantID);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSParticipantID stOMSParticipantID, string sEntityId)
        {
            return (stOMSParticipantID.sOMSParticipantID != sEntityId);
        }
        #endregion Operator

        /// <summary>
        /// ToString of the string
        /// </summary>
        /// <returns>String result</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Trims again on output, which matters for values produced by Parse(byte[], int),
            // since that path bypasses the constructors' trimming.
            if (sOMSParticipantID != null) {
                return sOMSParticipantID.Trim();
            }
            return string.Empty;
        }

		#region Parse Methods

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OMSParticipantID Parse(string sEntityID)
        {
            // The constructor trims again; a null argument throws here.
            return new OMSParticipantID(sEntityID.Trim());
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OMSParticipantID Parse(byte[] byteArray, int offset)
        {
			Type stType = typeof(OMSParticipantID);
			Object obj;

			int size;
			IntPtr buffer;

			// A default instance is created only so Marshal.SizeOf can report the marshalled size
			// of the struct, which is the number of bytes taken from the array.
			obj = Activator.CreateInstance(stType, true);
			size = Marshal.SizeOf(obj);

			//create unmanaged buffer
			buffer = Marshal.AllocCoTaskMem(size);
			// The array must hold at least offset plus that size in bytes, otherwise Marshal.Copy
			// throws. The bytes are read as the fixed text buffer, so the text ends at the first
			// zero byte and any trailing spaces are kept rather than trimmed.
			Marshal.Copy(byteArray, offset, buffer, size);
			obj = Marshal.PtrToStructure(buffer, stType);
			// The unmanaged copy can be freed after unmarshalling, since the resulting struct
			// holds its own managed string.
			Marshal.FreeCoTaskMem(buffer);

            return (OMSParticipantID)obj;
		}
		#endregion

		#region IDBInterface Members

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            if (sOMSParticipantID != null) {
                // Returns the field as stored, without the extra Trim that ToString applies.
                return sOMSParticipantID;
            }
            return string.Empty;
        }
        #endregion

		#region IComparable Members

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CompareTo(object o)
        {
            long lValueCurrent;
            long lValueCompare;
            int nResult;
            // The cast unboxes the argument, so anything other than a boxed OMSParticipantID, null
            // included, throws instead of returning a result.
            OMSParticipantID stEntityId = (OMSParticipantID)o;
            try {
                // If the other value is null or empty, or this one is null, ordering falls to
                // string.Compare, where null sorts before any string.
                if (string.IsNullOrEmpty(stEntityId.sOMSParticipantID) || sOMSParticipantID == null) {
                    nResult = string.Compare(sOMSParticipantID, stEntityId.sOMSParticipantID);
                } else {
                    // Both identifiers are read as whole numbers so that "9" sorts before "10",
                    // which plain string order would reverse. An empty or non-numeric value raises
                    // FormatException here and drops to the string comparison below.
                    lValueCurrent = long.Parse(sOMSParticipantID);
                    lValueCompare = long.Parse(stEntityId.sOMSParticipantID);
                    if (lValueCurrent > lValueCompare) {
                        nResult = 1;
                    } else if (lValueCurrent < lValueCompare) {
                        nResult = -1;
                    } else {
                        // Numerically equal but textually different values, such as "007" and "7",
                        // are then ordered by string comparison.
                        nResult = sOMSParticipantID.CompareTo(stEntityId.sOMSParticipantID);
                    }
                }
            } catch (FormatException) {
                // Mixed or non-numeric identifiers, such as "12" against "AB", are ordered by
                // culture-sensitive string comparison.
                nResult = sOMSParticipantID.CompareTo(stEntityId.sOMSParticipantID);
            }
            return nResult;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            // Every IConvertible member except ToString(IFormatProvider) throws a plain Exception
            // whose message is looked up in the string table. Convert calls that target numbers,
            // dates, booleans or other types therefore fail for this struct.
            throw new Exception(HiddenStrings.StringTable.GetString(48394));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(48484));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(48574));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(48664));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(48754));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(48844));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(48934));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(49024));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(49114));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(49204));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(49294));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(49384));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            if (sOMSParticipantID != null) {
                // Gives the same result as ToString() and ignores the provider.
                return sOMSParticipantID.Trim();
            }
            return string.Empty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(49474));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(49564));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(49654));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception(HiddenStrings.StringTable.GetString(49744));
        }
        #endregion
    }
}
