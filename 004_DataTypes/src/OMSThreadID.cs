using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace DataTypes
{
	/// <summary>
	/// Description of OMSThreadID.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Ansi)]
	[Serializable]
	public struct OMSThreadID : IDBInterface
	{
		/// <summary>
		/// Description of OMSThreadID
		/// </summary>
		private Int32 m_nThreadId;

		/// <summary>
		/// Description of OMSThreadID Constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSThreadID(Int32	nThreadId)
		{
			// Any Int32 is accepted, including zero and negatives; no range check is made.
			m_nThreadId = nThreadId;
		}
		
		/// <summary>
		/// Description of OMSThreadID implicit conversion from Int32.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSThreadID(int		nThreadId)
		{
			return(new OMSThreadID(nThreadId));
		}
		
		/// <summary>
		/// Description of OMSThreadID implicit conversion to Int32.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator int(OMSThreadID stOMSThreadID)
		{
			// Round-trips with the implicit conversion from int, so the wrapper and the raw value
			// are interchangeable.
			return stOMSThreadID.m_nThreadId;
		}

	   /// <summary>
		/// Description of Equals function overrided.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			// A boxed int is not equal to an OMSThreadID even when the values match, since only
			// this type passes the check.
			if (obj == null || !(obj is OMSThreadID))
				return false;
			
			return (this.m_nThreadId == ((OMSThreadID)obj).m_nThreadId);
		}

		/// <summary>
		/// Description of GetHashCode function overrided.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Uses the int hash so equal identifiers hash alike, matching Equals.
			return m_nThreadId.GetHashCode();
		}

		/// <summary>
		/// Description of Operator overloading for equality.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSThreadID stOMSThreadID1, OMSThreadID stOMSThreadID2)
		{
			return(stOMSThreadID1.m_nThreadId == stOMSThreadID2.m_nThreadId);
		}

		/// <summary>
		/// Description of OMSThreadID overloaded operator for inequality.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator != (OMSThreadID stOMSThreadID1, OMSThreadID stOMSThreadID2)
		{
			return(stOMSThreadID1.m_nThreadId != stOMSThreadID2.m_nThreadId);
		}
		
		/// <summary>
		/// Description of Converts data to string
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Uses the current culture, which for an int only affects the negative sign.
			return $"{m_nThreadId}";
		}

		/// <summary>
		/// Description of Converts data to DBString
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToDBString()
		{
			// Current-culture formatting; a negative value depends on the culture's negative sign.
			return m_nThreadId.ToString();
		}
	}
}
