using System;

namespace DataTypes
{
	/// <summary>
	/// Single-character contract type, stored as a char and compared by exact char value, so 'a'
	/// and 'A' differ.
	/// </summary>
	[Serializable]
	public struct OMSContractType : IDBInterface
	{
		private char m_StructMember;

		public OMSContractType(char cContractStatus)
		{
			m_StructMember =  cContractStatus;
		}
		public OMSContractType(string cContractStatus)
		{

			// Uses only the first character and drops the rest. An empty string throws
			// IndexOutOfRangeException and null throws NullReferenceException.
			m_StructMember =  cContractStatus.ToCharArray()[0];
		}

		/// <summary>
		/// OMSContractType complies to the standard C# nomenclature for cast operator.
		/// Thus it enables us to write OMSContractType ContractStatus = (OMSContractType) 'A';
		/// </summary>
		static public implicit operator OMSContractType(char cContractStatus)
		{
			return new OMSContractType(cContractStatus);
		}
		/// <summary>
		/// OMSContractType complies to the standard C# nomenclature for cast operator.
		/// Thus it enables us to write char ContractStatus = (char) ContractStatus;
		/// </summary>
		static public implicit operator char(OMSContractType stOMSContractStatus)
		{
			return stOMSContractStatus.m_StructMember;
		}

	
		/// <summary>
		/// We overload the original Equals operator to provide a value comparison instead of a reference comparison.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is OMSContractType))
			{
				return(false);
			}
			else
			{
				return(m_StructMember == ((OMSContractType)obj).m_StructMember);
			}
		}
		public override int GetHashCode()
		{		
			return(this.m_StructMember.GetHashCode());
		}

		public static bool operator==(OMSContractType stOMSContractStatus1, OMSContractType stOMSContractStatus2)
		{
			return(stOMSContractStatus1.m_StructMember == stOMSContractStatus2.m_StructMember);
		}
		/// <summary>
		/// Compares against a raw char without creating a struct; it gives the same result as the
		/// struct-to-struct operator.
		/// </summary>
		public static bool operator==(OMSContractType stOMSContractStatus, char cContractStatus)
		{
			return(stOMSContractStatus.m_StructMember == cContractStatus);
		}
		public static bool operator!=(OMSContractType stOMSContractStatus1, OMSContractType stOMSContractStatus2)
		{
			return(!(stOMSContractStatus1.m_StructMember == stOMSContractStatus2.m_StructMember));
		}
		public static bool operator!=(OMSContractType stOMSContractStatus, char cContractStatus)
		{
			return(!(stOMSContractStatus.m_StructMember == cContractStatus));
		}
		
		/// <summary>
		/// ToString overloads the base ToString()
		/// </summary>
		public override string ToString()
		{
			// The display form and the database form are the same one-character string.
			return(this.m_StructMember.ToString());
		}

        public string ToDBString()
        {
            return this.m_StructMember.ToString();
        }         
	}
}
