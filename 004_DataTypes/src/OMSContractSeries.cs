using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
	/// <summary>
	/// Contract series code kept to at most 2 characters; the marshalled field is 3 characters
	/// wide, leaving room for the terminating null of an ANSI string. A default instance holds
	/// null, which the text accessors report as an empty string.
	/// </summary>
	[Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct OMSContractSeries : IDBInterface
	{
        public static Int32 Length
        {
            get { return m_IntLength; }
        }

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        private string Contract_Series;

		//The maximum length for this fields value
		const Int32 m_IntLength = 2;

		//Public Constructor
        public OMSContractSeries(string sContractSeries)
        {
	        // Truncates longer input, so "ABC" is stored as "AB"; a null argument throws
	        // NullReferenceException.
	        Int32 Length = Math.Min(sContractSeries.Length, m_IntLength);
	        Contract_Series = sContractSeries.Substring(0, Length);
        }

        //Public Constructor
        public OMSContractSeries(char[] sContractSeries)
        {
	        // Copies only the first Length characters, so { 'X', 'Y', 'Z' } gives "XY".
	        Int32 Length = Math.Min(sContractSeries.Length, m_IntLength);
	        Contract_Series = new String(sContractSeries, 0, Length);
        }

	    //Public conversion operator from String
	    public static implicit operator OMSContractSeries(string sContractSeries)
	    {
		    return new OMSContractSeries(sContractSeries);
	    }

        //Public conversion operator from Char[]
        public static implicit operator OMSContractSeries(char[] sContractSeries)
        {
            return new OMSContractSeries(sContractSeries);
        }

        //Public conversion operator to a String
        public static implicit operator String(OMSContractSeries stOMSContractSeries)
        {
            if (stOMSContractSeries.Contract_Series != null)
                return stOMSContractSeries.Contract_Series;
            else
                return String.Empty;
        }

        //Returns the unique hashcode for this class type
        public override int GetHashCode()
        {
            // Null and empty series hash differently (0 versus the empty-string hash), matching
            // Equals, which also treats them as different.
            if (Contract_Series != null)
                return Contract_Series.GetHashCode();
            else
                return 0;
        }

        //Returns true if the given object is equal to this class
        public override Boolean Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is OMSContractSeries))
                return false;

            // Ordinal string comparison, so a default instance (null) does not equal one built
            // from an empty string.
            return Contract_Series == ((OMSContractSeries)obj).Contract_Series;
        }

        //Returns true if the given class is equal to the given object
        public static Boolean operator ==(OMSContractSeries stOMSContractSeries1, OMSContractSeries stOMSContractSeries2)
        {
            return stOMSContractSeries1.Contract_Series == stOMSContractSeries2.Contract_Series;
        }

		//Returns true if the given class is equal to the given string
		public static Boolean operator ==(OMSContractSeries stOMSContractSeries, string sContractSeries)
		{
			// Compares the raw field, so a default instance equals a null string but not
			// String.Empty, although its String conversion yields String.Empty.
			return stOMSContractSeries.Contract_Series == sContractSeries;
		}

		//Returns true if the given class is not equal to the given object
        public static Boolean operator !=(OMSContractSeries stOMSContractSeries1, OMSContractSeries stOMSContractSeries2)
        {
            return stOMSContractSeries1.Contract_Series != stOMSContractSeries2.Contract_Series;
        }

		//Returns true if the given class is not equal to the given string
		public static Boolean operator !=(OMSContractSeries stOMSContractSeries, string sContractSeries)
		{
			return stOMSContractSeries.Contract_Series != sContractSeries;
		}

	    //Convert the structure into a printable string
	    public override String ToString()
	    {
            if (Contract_Series != null)
                return Contract_Series;
            else
                return String.Empty;
	    }

	    #region IDBInterface

	    public String ToDBString()
	    {
            if (Contract_Series != null)
                return Contract_Series;
            else
                return String.Empty;
	    }

	    #endregion
	}
}
