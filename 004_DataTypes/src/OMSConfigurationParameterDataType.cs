using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
	/// <summary>
	/// Used to represent configuation names which are part of the fix tags for inbound transfer type configurations
	/// </summary>
	[Serializable]
	public struct OMSConfigurationParameterDataType : IDBInterface
	{
		/// <summary>
		/// Names longer than 25 characters are cut to this length by both constructors rather than
		/// rejected.
		/// </summary>
		private const int mnOMS_CONFIGURATION_PARAMETER_DATA_TYPE_MAX_LENGTH = 25;

		/// <summary>
		/// The buffer size is the maximum plus one, leaving room for the terminating null when a
		/// 25-character name is marshalled into the fixed-size field.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = OMSConfigurationParameterDataType.mnOMS_CONFIGURATION_PARAMETER_DATA_TYPE_MAX_LENGTH + 1)]
		private string msConfigurationParameterDataType;

		/// <summary>
		/// Maximum length of the string
		/// </summary>
		public static int Length { get { return OMSConfigurationParameterDataType.mnOMS_CONFIGURATION_PARAMETER_DATA_TYPE_MAX_LENGTH; } }

		/// <summary>
		/// Initialises a new instance of the <see cref="OMSConfigurationParameterDataType"/> struct
		/// </summary>
		/// <param name="sConfigurationParameterDataType"></param>
		public OMSConfigurationParameterDataType(string sConfigurationParameterDataType)
		{
			// Math.Min keeps Substring in range: a 5-character name is kept whole, a 40-character
			// one keeps its first 25. A null string throws here rather than giving an empty value.
			msConfigurationParameterDataType = sConfigurationParameterDataType.Substring(0, Math.Min(sConfigurationParameterDataType.Length, OMSConfigurationParameterDataType.mnOMS_CONFIGURATION_PARAMETER_DATA_TYPE_MAX_LENGTH));
		}

		/// <summary>
		/// Initialises a new instance of the <see cref="OMSConfigurationParameterDataType"/> struct
		/// </summary>
		/// <param name="sConfigurationParameterDataType"></param>
		public OMSConfigurationParameterDataType(char[] sConfigurationParameterDataType)
		{
			// Same truncation for a char array; a null array throws, an empty one gives an empty
			// string.
			msConfigurationParameterDataType = new string(sConfigurationParameterDataType, 0, Math.Min(sConfigurationParameterDataType.Length, OMSConfigurationParameterDataType.mnOMS_CONFIGURATION_PARAMETER_DATA_TYPE_MAX_LENGTH));
		}

		/// <summary>
		/// Implicit convertion from string to OMSConfigurationParameterDataType
		/// </summary>
		/// <param name="sConfigurationParameterDataType"></param>
		public static implicit operator OMSConfigurationParameterDataType(string sConfigurationParameterDataType)
		{
			return new OMSConfigurationParameterDataType(sConfigurationParameterDataType);
		}

		/// <summary>
		/// Implicit convertion from char array to OMSConfigurationParameterDataType
		/// </summary>
		/// <param name="sConfigurationParameterDataType"></param>
		public static implicit operator OMSConfigurationParameterDataType(char[] sConfigurationParameterDataType)
		{
			return new OMSConfigurationParameterDataType(sConfigurationParameterDataType);
		}

		/// <summary>
		/// Implicit convertion from OMSConfigurationParameterDataType to string
		/// </summary>
		/// <param name="stOMSConfigurationParameterDataType"></param>
		public static implicit operator string(OMSConfigurationParameterDataType stOMSConfigurationParameterDataType)
		{
			// A default-constructed struct holds a null field; the conversion turns it into an
			// empty string so callers never get null.
			if (stOMSConfigurationParameterDataType.msConfigurationParameterDataType != null)
				return stOMSConfigurationParameterDataType.msConfigurationParameterDataType;
			return string.Empty;
		}

		/// <summary>
		/// Equals override
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is OMSConfigurationParameterDataType))
				return false;

			// Equality compares the stored field as it is, so a default instance (null) differs
			// from one built from an empty string although both convert to the same empty string.
			return this.msConfigurationParameterDataType == ((OMSConfigurationParameterDataType)obj).msConfigurationParameterDataType;
		}

		/// <summary>
		/// GetHashCode override
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Null gives hash 0 so default instances can be used as dictionary keys without
			// throwing.
			if (this.msConfigurationParameterDataType != null)
				return this.msConfigurationParameterDataType.GetHashCode();
			return 0;
		}

		/// <summary>
		/// ==operator override
		/// </summary>
		/// <param name="stOMSConfigurationParameterDataType1"></param>
		/// <param name="stOMSConfigurationParameterDataType2"></param>
		/// <returns></returns>
		public static bool operator ==(OMSConfigurationParameterDataType stOMSConfigurationParameterDataType1, OMSConfigurationParameterDataType stOMSConfigurationParameterDataType2)
		{
			return stOMSConfigurationParameterDataType1.msConfigurationParameterDataType == stOMSConfigurationParameterDataType2.msConfigurationParameterDataType;
		}

		/// <summary>
		/// == operator override
		/// </summary>
		/// <param name="stOMSConfigurationParameterDataType"></param>
		/// <param name="sConfigurationParameterDataType"></param>
		/// <returns></returns>
		public static bool operator ==(OMSConfigurationParameterDataType stOMSConfigurationParameterDataType, string sConfigurationParameterDataType)
		{
			// The comparison uses the truncated stored value, so a string longer than 25
			// characters never equals any instance.
			return stOMSConfigurationParameterDataType.msConfigurationParameterDataType == sConfigurationParameterDataType;
		}

		/// <summary>
		/// != operator override
		/// </summary>
		/// <param name="stOMSConfigurationParameterDataType1"></param>
		/// <param name="stOMSConfigurationParameterDataType2"></param>
		/// <returns></returns>
		public static bool operator !=(OMSConfigurationParameterDataType stOMSConfigurationParameterDataType1, OMSConfigurationParameterDataType stOMSConfigurationParameterDataType2)
		{
			return stOMSConfigurationParameterDataType1.msConfigurationParameterDataType != stOMSConfigurationParameterDataType2.msConfigurationParameterDataType;
		}

		/// <summary>
		/// != operator override
		/// </summary>
		/// <param name="stOMSConfigurationParameterDataType"></param>
		/// <param name="sConfigurationParameterDataType"></param>
		/// <returns></returns>
		public static bool operator !=(OMSConfigurationParameterDataType stOMSConfigurationParameterDataType, string sConfigurationParameterDataType)
		{
			return stOMSConfigurationParameterDataType.msConfigurationParameterDataType != sConfigurationParameterDataType;
		}

		/// <summary>
		/// ToString override
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// ToString shares the null-to-empty rule of the string conversion and ToDBString, so
			// all three give the same text.
			if (this.msConfigurationParameterDataType != null)
				return msConfigurationParameterDataType;
			else
				return string.Empty;
		}

		/// <summary>
		/// DB String override
		/// </summary>
		/// <returns></returns>
		public string ToDBString()
		{
			// Null is stored as an empty string, so reading it back yields an instance that is not
			// equal to a default one.
			return this.msConfigurationParameterDataType != null ? this.msConfigurationParameterDataType : string.Empty;
		}
	}
}
