namespace DataTypes
{
	using System;

	/// <summary>
	/// Structure to define Entry information. 
	/// </summary>
	/// <remarks>
	/// Designed for serialisation purposes.
	/// </remarks>
	[Serializable]
	public struct OMSAccessID
	{
		/// <summary>
		/// OMSAccessID
		/// </summary>
		private Int64 m_nAccessId;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="nAccessId"></param>
		public OMSAccessID( Int64 nAccessId )
		{
			// Any Int64 is accepted, including zero and negative values.
			m_nAccessId = nAccessId;
		}

		/// <summary>
		/// Implicit Conversion to OMSAccessID given a long
		/// </summary>
		/// <param name="nAccessId"></param>
		/// <returns></returns>
		static public implicit operator OMSAccessID( Int64 nAccessId )
		{
			return new OMSAccessID( nAccessId );
		}

		/// <summary>
		/// Implicit Conversion to a long given an OMSAccessID
		/// </summary>
		/// <param name="stOMSAccessID"></param>
		/// <returns></returns>
		static public implicit operator Int64( OMSAccessID stOMSAccessID )
		{
			return stOMSAccessID.m_nAccessId;
		}

		/// <summary>
		/// Overridden derived method
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals( object obj )
		{
			if( obj == null || !( obj is OMSAccessID ) )
			{
				return false;
			}

			// Only another boxed OMSAccessID can be equal. A boxed long with the same value
			// returns false even though implicit conversion exists.
			return m_nAccessId == ( ( OMSAccessID )obj ).m_nAccessId;
		}

		/// <summary>
		/// Overridden derived method
		/// </summary>
		/// <returns></returns>
		public override Int32 GetHashCode()
		{
			// The hash matches Equals because both use the same Int64.
			return m_nAccessId.GetHashCode();
		}

		/// <summary>
		/// Overloaded operator ==
		/// </summary>
		/// <param name="stOMSAccessID1"></param>
		/// <param name="stOMSAccessID2"></param>
		/// <returns></returns>
		static public bool operator ==( OMSAccessID stOMSAccessID1, OMSAccessID stOMSAccessID2 )
		{
			return stOMSAccessID1.m_nAccessId == stOMSAccessID2.m_nAccessId;
		}

		/// <summary>
		/// Overloaded operator !=
		/// </summary>
		/// <param name="stOMSAccessID1"></param>
		/// <param name="stOMSAccessID2"></param>
		/// <returns></returns>
		static public bool operator !=( OMSAccessID stOMSAccessID1, OMSAccessID stOMSAccessID2 )
		{
			return stOMSAccessID1.m_nAccessId != stOMSAccessID2.m_nAccessId;
		}

		/// <summary>
		/// Overridden derived method
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Produces the decimal digits of the value, for example 1234 becomes "1234" and -5
			// becomes "-5".
			return string.Format( "{0}", this.m_nAccessId );
		}

		/// <summary>
		/// Database string representation
		/// </summary>
		/// <returns></returns>
		public string ToDBString()
		{
			return m_nAccessId.ToString();
		}

		/// <summary>
		/// Explicit conversion to OMSAccessID given a string
		/// </summary>
		/// <param name="sAccessID"></param>
		/// <returns></returns>
		static public OMSAccessID Parse( string sAccessID )
		{
			// Int64.Parse throws ArgumentNullException on null, FormatException on non-numeric
			// text, and OverflowException outside the Int64 range.
			return new OMSAccessID( Int64.Parse( sAccessID ) );
		}
	}
}
