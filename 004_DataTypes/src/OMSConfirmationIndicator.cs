using System;

namespace DataTypes
{
	/// <summary>
	/// Wraps a 16-bit indicator that converts implicitly to and from Int16. No value range is
	/// enforced, so any Int16 is accepted.
	/// </summary>
	[Serializable]
	public struct OMSConfirmationIndicator : IDBInterface
	{
		#region Private members.
		private Int16	ConfirmationIndicator;
		#endregion
		#region Public methods.
		/// <summary>
		/// Constructs an OMSConfirmationIndicator object and initializes it with the Int16
		/// </summary>
		/// <param name="nConfirmationIndicator">The Int16 to use during initialisation</param>
		public OMSConfirmationIndicator(Int16 nConfirmationIndicator) { ConfirmationIndicator = (Int16)nConfirmationIndicator; }
		/// <summary>
		/// Converts a Int16 to a OMSConfirmationIndicator implicitly
		/// </summary>
		/// <param name="nConfirmationIndicator">The Int16 to convert into a OMSConfirmationIndicator.</param>
		/// <returns>The result of the conversion.</returns>
		public static implicit operator OMSConfirmationIndicator(Int16 nConfirmationIndicator) {
			// Only an Int16 argument matches this conversion, so an int variable needs an explicit
			// cast first, while a constant literal that fits in 16 bits converts directly.
			return new OMSConfirmationIndicator(nConfirmationIndicator);
		}
		/// <summary>
		/// Converts a OMSConfirmationIndicator to a Int16 implicitly
		/// </summary>
		/// <param name="stOMSConfirmationIndicator">The OMSConfirmationIndicator to convert into an Int16.</param>
		/// <returns>The result of the conversion.</returns>
		public static implicit operator Int16(OMSConfirmationIndicator stOMSConfirmationIndicator) {
			return stOMSConfirmationIndicator.ConfirmationIndicator;
		}
		#endregion
		#region Equals and HashCode implementation.
		/// <summary> 
		/// Overridden Equals.
		/// </summary>
		/// <param name="obj">Another object which might be an OMSConfirmationIndicator.</param>
		/// <returns>True if the object is an OMSConfirmationIndicator having the same ConfirmationIndicator value.</returns>
		public override bool Equals(object obj) {
			if (obj is OMSConfirmationIndicator) {
				return (ConfirmationIndicator == ((OMSConfirmationIndicator)obj).ConfirmationIndicator);
			}
			return false;
		}
		/// <summary> 
		/// Overridden GetHashCode.
		/// </summary>
		/// <returns>The hash value.</returns>
		public override int GetHashCode() {
			// The hash follows the Int16 value, so equal indicators always hash alike.
			return ConfirmationIndicator.GetHashCode();
		}
		#endregion
		#region public == operator.
		/// <summary> 
		/// Overridden == operator
		/// </summary>
		/// <param name="stOMSConfirmationIndicator1">One of the OMSConfirmationIndicator types to compare.</param>
		/// <param name="stOMSConfirmationIndicator2">The other OMSConfirmationIndicator types to compare.</param>
		/// <returns>True if both OMSConfirmationIndicators are equal.</returns>
		public static bool operator ==(OMSConfirmationIndicator stOMSConfirmationIndicator1, OMSConfirmationIndicator stOMSConfirmationIndicator2) {
			// Equality is purely numeric, so two indicators are equal exactly when their Int16
			// values match.
			return (stOMSConfirmationIndicator1.ConfirmationIndicator == stOMSConfirmationIndicator2.ConfirmationIndicator);
		}
		/// <summary>
		/// Overridden != operator
		/// </summary>
		/// <param name="stOMSConfirmationIndicator1">One of the object to compare.</param>
		/// <param name="stOMSConfirmationIndicator2">The other objects to compare.</param>
		/// <returns>False if the objects are equal, otherwise true.</returns>
		public static bool operator !=(OMSConfirmationIndicator stOMSConfirmationIndicator1, OMSConfirmationIndicator stOMSConfirmationIndicator2) {
			return (stOMSConfirmationIndicator1.ConfirmationIndicator != stOMSConfirmationIndicator2.ConfirmationIndicator);
		}
		#endregion 
		/// <summary> 
		/// Converts the OMSConfirmationIndicator to a printable string.
		/// </summary>
		/// <returns>The resulting printable string.</returns>
		public override string ToString() {
			// The default value renders as "0" in both the printable and the database string, the
			// same as an explicit 0.
			return String.Format("{0}", ConfirmationIndicator);
		}
		/// <summary> 
		/// Converts the OMSConfirmationIndicator to a database printable string.
		/// </summary>
		/// <returns>The resulting database printable string.</returns>
		public String ToDBString() {
			return ConfirmationIndicator.ToString();
		}
	}
}
