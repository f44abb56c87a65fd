/*
 * Wraps one status character in a value type that converts implicitly to and from char, compares
 * and hashes by that character alone, and returns it as one-character text for both display and
 * the database form.
 */
using System;

using Common;

namespace DataTypes
{
	[Serializable]
	public struct OMSEntityStatus : IDBInterface
	{
		/// <summary>
		/// A default instance holds '\0', so its text is a one-character string holding that
		/// character.
		/// </summary>
		char cEntityStatus;

		public OMSEntityStatus( char cEntityStatus)
		{
			this.cEntityStatus = cEntityStatus;
		}

		public static implicit operator OMSEntityStatus( char cEntityStatus)
		{
			return new OMSEntityStatus(cEntityStatus);
		}

		public static implicit operator char( OMSEntityStatus stOMSEntityStatus)
		{
			return stOMSEntityStatus.cEntityStatus;
		}

		public override bool Equals(object obj)
		{
			// A boxed char fails this type test, so Equals returns false for it even where the ==
			// overload taking a char would return true.
			if( (null == obj) || !(obj is OMSEntityStatus))
			{
				return false;
			}
			else

			{
				return this.cEntityStatus == ((OMSEntityStatus)obj).cEntityStatus; 
			}
		}

		public override int GetHashCode()
		{
			return cEntityStatus.GetHashCode();
		}

		public static bool operator ==( OMSEntityStatus stOMSEntityStatus1, OMSEntityStatus stOMSEntityStatus2)
		{
			return (stOMSEntityStatus1.cEntityStatus == stOMSEntityStatus2.cEntityStatus);
		}

		public static bool operator ==( OMSEntityStatus stOMSEntityStatus, char cEntityStatus)
		{
			return (stOMSEntityStatus.cEntityStatus == cEntityStatus);
		}

		public static bool operator !=( OMSEntityStatus stOMSEntityStatus1, OMSEntityStatus stOMSEntityStatus2)
		{
			return !(stOMSEntityStatus1.cEntityStatus == stOMSEntityStatus2.cEntityStatus);
		}

		public static bool operator !=( OMSEntityStatus stOMSEntityStatus, char cEntityStatus)
		{
			return !(stOMSEntityStatus.cEntityStatus == cEntityStatus);
		}

		public override string ToString()
		{
			return cEntityStatus.ToString();
		}

		public string ToDBString()
		{
			return cEntityStatus.ToString();
		}
	}
}
