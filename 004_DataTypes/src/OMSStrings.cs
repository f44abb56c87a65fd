/*
 * Wraps single raw values (a string capped at ten characters, two ints and a short) in small value
 * types that convert implicitly to and from that raw form. Each struct keeps one private field,
 * and its equality, hashing, comparison and ToDBString text all come from that field alone. Every
 * constructor calls its type's Initialize before storing the value. A default-constructed instance
 * skips that call and holds null or zero, which the string conversions turn into an empty string.
 * Numeric ToString output goes through format strings looked up by number in a string table, while
 * ToDBString uses plain framework formatting.
 */
using System;
using System.Runtime.InteropServices;


using System.Runtime.CompilerServices;


namespace DataTypes
{
    #region OMSInstrumentUnderlying

    /// <summary>
    /// 标的证券 / 
    /// </summary>
    [Serializable()]
	public struct OMSInstrumentUnderlying : IDBInterface
	{
		#region Public Members
        /// <summary>
        /// Keeps at most the first 10 characters, so "ABCDEFGHIJKL" (12 chars) is stored as
        /// "ABCDEFGHIJ" and shorter strings are kept whole. A null argument throws on .Length after
        /// Initialize has already run, and nothing is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public OMSInstrumentUnderlying( string sInstrumentUnderlying)
		{
            Initialize();
			// Math.Min stops Substring from running past the end of a short string. The cap of 10
			// also leaves the eleventh slot of the marshalled buffer free for the terminator.
			m_sInstrumentUnderlying = sInstrumentUnderlying.Substring( 0, Math.Min( sInstrumentUnderlying.Length, 10));
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSInstrumentUnderlying(char[] sInstrumentUnderlying)
        {
            Initialize();
            // Copies up to the first 10 characters of the array as they are, so any '\0'
            // characters inside that range become part of the stored string. A null array throws
            // before the copy.
            m_sInstrumentUnderlying = new string(sInstrumentUnderlying, 0, Math.Min(sInstrumentUnderlying.Length, 10));
        }
        /// <summary>
        /// Assigning a plain string goes through the truncating constructor, so a longer value is
        /// shortened without any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSInstrumentUnderlying(string sInstrumentUnderlying)
        {
            return new OMSInstrumentUnderlying(sInstrumentUnderlying);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSInstrumentUnderlying(char[] sInstrumentUnderlying)
        {
            return new OMSInstrumentUnderlying(sInstrumentUnderlying);
        }

        /// <summary>
        /// A default instance has a null field, so this maps null to string.Empty and callers never
        /// receive null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSInstrumentUnderlying stOMSInstrumentUnderlying)
        {
            return ((stOMSInstrumentUnderlying.m_sInstrumentUnderlying != null) ? (stOMSInstrumentUnderlying.m_sInstrumentUnderlying) : (string.Empty));
        }

        /// <summary>
        /// Only another boxed OMSInstrumentUnderlying can match, and a boxed string with the same
        /// text returns false. A default instance (null field) is not equal to one built from "",
        /// even though both print as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSInstrumentUnderlying))
            {
                return false;
            }
            return (m_sInstrumentUnderlying == ((OMSInstrumentUnderlying)obj).m_sInstrumentUnderlying);
        }

        /// <summary>
        /// A null field hashes to 0. This stays consistent with Equals because two null-field
        /// instances compare equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return ((m_sInstrumentUnderlying != null) ? (m_sInstrumentUnderlying.GetHashCode()) : (0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSInstrumentUnderlying stOMSInstrumentUnderlying1, OMSInstrumentUnderlying stOMSInstrumentUnderlying2)
        {
            return (stOMSInstrumentUnderlying1.m_sInstrumentUnderlying == stOMSInstrumentUnderlying2.m_sInstrumentUnderlying);
        }

       
        /// <summary>
        /// The string argument is compared without truncation, so a struct built from a
        /// 12-character string is not == to that same 12-character string, only to its first 10
        /// characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSInstrumentUnderlying stOMSInstrumentUnderlying, string sInstrumentUnderlying)
        {
            return (stOMSInstrumentUnderlying.m_sInstrumentUnderlying == sInstrumentUnderlying);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSInstrumentUnderlying stOMSInstrumentUnderlying1, OMSInstrumentUnderlying stOMSInstrumentUnderlying2)
        {
            return (stOMSInstrumentUnderlying1.m_sInstrumentUnderlying != stOMSInstrumentUnderlying2.m_sInstrumentUnderlying);
        }

      
        /// <summary>
        /// This is the exact negation of the struct-to-string == above, with the same untruncated
        /// comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSInstrumentUnderlying stOMSInstrumentUnderlying, string sInstrumentUnderlying)
        {
            return (stOMSInstrumentUnderlying.m_sInstrumentUnderlying != sInstrumentUnderlying);
        }

        /// <summary>
        /// Returns the stored text, or empty for a default instance, exactly like the implicit
        /// string conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return ((m_sInstrumentUnderlying != null) ? (m_sInstrumentUnderlying) : (string.Empty));
        }

        /// <summary>
        /// The database form is the bare stored text with no quoting or padding. Null becomes empty
        /// here too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return ((m_sInstrumentUnderlying != null) ? (m_sInstrumentUnderlying) : (string.Empty));
        }

		#endregion

		#region Private Members

		/// <summary>
		/// When the struct is marshalled, the string is copied into a fixed inline buffer of 11
		/// characters, which holds the 10-character maximum plus a terminator.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
		private string	m_sInstrumentUnderlying;

		#endregion

		#region Constants

		/// <summary>
		/// Matches the literal 10 that both constructors use when truncating.
		/// </summary>
		private const int	MaxLength					= 10;

		/// <summary>
		/// A static property, so callers can read the limit without an instance.
		/// </summary>
		public static int	Length
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return MaxLength; }
		}
		#endregion
		#region Initializer

		/// <summary>
		/// Local only class initializer.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		static internal void	Initialize()
		{
			ProtectionRuntime.ProtectionStub.Initialize();
		}

		#endregion
	}

    #endregion

    #region OMSInstrumentNameID

    /// <summary>
    /// 标的名称
    /// </summary>
    [Serializable()]
    public struct OMSInstrumentNameID : IDBInterface, System.IComparable
    {
        /// <summary>
        /// Stores the int unchanged, so zero and negative values are accepted without any range
        /// check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSInstrumentNameID(int nInstrumentClassifierID)
        {
            Initialize();
            m_nInstrumentNameID = nInstrumentClassifierID;
        }

        /// <summary>
        /// Together with the int conversion below, this lets ints and this type be used
        /// interchangeably in assignments and arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSInstrumentNameID(int nInstrumentClassifier)
        {
            return new OMSInstrumentNameID(nInstrumentClassifier);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator int(OMSInstrumentNameID stOMSInstrumentClassifier)
        {
            return stOMSInstrumentClassifier.m_nInstrumentNameID;
        }

        /// <summary>
        /// A boxed plain int with the same value returns false. Only a boxed OMSInstrumentNameID
        /// can match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSInstrumentNameID))
            {
                return false;
            }
            return (m_nInstrumentNameID == ((OMSInstrumentNameID)obj).m_nInstrumentNameID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return m_nInstrumentNameID.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSInstrumentNameID stOMSInstrumentNameID1, OMSInstrumentNameID stOMSInstrumentNameID2)
        {
            return (stOMSInstrumentNameID1.m_nInstrumentNameID == stOMSInstrumentNameID2.m_nInstrumentNameID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSInstrumentNameID stOMSInstrumentNameID1, OMSInstrumentNameID stOMSInstrumentNameID2)
        {
            return (stOMSInstrumentNameID1.m_nInstrumentNameID != stOMSInstrumentNameID2.m_nInstrumentNameID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Formats the number through a format string fetched from the string table by index.
            // For a database value, use ToDBString instead.
            return string.Format(HiddenStrings.StringTable.GetString(18990), m_nInstrumentNameID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSInstrumentNameID Parse(string sOMSInstrumentNameID)
        {
            // int.Parse throws on null, non-numeric text or values outside the Int32 range, and it
            // uses the current culture.
            return new OMSInstrumentNameID(int.Parse(sOMSInstrumentNameID));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            // Plain current-culture int text, for example 42 becomes "42".
            return m_nInstrumentNameID.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            // Unboxing throws NullReferenceException for null and InvalidCastException for any
            // other type, including a boxed int.
            OMSInstrumentNameID stOMSInstrumentNameID = (OMSInstrumentNameID)obj;
            // The result's sign gives the order, so comparing an ID of 3 with one of 7 returns a
            // negative number.
            return this.m_nInstrumentNameID.CompareTo(stOMSInstrumentNameID.m_nInstrumentNameID);
        }

        #region Private Members

        private int m_nInstrumentNameID; 

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void Initialize()
        {
            ProtectionRuntime.ProtectionStub.Initialize();
        }
    }



    #endregion
    #region OMSInstrumentClassifierID

    /// <summary>
    /// 标的分类  
    /// 标的分类 ID
    /// </summary>
    [Serializable()]
    public struct OMSInstrumentClassifierID : IDBInterface, System.IComparable
    {
        /// <summary>
        /// Stores the int unchanged, with no range check. The implicit operators route through this
        /// constructor, so Initialize runs on every conversion from int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSInstrumentClassifierID( int nInstrumentClassifierID)
        {
            Initialize();
            m_nInstrumentClassifierID = nInstrumentClassifierID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSInstrumentClassifierID(int nInstrumentClassifier)
        {
            return new OMSInstrumentClassifierID(nInstrumentClassifier);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator int(OMSInstrumentClassifierID stOMSInstrumentClassifier)
        {
            return stOMSInstrumentClassifier.m_nInstrumentClassifierID;
        }

        /// <summary>
        /// Type-strict like the other structs here: a boxed int with an equal value does not match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSInstrumentClassifierID))
            {
                return false;
            }
            return (m_nInstrumentClassifierID == ((OMSInstrumentClassifierID)obj).m_nInstrumentClassifierID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return m_nInstrumentClassifierID.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSInstrumentClassifierID stOMSInstrumentClassifierID1, OMSInstrumentClassifierID stOMSInstrumentClassifierID2)
        {
            return (stOMSInstrumentClassifierID1.m_nInstrumentClassifierID == stOMSInstrumentClassifierID2.m_nInstrumentClassifierID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSInstrumentClassifierID stOMSInstrumentClassifierID1, OMSInstrumentClassifierID stOMSInstrumentClassifierID2)
        {
            return (stOMSInstrumentClassifierID1.m_nInstrumentClassifierID != stOMSInstrumentClassifierID2.m_nInstrumentClassifierID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Uses its own string-table format entry, distinct from the one for
            // OMSInstrumentNameID.
            return string.Format(HiddenStrings.StringTable.GetString(19000), m_nInstrumentClassifierID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSInstrumentClassifierID Parse(string sOMSInstrumentClassifierID)
        {
            // Throws FormatException, OverflowException or ArgumentNullException from int.Parse on
            // bad input.
            return new OMSInstrumentClassifierID(int.Parse(sOMSInstrumentClassifierID));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return m_nInstrumentClassifierID.ToString();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            // Accepts only a boxed OMSInstrumentClassifierID. A raw int or null throws instead of
            // being ordered.
            OMSInstrumentClassifierID stOMSInstrumentClassifierID = (OMSInstrumentClassifierID)obj;
            return this.m_nInstrumentClassifierID.CompareTo(stOMSInstrumentClassifierID.m_nInstrumentClassifierID);
        }
        #region Private Members

        private int m_nInstrumentClassifierID; 

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void Initialize()
        {
            ProtectionRuntime.ProtectionStub.Initialize();
        }
    }

    #endregion


    #region OMSAlertLevel

    /// <summary>
    /// 告警级别
    /// </summary>
    [Serializable()]
    public struct OMSAlertLevel : IDBInterface, IComparable, IConvertible
    {
        #region 构造函数
        /// <summary>
        /// The full short range is accepted, including negative values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSAlertLevel(short nAlertLevel)
        {
            Initialize();
            this.m_sAlertLevel = nAlertLevel;
        }

        #endregion

        #region ToString

        /// <summary>
        /// An int constant converts only if it fits in a short, and other ints need an explicit
        /// cast first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSAlertLevel(short nAlertLevel)
        {
            return new OMSAlertLevel(nAlertLevel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator short(OMSAlertLevel stOMSAlertLevel)
        {
            return stOMSAlertLevel.m_sAlertLevel;
        }

        /// <summary>
        /// A boxed short with the same value returns false, even though CompareTo accepts boxed
        /// shorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSAlertLevel))
            {
                return false;
            }

            return (this.m_sAlertLevel == ((OMSAlertLevel)obj).m_sAlertLevel);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return this.m_sAlertLevel.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSAlertLevel stOMSAlertLevel1, OMSAlertLevel stOMSAlertLevel2)
        {
            return (stOMSAlertLevel1.m_sAlertLevel == stOMSAlertLevel2.m_sAlertLevel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSAlertLevel stOMSAlertLevel1, OMSAlertLevel stOMSAlertLevel2)
        {
            return (stOMSAlertLevel1.m_sAlertLevel != stOMSAlertLevel2.m_sAlertLevel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format(HiddenStrings.StringTable.GetString(19010), this.m_sAlertLevel);
        }

        /// <summary>
        /// short.Parse throws OverflowException outside -32768..32767, so "40000" fails rather than
        /// wrapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSAlertLevel Parse(string sAlertLevel)
        {
            return new OMSAlertLevel(short.Parse(sAlertLevel));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return m_sAlertLevel.ToString();
        }

        #endregion

        #region IComparabe 接口实现
        /// <summary>
        /// Accepts a boxed short or a boxed OMSAlertLevel. A boxed int such as (object)5 is not a
        /// short, and null matches neither test, so both throw InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            // A default placeholder holding 0 that does not run Initialize. Each accepted branch
            // overwrites it, and the else branch throws first.
            OMSAlertLevel stOMSAlertLevel = new OMSAlertLevel();

            if (obj is short)
            {
                // Goes through the implicit conversion and therefore the constructor, so
                // Initialize runs here.
                stOMSAlertLevel = (short)obj;
            }
            else if (obj is OMSAlertLevel)
            {
                stOMSAlertLevel = (OMSAlertLevel)obj;
            }
            else
            {
                throw new System.InvalidCastException(HiddenStrings.StringTable.GetString(19020));
            }

            return this.m_sAlertLevel.CompareTo(stOMSAlertLevel.m_sAlertLevel);
        }
        #endregion

        #region IConvertible 接口实现
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(19084));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(19174));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(19264));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(19354));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(19444));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(19534));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            // Every short value is represented exactly as a double, so this conversion never loses
            // precision.
            return System.Convert.ToDouble(m_sAlertLevel);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
            // Returns the stored short unchanged.
            return System.Convert.ToInt16(m_sAlertLevel);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
            // A widening conversion, so it cannot overflow.
            return System.Convert.ToInt32(m_sAlertLevel);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
            // Also widening, and it cannot fail for any stored value.
            return System.Convert.ToInt64(m_sAlertLevel);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(19624));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(19714));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            // Formats the bare number with the given provider, unlike the parameterless ToString,
            // which goes through the string-table format.
            return m_sAlertLevel.ToString(provider);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            // Conversion to an arbitrary Type is not supported and always throws.
            throw new System.Exception(HiddenStrings.StringTable.GetString(19804));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(19894));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(19984));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new System.Exception(HiddenStrings.StringTable.GetString(20074));
        }
        #endregion

        #region private memebers
        /// <summary>
        /// The only state. Equality, hashing, ordering and all working conversions read this field.
        /// </summary>
        private short m_sAlertLevel;	// 告警级别
        #endregion
        /// <summary>
        /// Called at the start of the constructor, so implicit conversions and Parse also run it,
        /// but the default struct value and the placeholder in CompareTo do not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void Initialize()
        {
            ProtectionRuntime.ProtectionStub.Initialize();
        }
    }
    #endregion

}
