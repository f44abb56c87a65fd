/*
 * Wraps a client ID as a value type that normalizes its input: at most 10 characters are taken,
 * then upper-cased with the current culture and trimmed of surrounding whitespace. Strings and
 * char arrays convert implicitly into it through the constructors, and it converts back to a
 * string with an unset field read as empty. Equality and hashing compare the stored text
 * ordinally, while CompareTo orders values for sorting. Parse builds a value either through the
 * normalizing constructor or by copying a fixed-size block out of a byte array with the interop
 * marshaler, which skips normalization.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DataTypes
{
	[Serializable()]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "")]
    public struct OMSClientID : IDBInterface, IComparable, IConvertible
	{
		#region Member Variables

		/// <summary>
		/// Character limit applied before upper-casing and trimming, so the stored ID can end up
		/// shorter than this.
		/// </summary>
		private const int SIZE = 10;
		/// <summary>
		/// Inline buffer of SIZE + 1 characters in the unmanaged layout, one slot for the
		/// terminating null; this layout fixes how many bytes Parse(byte[], int) reads.
		/// </summary>
		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = SIZE+1 )]
		private string sClientID;

		#endregion

		#region Static Constructors

        /// <summary>
        /// Built from the empty string, so its field is "" rather than null; default(OMSClientID)
        /// holds null and is unequal to Empty under ==, although both print as empty.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Design")]
        public static OMSClientID Empty = new OMSClientID(string.Empty);
		#endregion

		#region Static Members

        /// <summary>
        /// Reports SIZE so callers can check input against the limit the constructors apply.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "MarketMiddleware team's recommendation"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate")]
        public static int Length
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return OMSClientID.SIZE;
			}
		}
		#endregion

		#region Constructors
        /// <summary>
        /// Truncates first and normalizes second, so leading spaces use up part of the 10-character
        /// limit: "  abc123xyz99" keeps "  abc123xy", becomes "  ABC123XY", then "ABC123XY" (8
        /// characters). A null argument throws on Length.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OMSClientID(string sClientId)
		{
			sClientID = sClientId.Substring(0, Math.Min(sClientId.Length, OMSClientID.SIZE));
			sClientID = sClientID.ToUpper().Trim();
		}

        /// <summary>
        /// Same normalization for char arrays: the first min(array length, 10) elements form the
        /// string, which is then upper-cased and trimmed. A null array throws on Length.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "MarktMiddleware team's recommendation")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OMSClientID(char[] sClientId)
		{
			sClientID = new String(sClientId, 0, Math.Min(sClientId.Length, OMSClientID.SIZE));
			sClientID = sClientID.ToUpper().Trim();
		}
		#endregion

		#region Implicit/Explicit Operators
        
        /// <summary>
        /// Converts through the normalizing constructor, so assigning "abc" yields an ID holding
        /// "ABC".
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator OMSClientID(string sClientId)
		{
			return new OMSClientID(sClientId);
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "MarketMiddleware team's recommendation"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator OMSClientID(char[] sClientId)
		{
			return new OMSClientID(sClientId);
		}

        /// <summary>
        /// Returns the stored text, substituting an empty string for the null field of a default
        /// value.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "MarketMiddleware team's recommendation"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator String(OMSClientID stOMSClientID)
		{
			if ( stOMSClientID.sClientID != null )
				return stOMSClientID.sClientID;
			else
				return string.Empty;
		}

        
		#endregion

		#region Overrides

        /// <summary>
        /// Only another boxed OMSClientID can be equal. The ordinal comparison runs on
        /// already-normalized text, so IDs built from "abc" and "ABC " are equal because both store
        /// "ABC".
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "MarketMiddleware team's recommendation"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals", Justification = ""), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
		{
			if (obj == null || !(obj is OMSClientID))
				return false;

			return this.sClientID == ((OMSClientID)obj).sClientID;
		}

        /// <summary>
        /// Hashes the same field Equals compares, with 0 for a null field, so equal IDs always hash
        /// alike.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2103:ReviewImperativeSecurity"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
		{
			if ( this.sClientID != null )
				return this.sClientID.GetHashCode();
			else
				return 0;
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "MarketMiddleware team's recommendation")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator==(OMSClientID stOMSClientID1, OMSClientID stOMSClientID2)
		{
			return (stOMSClientID1.sClientID == stOMSClientID2.sClientID);
		}

        /// <summary>
        /// The right-hand string is compared as given, without the constructor's normalization: an
        /// ID built from "abc" stores "ABC", so id == "abc" is false while id == "ABC" is true. A
        /// string operand selects this overload rather than being converted to OMSClientID first.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "MarketMiddleware team's recommendation")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator==(OMSClientID stOMSClientID, string sClientId)
		{
			return (stOMSClientID.sClientID == sClientId);
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "MarketMiddleware team's recommendation")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator!=(OMSClientID stOMSClientID1, OMSClientID stOMSClientID2)
		{
			return (stOMSClientID1.sClientID != stOMSClientID2.sClientID);
		}

        /// <summary>
        /// Negation of the string overload above, with the same unnormalized comparison.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "MarketMiddleware team's recommendation")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator!=(OMSClientID stOMSClientID, string sClientId)
		{
			return (stOMSClientID.sClientID != sClientId);
		}

        /// <summary>
        /// Same null-to-empty rule as the string conversion and ToDBString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
		{
			if ( this.sClientID != null )
				return this.sClientID;
			else
				return string.Empty;
		}
		#endregion

		#region Methods
        /// <summary>
        /// Equivalent to constructing from the string, including truncation to 10 characters,
        /// upper-casing and trimming; nothing here rejects empty IDs.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "MarketMiddleware team's recommendation")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSClientID Parse( string sClientID )
		{
			return new OMSClientID(sClientID);
		}

        /// <summary>
        /// Reads a value straight from a byte buffer and bypasses the constructors, so the text
        /// comes back as stored, without upper-casing or trimming. The array must hold at least
        /// offset plus the struct's unmanaged size in bytes, or Marshal.Copy throws.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "MarketMiddleware team's recommendation")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSClientID Parse(byte[] byteArray, int offset)
        {
            OMSClientID stOMSClientID;
            Type type = typeof(OMSClientID);
            // Boxes a default instance only so Marshal.SizeOf can measure the unmanaged layout set
            // by the MarshalAs buffer.
            object myObject = Activator.CreateInstance(type, true);
            int nSize = Marshal.SizeOf(myObject);
            // Unmanaged staging area: the managed bytes are copied here and the marshaler then
            // rebuilds the string field from it.
            IntPtr szBuffer = Marshal.AllocCoTaskMem(nSize);
            Marshal.Copy(byteArray, offset, szBuffer, nSize);
            // The fixed buffer is read as a null-terminated string, so any bytes after the first
            // zero inside the buffer are ignored.
            stOMSClientID = (OMSClientID)Marshal.PtrToStructure(szBuffer, type);
            // Released right after unmarshaling because the returned struct holds its own managed
            // string.
            Marshal.FreeCoTaskMem(szBuffer);
            return stOMSClientID;
        }

        /// <summary>
        /// Text for database use; same as ToString and never null.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "MarketMiddleware team's recommendation")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
		{
			if ( this.sClientID != null )
				return this.sClientID;
			else
				return string.Empty;
		}

        /// <summary>
        /// Sets the field to an empty string, which makes the value equal to Empty. As a struct
        /// method it changes only the variable it is called on; copies already taken keep their ID.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "MarketMiddleware team's recommendation")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBlank()
        {
            sClientID = string.Empty;
        }

        /// <summary>
        /// Throws InvalidCastException for null or any other type instead of ordering null first,
        /// so only OMSClientID values can be sorted with it.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "MarketMiddleware team's recommendation"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", Justification = "MarketMiddleware team's recommendation"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
		{
			if (obj == null || !(obj is OMSClientID))
			{
				throw new InvalidCastException("Object cannot be cast to type 'OMSClientID'");
			}
			else
			{
				// This uses a culture-sensitive string comparison, so the ordering can differ from
				// the ordinal test used by Equals. A null string on either side sorts first.
				return string.Compare(this.sClientID, ((OMSClientID)obj).sClientID);
			}
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "MarketMiddleware team's recommendation"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1415:DeclarePInvokesCorrectly", Justification = "Same behaviour as for other struct"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "MarketMiddleware team's recommendation")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        /// <summary>
        /// String.ToString(IFormatProvider) returns the same string instance, so the provider has
        /// no effect on the result.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
		{
			return sClientID.ToString(provider);
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}
        #endregion
    }
}
