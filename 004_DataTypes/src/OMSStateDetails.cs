using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


using Common;

namespace DataTypes
{
	/// <summary>
	/// State Details of an Order
	/// </summary>
	//There is not need to implement IDisposable
	[StructLayout(LayoutKind.Sequential)]
	[Serializable]
	public struct OMSStateDetails : IDBInterface, IComparable
	{
		#region Private Vars

		//Length of the State Details
		private const int m_nLength = 40;

		/// <summary>
		/// The field holds at most m_nLength characters, 40. The marshalled size is 41, which
		/// leaves room for the terminating null that ByValTStr writes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
		private String m_sStateDetails;

		#endregion

		#region Public Readonly Properties

		/// <summary>
		/// Length of the attribute within the struct
		/// </summary>
		//Readonly, doesnot need to implement IDisposable
		public static int Length
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return m_nLength; }
		}

		#endregion
		#region Constructor

		/// <summary>
		/// OMSStateDetails: OMSStateDetails Constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSStateDetails(String sStateDetails)
		{
			// Truncation happens before upper-casing, so the stored text is at most 40 characters,
			// e.g. a 50-character input keeps its first 40. A null argument throws here. ToUpper
			// uses the current culture.
			m_sStateDetails = sStateDetails.Substring(0, Math.Min(sStateDetails.Length, m_nLength)).ToUpper();
		}

		/// <summary>
		/// OMSStateDetails: Constructor of OMSStateDetails
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSStateDetails(Char[] sStateDetails)
		{
			// This truncates to 40 characters and upper-cases in the same way as the string
			// constructor. A null array throws.
			m_sStateDetails = new String(sStateDetails, 0, Math.Min(sStateDetails.Length, m_nLength)).ToUpper();
		}

		#endregion

		#region Public Operators

		/// <summary>
		/// OMSStateDetails: Implicit string to OMSStateDetails conversion
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSStateDetails(String sStateDetails)
		{
			return new OMSStateDetails(sStateDetails);
		}

		/// <summary>
		/// OMSStateDetails: Implicit Char Array to OMSStateDetails conversion
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSStateDetails(Char[] sStateDetails)
		{
			return new OMSStateDetails(sStateDetails);
		}

		/// <summary>
		/// OMSStateDetails: OMSStateDetails to String implicit conversion
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator String(OMSStateDetails stOMSStateDetails)
		{
			// A default-constructed struct has a null field, and every string output maps that to
			// String.Empty.
			if (stOMSStateDetails.m_sStateDetails != null)
				return stOMSStateDetails.m_sStateDetails;
			else
				return String.Empty; 
		}

		/// <summary>
		/// OMSStateDetails : Equals Comparator
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public  override Boolean Equals(object obj)
		{
			if (obj == null || !(obj is OMSStateDetails))
				return false;
			// Comparison is on the stored, already upper-cased text, so "abc" and "ABC" become
			// equal once both are wrapped.
			return (m_sStateDetails == ((OMSStateDetails)obj).m_sStateDetails);
		}

		/// <summary>
		/// OMSStateDetails : Gets the hash code
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Int32 GetHashCode()
		{
			if (m_sStateDetails != null)
				return m_sStateDetails.GetHashCode();
			else
				return 0;

		}

		/// <summary>
		/// OMSStateDetails : == operator comparing OMSStateDetails to OMSStateDetails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSStateDetails stOMSStateDetails1, OMSStateDetails stOMSStateDetails2)
		{
			return (stOMSStateDetails1.m_sStateDetails == stOMSStateDetails2.m_sStateDetails);
		}

		/// <summary>
		/// OMSStateDetails : == operator comparing OMSStateDetails to string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSStateDetails stOMSStateDetails, String sStateDetails)
		{
			// The raw string on the right is not upper-cased or truncated, so comparing "abc" with
			// a struct built from "abc" is false.
			return (stOMSStateDetails.m_sStateDetails == sStateDetails);
		}

		/// <summary>
		/// OMSStateDetails : != operator comparing OMSStateDetails to OMSStateDetails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSStateDetails stOMSStateDetails1, OMSStateDetails stOMSStateDetails2)
		{
			return (stOMSStateDetails1.m_sStateDetails != stOMSStateDetails2.m_sStateDetails);
		}

		/// <summary>
		/// OMSStateDetails : != operator comparing OMSStateDetails to string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSStateDetails stOMSStateDetails, String sStateDetails)
		{
			return (stOMSStateDetails.m_sStateDetails != sStateDetails);
		}

		#endregion

		#region ToString / Parse / ToDBString

		/// <summary>
		/// OMSStateDetails : ToString overloading
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override String ToString()
		{
			if (m_sStateDetails != null)
				return m_sStateDetails;
			else
				return String.Empty;
		}

		/// <summary>
		/// OMSStateDetails : Parse method
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSStateDetails Parse(String sStateDetails)
		{
			return new OMSStateDetails(sStateDetails);
		}

		/// <summary>
		/// OMSStateDetails : Converts the OMSStateDetails to Database type
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public String ToDBString()
		{
			if (m_sStateDetails != null)
				return m_sStateDetails;
			else
				return String.Empty;
		}

		#endregion

		#region IComparable Members

		/// <summary>
		/// OMSStateDetails : IComparable method
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Int32 CompareTo(Object o)
		{
			OMSStateDetails stOMSStateDetails = (OMSStateDetails)o;
			// The call throws on a null field, on a null o, or on an o of another type. This is
			// culture-sensitive ordering.
			return m_sStateDetails.CompareTo(stOMSStateDetails.m_sStateDetails);
		}

		#endregion
	}
}
