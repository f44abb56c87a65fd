using System;

namespace DataTypes
{
	/// <summary>
	/// Contract ID used for OMS requests i.e. orders and transfers
	/// </summary>
	[Serializable]
	public struct OMSContractID : IDBInterface
	{
		/// <summary>
		/// Any long value is accepted, zero and negative included; nothing checks the range.
		/// </summary>
		private long mnContractId;

		/// <summary>
		/// Initialises a new instance of the <see cref="OMSContractID"/> struct
		/// </summary>
		/// <param name="nContractId"></param>
		public OMSContractID(long nContractId)
		{
			// No validation happens here, so the implicit conversion from long never fails.
			mnContractId = nContractId;
		}

		/// <summary>
		/// Implicit convertion from long to OMSContractID
		/// </summary>
		/// <param name="nContractId"></param>
		public static implicit operator OMSContractID(long nContractId)
		{
			return new OMSContractID(nContractId);
		}

		/// <summary>
		/// Implicit convertion from OMSContractID to long
		/// </summary>
		/// <param name="stOMSContractID"></param>
		public static implicit operator long(OMSContractID stOMSContractID)
		{
			return stOMSContractID.mnContractId;
		}

		/// <summary>
		/// Equals override
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is OMSContractID))
				return false;

			// Equality follows the numeric value alone, so two instances built from the same long
			// are equal and give the same hash.
			return this.mnContractId == ((OMSContractID)obj).mnContractId;
		}

		/// <summary>
		/// GetHashCode override
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return this.mnContractId.GetHashCode();
		}

		/// <summary>
		/// ==operator override
		/// </summary>
		/// <param name="stOMSContractID1"></param>
		/// <param name="stOMSContractID2"></param>
		/// <returns></returns>
		public static bool operator ==(OMSContractID stOMSContractID1, OMSContractID stOMSContractID2)
		{
			return stOMSContractID1.mnContractId == stOMSContractID2.mnContractId;
		}

		/// <summary>
		/// !=operator override
		/// </summary>
		/// <param name="stOMSContractID1"></param>
		/// <param name="stOMSContractID2"></param>
		/// <returns></returns>
		public static bool operator !=(OMSContractID stOMSContractID1, OMSContractID stOMSContractID2)
		{
			return !(stOMSContractID1.mnContractId == stOMSContractID2.mnContractId);
		}

		/// <summary>
		/// ToString override
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// With the "#" custom format a zero value gives an empty string rather than "0", and
			// more than ten digits are still printed in full.
			return string.Format ("{0:##########}", this.mnContractId);
		}

		/// <summary>
		/// DB String override
		/// </summary>
		/// <returns></returns>
		public string ToDBString()
		{
			// Unlike ToString, this always writes the plain number, so zero is stored as "0".
			return this.mnContractId.ToString ();
		}
	}
}
