using System;

namespace DataTypes
{
	/// <summary>
	/// Wraps a ushort, so only values 0 to 65535 can be stored.
	/// </summary>
	[Serializable]
	public struct OMSPortNumber : IDBInterface
	{
		private ushort m_StructMember;

		public OMSPortNumber(ushort nPortNumber)
		{
			m_StructMember =  nPortNumber;
		}

		/// <summary>
		/// OMSPortNumber complies to the standard C# nomenclature for cast operator.
		/// Thus it enables us to write OMSPortNumber PortNumber = (OMSPortNumber) 2;
		/// </summary>
		static public implicit operator OMSPortNumber(ushort nPortNumber)
		{
			return new OMSPortNumber(nPortNumber);
		}
		/// <summary>
		/// OMSPortNumber complies to the standard C# nomenclature for cast operator.
		/// Thus it enables us to write ushort PortNumber = (ushort) PortNumber;
		/// </summary>
		static public implicit operator ushort(OMSPortNumber stOMSPortNumber)
		{
			return stOMSPortNumber.m_StructMember;
		}

	
		/// <summary>
		/// We overload the original Equals operator to provide a value comparison instead of a reference comparison.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is OMSPortNumber))
			{
				return(false);
			}
			else
			{
				return(m_StructMember == ((OMSPortNumber)obj).m_StructMember);
			}
		}
		public override int GetHashCode()
		{		
			return(this.m_StructMember.GetHashCode());
		}

		public static bool operator==(OMSPortNumber stOMSPortNumber1, OMSPortNumber stOMSPortNumber2)
		{
			return(stOMSPortNumber1.m_StructMember == stOMSPortNumber2.m_StructMember);
		}
		public static bool operator!=(OMSPortNumber stOMSPortNumber1, OMSPortNumber stOMSPortNumber2)
		{
			return(!(stOMSPortNumber1.m_StructMember == stOMSPortNumber2.m_StructMember));
		}
		
		/// <summary>
		/// ToString overloads the base ToString()
		/// </summary>
		public override string ToString()
		{
			// Gives the same text as ToDBString, the plain decimal number.
			return(string.Format("{0}", this.m_StructMember));
		}

        public string ToDBString()
        {
            return this.m_StructMember.ToString();
        }         

        /// <summary>
        /// Throws on null, on text that is not a number, and on values outside 0 to 65535
        /// (OverflowException), so Parse accepts only what the struct can hold.
        /// </summary>
        public static OMSPortNumber Parse(string sPortNumber)
        {
            return new OMSPortNumber(UInt16.Parse(sPortNumber));
        }

	}
}
