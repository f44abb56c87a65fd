/*
 * Three small value wrappers for database columns. OBVATOTagQualifier repeats the fixed 50-byte
 * text pattern as a reference type: strings are encoded by ByteStringHelper.Instance into
 * m_ByteArray and decoded back for equality, hashing and output. OMSProcessID and
 * OMSNumberOfContracts are serializable structs around an int and a short, with implicit
 * conversions both ways and field-based equality. Each has a ToDBString that writes the bare
 * number, while ToString formats the number through the string table. OMSNumberOfContracts also
 * has arithmetic operators whose results are cast back to short.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using Common;
using DBNull = System.DBNull;
using DateTime = System.DateTime;
using TypeCode = System.TypeCode;
using IFormatProvider = System.IFormatProvider;

namespace DataTypes
{
	/// <summary>
	/// Because this is a class, variables can be null and copies of a reference share one buffer. A
	/// write through the indexer or StringConversion is therefore seen through every reference.
	/// </summary>
	public class OBVATOTagQualifier
	{
		private const int kLength = 50;
		public byte[] m_ByteArray;

        public static int Length
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return kLength;
			}
		}
        public string StringConversion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ByteStringHelper.Instance.GetString(m_ByteArray);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ByteStringHelper.Instance.SetString(ref m_ByteArray, value, kLength);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public OBVATOTagQualifier(string sFaxNo)
		{
			// Allocates before encoding so the helper is handed a 50-byte array rather than null.
			m_ByteArray = new byte[Length];
			ByteStringHelper.Instance.SetString(ref m_ByteArray, sFaxNo, kLength);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OBVATOTagQualifier(string sFaxNo)
		{
			return new OBVATOTagQualifier(sFaxNo);
		}
		/// <summary>
		/// Direct byte access that bypasses the helper. Indices outside 0 to 49 throw
		/// IndexOutOfRangeException, which the catch blocks rethrow.
		/// </summary>
		public byte this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				byte result;
				try
				{
					result = m_ByteArray[index];
				}
				catch (Exception ex)
				{
					throw ex;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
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
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(OBVATOTagQualifier stOBVATOTagQualifier)
		{
			// The property is read without a null check, so converting a null reference throws
			// NullReferenceException.
			return stOBVATOTagQualifier.StringConversion;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
		{
			return this.StringConversion.GetHashCode();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// The type test also rejects strings, so Equals("X") is false even when == with "X" is
			// true.
			if (!(obj is OBVATOTagQualifier))
			{
				return false;
			}
			return this.StringConversion.Equals(((OBVATOTagQualifier)obj).StringConversion);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OBVATOTagQualifier stOBVATOTagQualifier1, OBVATOTagQualifier stOBVATOTagQualifier2)
		{
			return stOBVATOTagQualifier1.Equals(stOBVATOTagQualifier2);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OBVATOTagQualifier stOBVATOTagQualifier, string sFaxNo)
		{
			// Ordinal comparison of the decoded text with the raw string; null gives false.
			return stOBVATOTagQualifier.StringConversion.Equals(sFaxNo);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OBVATOTagQualifier stOBVATOTagQualifier1, OBVATOTagQualifier stOBVATOTagQualifier2)
		{
			return !stOBVATOTagQualifier1.Equals(stOBVATOTagQualifier2);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OBVATOTagQualifier stOBVATOTagQualifier, string sFaxNo)
		{
			return !stOBVATOTagQualifier.StringConversion.Equals(sFaxNo);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
		{
			return this.StringConversion;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static OBVATOTagQualifier Parse(string sFaxNo)
		{
			return new OBVATOTagQualifier(sFaxNo);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
		{
			return this.StringConversion;
		}
	}
	/// <summary>
	/// default(OMSProcessID) holds 0, so an unset value compares equal to new OMSProcessID(0).
	/// </summary>
	[Serializable]
	public struct OMSProcessID : IDBInterface
	{

        private int m_nProcessID;
		[MethodImpl(MethodImplOptions.NoInlining)]
        public OMSProcessID(int processID)
		{
			this.m_nProcessID = processID;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSProcessID(int processID)
		{
			return new OMSProcessID(processID);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator int(OMSProcessID omsProcessID)
		{
			return omsProcessID.m_nProcessID;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
		{
			if (obj == null || !(obj is OMSProcessID))
			{
				return false;
			}
			// Gives the same result as ==, which compares the field directly without boxing.
			return this.m_nProcessID == ((OMSProcessID)obj).m_nProcessID;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
		{
			return this.m_nProcessID.GetHashCode();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSProcessID omsProcessID1, OMSProcessID omsProcessID2)
		{
			return omsProcessID1.m_nProcessID == omsProcessID2.m_nProcessID;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSProcessID omsProcessID1, OMSProcessID omsProcessID2)
		{
			return !(omsProcessID1.m_nProcessID == omsProcessID2.m_nProcessID);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
		{
			// Inserts the id into a format string from the string table for display; ToDBString
			// below gives the bare number.
			return string.Format(HiddenStrings.StringTable.GetString(81422), this.m_nProcessID);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
		{
			// Plain int.ToString() under the current culture, for example 42 gives "42".
			return this.m_nProcessID.ToString();
		}
	}
	[Serializable]
	public struct OMSNumberOfContracts : IDBInterface
	{

        /// <summary>
        /// Held as a short, so the count ranges from -32768 to 32767.
        /// </summary>
        private short m_nNoOfContracts;
		[MethodImpl(MethodImplOptions.NoInlining)]
        public OMSNumberOfContracts(short nNoOfContracts)
		{
			this.m_nNoOfContracts = nNoOfContracts;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSNumberOfContracts(short nNoOfContracts)
		{
			return new OMSNumberOfContracts(nNoOfContracts);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator short(OMSNumberOfContracts stOMSNumberOfContracts)
		{
			return stOMSNumberOfContracts.m_nNoOfContracts;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
		{
			if (obj == null || !(obj is OMSNumberOfContracts))
			{
				return false;
			}
			return this.m_nNoOfContracts == ((OMSNumberOfContracts)obj).m_nNoOfContracts;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
		{
			return this.m_nNoOfContracts.GetHashCode();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSNumberOfContracts stOMSNoOfCtracts1, OMSNumberOfContracts stOMSNoOfCtracts2)
		{
			return stOMSNoOfCtracts1.m_nNoOfContracts == stOMSNoOfCtracts2.m_nNoOfContracts;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSNumberOfContracts stOMSNoOfCtracts1, OMSNumberOfContracts stOMSNoOfCtracts2)
		{
			return !(stOMSNoOfCtracts1.m_nNoOfContracts == stOMSNoOfCtracts2.m_nNoOfContracts);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSNumberOfContracts operator +(OMSNumberOfContracts stOMSNoOfContracts1, OMSNumberOfContracts stOMSNoOfContracts2)
		{
			// The sum is computed as int and cast back to short, which wraps in an unchecked
			// context. For example, 30000 + 10000 = 40000 becomes -25536.
			return new OMSNumberOfContracts((short)(stOMSNoOfContracts1.m_nNoOfContracts + stOMSNoOfContracts2.m_nNoOfContracts));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSNumberOfContracts operator -(OMSNumberOfContracts stOMSNoOfContracts1, OMSNumberOfContracts stOMSNoOfContracts2)
		{
			// Subtraction wraps the same way: -30000 - 10000 = -40000 becomes 25536.
			return new OMSNumberOfContracts((short)(stOMSNoOfContracts1.m_nNoOfContracts - stOMSNoOfContracts2.m_nNoOfContracts));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSNumberOfContracts operator *(OMSNumberOfContracts stOMSNoOfContracts1, OMSNumberOfContracts stOMSNoOfContracts2)
		{
			// Products wrap too: 200 * 200 = 40000 becomes -25536.
			return new OMSNumberOfContracts((short)(stOMSNoOfContracts1.m_nNoOfContracts * stOMSNoOfContracts2.m_nNoOfContracts));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSNumberOfContracts operator /(OMSNumberOfContracts stOMSNoOfContracts1, OMSNumberOfContracts stOMSNoOfContracts2)
		{
			// Integer division truncates toward zero (7 / 2 = 3, -7 / 2 = -3), and a zero divisor
			// throws DivideByZeroException. -32768 / -1 is 32768 as an int, which casts back to
			// -32768.
			return new OMSNumberOfContracts((short)(stOMSNoOfContracts1.m_nNoOfContracts / stOMSNoOfContracts2.m_nNoOfContracts));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
		{
			// Display form built from a string table format; ToDBString below gives only the
			// number.
			return string.Format(HiddenStrings.StringTable.GetString(81432), this.m_nNoOfContracts);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
		{
			// Bare decimal text of the short under the current culture, for example 5 gives "5".
			return this.m_nNoOfContracts.ToString();
		}
	}
}
