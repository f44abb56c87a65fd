using System;
using System.Runtime.CompilerServices;
using Common;

namespace DataTypes
{
	/// <summary>
	/// Serializable value type wrapping a key's 16-bit data-transfer affinity. A default instance
	/// holds zero.
	/// </summary>
	[Serializable]
	public struct OMSKeyDataTransferAffinity : IDBInterface
	{
		#region Private data members
		/// <summary>
		/// Sole state. It is copied in and out unchanged, with no range check.
		/// </summary>
		private short keyDataTransferAffinity;
		#endregion

		#region Constructor(s)

		/// <summary>
		/// This is a constructor of OMSKeyDataTransferAffinity
		/// </summary>
		/// <param name="nKeyDataTransferAffinity">The value of Key DataTransferAffinity</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSKeyDataTransferAffinity(short nKeyDataTransferAffinity)
		{
            this.keyDataTransferAffinity = nKeyDataTransferAffinity;
        }
		#endregion

		#region Implicit operator(s)

		/// <summary>
		/// This method converts a short value to OMSKeyDataTransferAffinity
		/// </summary>
		/// <param name="nKeyDataTransferAffinity">key alias</param>
		/// <returns>It returns an OMSKeyDataTransferAffinity object</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSKeyDataTransferAffinity(short nKeyDataTransferAffinity)
		{
			// Implicit, so any short, negative ones included, becomes an affinity.
			return new OMSKeyDataTransferAffinity(nKeyDataTransferAffinity);
		}

		/// <summary>
		/// This method converts a OMSKeyDataTransferAffinity to an DataTransferAffinity
		/// </summary>
		/// <param name="omsPort">The object of type OMSKeyDataTransferAffinity</param>
		/// <returns>It returns an 16-bit value of the DataTransferAffinity residing in the given object</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator short(OMSKeyDataTransferAffinity omsPort)
		{
			// Implicit, so an affinity can be passed straight to code that expects a short.
			return omsPort.keyDataTransferAffinity;
		}
		#endregion

		#region Public member function(s)

		/// <summary>
		/// This method implements the overridden 'Equals' method so as to ensure that 
		/// the semantics of equivalence for OMSKeyDataTransferAffinity class are based on the 
		/// equivalence of underlying OMSKeyDataTransferAffinity value.
		/// </summary>
		/// <param name="obj">The object to compare</param>
		/// <returns>It returns true if successful otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
            // Only a boxed OMSKeyDataTransferAffinity can be equal. A boxed short of the same
            // value is not.
            if (obj == null || !(obj is OMSKeyDataTransferAffinity))
			{
				return false;
			}
			//unbox the argument and check
			return this.keyDataTransferAffinity == ((OMSKeyDataTransferAffinity)obj).keyDataTransferAffinity;
		}

		/// <summary>
		/// This is a hashcode function for OMSKeyDataTransferAffinity class
		/// </summary>
		/// <returns>Hashcode for OMSKeyDataTransferAffinity</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Equal affinities always hash alike, which matches Equals and the == operator.
			return this.keyDataTransferAffinity.GetHashCode();
		}
		#endregion

		#region Public operator(s)

		/// <summary>
		/// This function will implement the '==' operator
		/// </summary>
		/// <param name="omsKeyDataTransferAffinity1">First OMSKeyDataTransferAffinity</param>
		/// <param name="omsKeyDataTransferAffinity2">Second OMSKeyDataTransferAffinity</param>
		/// <returns>It returns true if both the OMSKeyDataTransferAffinity are identicalel otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSKeyDataTransferAffinity omsKeyDataTransferAffinity1, OMSKeyDataTransferAffinity omsKeyDataTransferAffinity2)
		{
			return omsKeyDataTransferAffinity1.keyDataTransferAffinity == omsKeyDataTransferAffinity2.keyDataTransferAffinity;
		}

		/// <summary>
		/// This function will implement the '!=' operator
		/// </summary>
		/// <param name="omsKeyDataTransferAffinity1">First OMSKeyDataTransferAffinity</param>
		/// <param name="omsKeyDataTransferAffinity2">Second OMSKeyDataTransferAffinity</param>
		/// <returns>It returns true if both the OMSKeyDataTransferAffinity are different otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSKeyDataTransferAffinity omsKeyDataTransferAffinity1, OMSKeyDataTransferAffinity omsKeyDataTransferAffinity2)
		{
			return omsKeyDataTransferAffinity1.keyDataTransferAffinity != omsKeyDataTransferAffinity2.keyDataTransferAffinity;
		}
		#endregion

		#region ToString
		/// <summary>
		/// This method prints "DTA:%d"
		/// where %d is the value of key DataTransfer Affinity.
		/// </summary>
		/// <returns>Formatted string based on format specifier</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override String ToString()
		{
			// Printed through the shared specifier in OMSDataTypes, so the label matches other
			// components.
			return String.Format(DATATYPECONSTANTS.sCOMPROG_KEYDATATRNSFR_AFFINITY_FORMAT_SPEC, this.keyDataTransferAffinity);
		}
		/// <summary>
		/// This method converts message type value in DataBase string
		/// type. This function is used to convert KeyDataTransfer Affinity data 
		/// object into its database string form.
		/// </summary>
		/// <returns>It returns message type in DB string format</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToDBString()
		{
			// Bare decimal digits for the database, for example "2", with no label.
			return this.keyDataTransferAffinity.ToString();
		}
		#endregion
	}
}
