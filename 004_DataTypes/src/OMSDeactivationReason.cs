/*
 * Holds a deactivation reason as text of at most 128 characters, cutting longer input when it is
 * constructed. Strings and char arrays convert into it implicitly through the two constructors,
 * and it converts back to a string implicitly. A default instance holds null, which the string
 * conversion, ToString and ToDBString all turn into an empty string, while equality compares the
 * raw stored values.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
	[Serializable]
	public struct OMSDeactivationReason : IDBInterface
	{
		#region Private members.
		private const int MaxLength = 128;
		
		/// <summary>
		/// Marshals as a fixed inline buffer of 129 characters, so 128 characters plus the
		/// terminating null fit.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxLength + 1)]
		private string DeactivationReason;
		#endregion Private members.
		#region Public properties.
		public static int Length   { get { return MaxLength;} }
		#endregion Public properties.
		#region Public methods.
		public OMSDeactivationReason(String sDeactivationReason) { 
			// Keeps at most the first 128 characters: a 200-character input keeps Min(200, 128) =
			// 128 of them, and a 50-character one is kept whole.
			DeactivationReason = sDeactivationReason.Substring(0, Math.Min(sDeactivationReason.Length, MaxLength ));
		}
		public OMSDeactivationReason(char[] sDeactivationReason) { 
			DeactivationReason = new String(sDeactivationReason, 0, Math.Min(sDeactivationReason.Length, MaxLength));
		}
		public static implicit operator OMSDeactivationReason(String sDeactivationReason) {
			return new OMSDeactivationReason(sDeactivationReason);
		}
		public static implicit operator OMSDeactivationReason(char[] sDeactivationReason) {
			return new OMSDeactivationReason(sDeactivationReason);
		}
		public static implicit operator String(OMSDeactivationReason stOMSDeactivationReason) {
			return (stOMSDeactivationReason.DeactivationReason==null?String.Empty:stOMSDeactivationReason.DeactivationReason);
		}
		#region Equals and HashCode implementation.
		public override bool Equals(object obj) {
			if (obj is OMSDeactivationReason) {
				// Uses string equality, so a default instance (null) does not equal one built from
				// an empty string, though both print as empty.
				return (DeactivationReason == ((OMSDeactivationReason)obj).DeactivationReason);
			} 
			return false;
		}
		
		public override int GetHashCode() {
			// Null maps to 0, so a default instance hashes without calling into a string.
			return (DeactivationReason!=null?DeactivationReason.GetHashCode():0);
		}
		#endregion 
		public static bool operator ==(OMSDeactivationReason stOMSDeactivationReason1, OMSDeactivationReason stOMSDeactivationReason2) {
			return (stOMSDeactivationReason1.DeactivationReason == stOMSDeactivationReason2.DeactivationReason);
		}

		public static bool operator !=(OMSDeactivationReason stOMSDeactivationReason1, OMSDeactivationReason stOMSDeactivationReason2) {
			return (stOMSDeactivationReason1.DeactivationReason != stOMSDeactivationReason2.DeactivationReason);
		}
		#region Equals and != for additional parameter Strings
		public static bool operator ==(OMSDeactivationReason stOMSDeactivationReason, String sDeactivationReason) {
			// The right operand is compared as given and not cut, so a string longer than 128
			// characters never matches.
			return (stOMSDeactivationReason.DeactivationReason  == sDeactivationReason);
		}
		public static bool operator !=(OMSDeactivationReason stOMSDeactivationReason, String sDeactivationReason) {
			return (stOMSDeactivationReason.DeactivationReason  != sDeactivationReason);
		}
		#endregion 
		/// <summary>
		/// Converts the StringType to a printable String
		/// </summary>
		/// <returns>The printable String.</returns>
		public override string ToString() {
			return (DeactivationReason == null ? "" : DeactivationReason);
		}
		/// <summary>
		/// Converts the Struct to a database printable String
		/// </summary>
		/// <returns>The database printable String.</returns>
		public String ToDBString() {
			return (DeactivationReason == null ? "" : DeactivationReason);
		}
		#endregion Public methods.
	}
}
