using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
	/// <summary>
	/// Remarks struct used for OMS Requests (orders, inbound transfers and outbound transfers)
	/// </summary>
	[Serializable]
	public struct OMSDescription : IDBInterface
	{
		/// <summary>
		/// Stored text never exceeds this many characters; both constructors truncate to it, so
		/// longer input is cut rather than rejected.
		/// </summary>
		private const int mnOMS_DESCRIPTION_MAX_LENGTH = 225;

		/// <summary>
		/// The marshalled buffer is one character longer than the maximum so a full 225-character
		/// remark still has room for the terminating null in the fixed-size field.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = OMSDescription.mnOMS_DESCRIPTION_MAX_LENGTH + 1)]
		private string msRemarks;

		/// <summary>
		/// Maximum length of the string
		/// </summary>
		public static int Length { get { return OMSDescription.mnOMS_DESCRIPTION_MAX_LENGTH; } }

		/// <summary>
		/// Initialises a new instance of the <see cref="OMSDescription"/> struct
		/// Note that if the remarks string is larger than <see cref="OMSDescription.mnOMS_DESCRIPTION_MAX_LENGTH"/>, only
		/// the first <see cref="OMSDescription.mnOMS_DESCRIPTION_MAX_LENGTH"/> characters get stored
		/// </summary>
		/// <param name="sRemarks"></param>
		public OMSDescription(string sRemarks)
		{
			// Math.Min keeps Substring in range for short input: a 10-character remark keeps all
			// 10, a 300-character one keeps the first 225. A null string throws here.
			msRemarks = sRemarks.Substring(0, Math.Min(sRemarks.Length, OMSDescription.mnOMS_DESCRIPTION_MAX_LENGTH));
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="OMSDescription"/> struct
		/// Note that if the remarks string is larger than <see cref="OMSDescription.mnOMS_DESCRIPTION_MAX_LENGTH"/>, only
		/// the first <see cref="OMSDescription.mnOMS_DESCRIPTION_MAX_LENGTH"/> characters get stored
		/// </summary>
		/// <param name="sRemarks"></param>
		public OMSDescription(char[] sRemarks)
		{
			// Same truncation for a char array; a null array throws, an empty array gives an empty
			// string.
			msRemarks = new string(sRemarks, 0, Math.Min(sRemarks.Length, OMSDescription.mnOMS_DESCRIPTION_MAX_LENGTH));
		}

		/// <summary>
		/// Implicit convertion from string to OMSDescription
		/// </summary>
		/// <param name="sRemarks"></param>
		public static implicit operator OMSDescription(string sRemarks)
		{
			return new OMSDescription(sRemarks);
		}

		/// <summary>
		/// Implicit convertion from char array to OMSDescription
		/// </summary>
		/// <param name="sRemarks"></param>
		public static implicit operator OMSDescription(char[] sRemarks)
		{
			return new OMSDescription(sRemarks);
		}

		/// <summary>
		/// Implicit convertion from OMSDescription to string
		/// </summary>
		/// <param name="stOMSRemarks"></param>
		public static implicit operator string(OMSDescription stOMSRemarks)
		{
			// A default-constructed struct holds a null field, so conversions return an empty
			// string instead of null.
			if (stOMSRemarks.msRemarks != null)
				return stOMSRemarks.msRemarks;
			return string.Empty;
		}

		/// <summary>
		/// Equals override
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is OMSDescription))
				return false;

			// Equality compares the stored field directly, so a default instance (null) is not
			// equal to one built from an empty string, even though both convert to an empty
			// string.
			return this.msRemarks == ((OMSDescription)obj).msRemarks;
		}

		/// <summary>
		/// GetHashCode override
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Null maps to hash 0 so a default instance can be hashed without throwing.
			if (this.msRemarks != null)
				return this.msRemarks.GetHashCode();
			return 0;
		}

		/// <summary>
		/// ==ope rator override
		/// </summary>
		/// <param name="stOMSDescription"></param>
		/// <param name="stOMSRemarks2"></param>
		/// <returns></returns>
		public static bool operator ==(OMSDescription stOMSDescription, OMSDescription stOMSRemarks2)
		{
			return stOMSDescription.msRemarks == stOMSRemarks2.msRemarks;
		}	

		/// <summary>
		/// != operator override
		/// </summary>
		/// <param name="stOMSDescription"></param>
		/// <param name="stOMSRemarks2"></param>
		/// <returns></returns>
		public static bool operator !=(OMSDescription stOMSDescription, OMSDescription stOMSRemarks2)
		{
			return stOMSDescription.msRemarks != stOMSRemarks2.msRemarks;
		}	

		/// <summary>
		/// == operator override
		/// </summary>
		/// <param name="stOMSRemarks"></param>
		/// <param name="sRemarks"></param>
		/// <returns></returns>
		public static bool operator ==(OMSDescription stOMSRemarks, string sRemarks)
		{
			// Compares against the stored, already truncated text, so a string longer than 225
			// characters never matches.
			return stOMSRemarks.msRemarks == sRemarks;
		}	

		/// <summary>
		/// != operator override
		/// </summary>
		/// <param name="stOMSRemarks"></param>
		/// <param name="sRemarks"></param>
		/// <returns></returns>
		public static bool operator !=(OMSDescription stOMSRemarks, string sRemarks)
		{
			return stOMSRemarks.msRemarks != sRemarks;
		}	

		/// <summary>
		/// ToString override
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (this.msRemarks != null)
				return msRemarks;
			else
				return string.Empty;
		}

		/// <summary>
		/// Parses (converts) the passed in string to an object
		/// </summary>
		/// <param name="sRemarks"></param>
		/// <returns></returns>
		public static OMSDescription Parse(string sRemarks)
		{
			// Parse applies the same truncation and throws on null, like the constructor.
			return new OMSDescription(sRemarks);
		}

		/// <summary>
		/// Returns a string which is suitable for database storage
		/// </summary>
		/// <returns></returns>
		public string ToDBString()
		{
			// Null is written to storage as an empty string, never as null.
			if (this.msRemarks != null)
				return this.msRemarks;
			return string.Empty;
		}
	}
}
