/*
 * Wraps an int user number in a serializable value type that converts implicitly to and from int.
 * Equality, hashing and ordering all act on that single int, and ToDBString writes it as decimal
 * digits. Among the IConvertible members, only the double, Int16, Int32, Int64 and provider-aware
 * string conversions return a value; the rest throw.
 */
#region Using in General

	using System;
	using Common;
	using System.Runtime.CompilerServices;
	
	
#endregion

namespace DataTypes
{
    #region Using in Run-time

    #endregion

    #region Interface Definition
    #endregion

    #region Enum Constants Definition

    #endregion


    # region OMSUserID Structure Definition
    [Serializable()]
	public struct OMSUserID : IConvertible, IDBInterface, IComparable, IUniqueKey
	{
		/// <summary>
		/// This is the only state, so a default OMSUserID holds 0.
		/// </summary>
		int m_nUserID;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSUserID(int nUserID)
        {
			m_nUserID = nUserID;
		}

		/// <summary>
		/// Lets an int be used wherever an OMSUserID is expected; CompareTo relies on this to turn
		/// a narrowed Int64 into an OMSUserID.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		// Implicit
		public static implicit operator OMSUserID(Int32 nUserID)
		{
			return (new OMSUserID(nUserID));
		}
    
		/// <summary>
		/// Gives back the raw number, so an OMSUserID can be passed wherever an int is expected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		// Implicit
		public static implicit operator int(OMSUserID stOMSUserID)
		{
			return stOMSUserID.m_nUserID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if ((obj==null) ||!(obj is OMSUserID))
				return(false);

			return(m_nUserID == ((OMSUserID)obj).m_nUserID);
		}

		/// <summary>
		/// Hashes the same int that Equals compares, so equal IDs always share a hash.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{ 
			return m_nUserID.GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSUserID stOMSUserID1, OMSUserID stOMSUserID2)
		{
			return(stOMSUserID1.m_nUserID == stOMSUserID2.m_nUserID);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSUserID stOMSUserID1, OMSUserID stOMSUserID2)
		{
			return(!(stOMSUserID1.m_nUserID == stOMSUserID2.m_nUserID));
		}

		/// <summary>
		/// Formats with a fixed format string and the number as its only argument; this text is for
		/// display, while ToDBString gives the bare number.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return (String.Format("51225F2F32C2EE0F89F3C5740DD751BA" , m_nUserID));
		}

		/// <summary>
		/// Int32.Parse throws on null, on non-numeric text, or on values outside the int range such
		/// as "3000000000".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSUserID Parse(string sUserID)
		{
			return(new OMSUserID(Int32.Parse(sUserID)));
		}

		/// <summary>
		/// Gives the number as digits for database text; for example, 42 becomes "42".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToDBString()
		{
			return (m_nUserID.ToString());
		}

		/// <summary>
		/// Accepts a boxed OMSUserID or a boxed Int64 only. Null, a boxed Int32 or any other type
		/// throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(object obj)
		{
			OMSUserID stOMSUserID;

			if (obj == null)
				throw new InvalidCastException("53B158ADAC4FFD73225EAF2C18A35AF4");

			// An Int64 is first narrowed to Int32 and then passes through the implicit int
			// conversion before the comparison.
			if (obj is OMSUserID)
				stOMSUserID = (OMSUserID)obj;
			else
				if (obj is Int64)
					stOMSUserID = (Int32)(Int64)obj;
				else
					throw new InvalidCastException("28CD3D4571703CA09E6A56EBC477A408");

			// Follows Int32.CompareTo: the result is negative, zero or positive as this number is
			// below, equal to or above the other.
			return(m_nUserID.CompareTo(stOMSUserID.m_nUserID));
		}



        /// <summary>
        /// The numeric conversions below that return a value go through Convert and ignore the
        /// provider; the remaining members throw with a fixed message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
            throw new Exception("B8F73F2A3D0F01A36EA99DF48677F97C");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("A7E4F486ABC37528B58ED7B3A266B48C");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("010B8A8E70CBE6C4484A088FBD14A419");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("1FDDE18BEF67E3F53EA3536F7B8C2ACD");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("41C3B2020C9E52E71E1098DD88C63BCC");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("1FD3C0B650196B4BB46C3958622A70B2");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
            return Convert.ToDouble(m_nUserID);
        }

        /// <summary>
        /// Convert.ToInt16 throws OverflowException outside -32768 to 32767, so an ID of 40000
        /// fails here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
            return Convert.ToInt16(m_nUserID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
            return Convert.ToInt32(m_nUserID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
            return Convert.ToInt64(m_nUserID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        { 
			throw new Exception("80C292C0C74E17C67BEF9D0B59E887BC");
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
			throw new Exception("2B350305192A31C384831B40004A4764");
		}

        /// <summary>
        /// Uses the provider directly, so the result can differ from the parameterless ToString,
        /// which applies its own format string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
            return m_nUserID.ToString(provider);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        { 
			throw new Exception("4F9BC9B1C00AC0134A9B978E9F1205E3");
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
        {
			throw new Exception("1A92764529FBCB9DB184A79B7CF9C793");
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
			throw new Exception("EEE340638E888581360EFD4EE896ADA9");
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        { 
			throw new Exception("4B1BA4FF3FEBEBECFAD9C89FF5CA6E53");
		}
    }
    #endregion
}
