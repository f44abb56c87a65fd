/*
 * Wraps a double deposit amount as a value type that converts implicitly to and from double and
 * compares by value. It renders in two ways: ToString rounds to two decimals in the current
 * culture for display, while ToDBString writes the full value in the invariant culture. Parse
 * reads with the current culture, as ToString writes.
 */
using System;

namespace DataTypes
{
	[Serializable]
	public struct OMSDepositInformation : IDBInterface, IComparable
    {
        double m_StructMember;

		public OMSDepositInformation(double nDepositInformation)
		{
			m_StructMember =  nDepositInformation;
		}

        static public implicit operator OMSDepositInformation(double nDepositInformation)
		{
            return new OMSDepositInformation(nDepositInformation);
		}

        static public implicit operator double(OMSDepositInformation stOMSDepositInformation)
		{
			return stOMSDepositInformation.m_StructMember;
        }

	
        /// <summary>
        /// Uses double ==, so NaN never equals anything, not even itself, while 0.0 and -0.0 count
        /// as equal.
        /// </summary>
        public override bool Equals(object obj)
		{
			if(obj == null || !(obj is OMSDepositInformation))
			{
				return(false);
			}
			else
			{
                return (m_StructMember == ((OMSDepositInformation)obj).m_StructMember);
			}
		}

        public override int GetHashCode()
		{		
			return(this.m_StructMember.GetHashCode());
        }

        public static bool operator ==(OMSDepositInformation stOMSDepositInformation1, OMSDepositInformation stOMSDepositInformation2)
		{
            return (stOMSDepositInformation1.m_StructMember == stOMSDepositInformation2.m_StructMember);
		}

        public static bool operator !=(OMSDepositInformation stOMSDepositInformation1, OMSDepositInformation stOMSDepositInformation2)
		{
            return (!(stOMSDepositInformation1.m_StructMember == stOMSDepositInformation2.m_StructMember));
        }
		
        public static OMSDepositInformation Parse(string sDepositInformation)
        {
            // Double.Parse uses the current culture, so on a machine whose decimal separator is a
            // comma, "1.5" does not read as one and a half.
            return new OMSDepositInformation(Double.Parse(sDepositInformation));
        }

        public override string ToString()
        {
            // Rounds for display only: 1234.567 gives "1234.57", with the separator chosen by the
            // current culture.
            return this.m_StructMember.ToString("f2");
        }

        public string ToDBString()
        {
            // The invariant culture keeps the decimal separator a point on every machine.
            return this.m_StructMember.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }         

        #region IComparable Members
        /// <summary>
        /// o must be a boxed OMSDepositInformation or the cast throws. NaN compares as 0 against
        /// any value, since both tests fail.
        /// </summary>
        public Int32 CompareTo(Object o)
        {
            OMSDepositInformation StructMember2;
            StructMember2 = (OMSDepositInformation)o;
            if (this.m_StructMember < StructMember2.m_StructMember)
                return (-1);
            if (this.m_StructMember > StructMember2.m_StructMember)
                return 1;
            return (0);
        }
		#endregion
	}
}
