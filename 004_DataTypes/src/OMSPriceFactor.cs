using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Common;

namespace DataTypes
{
	/// <summary>
	/// OMSPriceFactor structure for handling the c# double data type while transporting across 
	/// managedwrapper class code.
	/// </summary>
	//There is not need to implement IDisposable
	[StructLayout(LayoutKind.Sequential)]
	[Serializable]
	public struct OMSPriceFactor : IDBInterface
	{
		#region Private Member Variables

		/// <summary>
		/// This is a single double in sequential layout, so the marshalled struct has the same size
		/// as a double.
		/// </summary>
		private double m_nPriceFactor;

		#endregion

		#region Constructor


		/// <summary>
		/// OMSPriceFactor : OMSPriceFactor constructor. 
		/// </summary>
		/// <param name="nPriceFactor">double</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public  OMSPriceFactor(double nPriceFactor)
		{
			m_nPriceFactor = nPriceFactor;
		}

		#endregion

		#region Operation overloading

		/// <summary>
		/// OMSPriceFactor : implicit double to OMSPriceFactor conversion
		/// </summary>
		/// <param name="nPriceFactor">double</param>
		/// <returns>OMSPriceFactor</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSPriceFactor(double nPriceFactor)
		{
			return new OMSPriceFactor(nPriceFactor);
		}

		/// <summary>
		/// OMSPriceFactor : implicit OMSPriceFactor to double conversion
		/// </summary>
		/// <param name="stOMSPriceFactor">OMSPriceFactor</param>
		/// <returns>double</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator double(OMSPriceFactor stOMSPriceFactor)
		{
			return stOMSPriceFactor.m_nPriceFactor;
		}

		/// <summary>
		/// OMSPriceFactor : implicit OMSPriceFactor to OMSValue conversion
		/// </summary>
		/// <param name="stOMSPriceFactor">OMSPriceFactor</param>
		/// <returns>OMSValue</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSValue(OMSPriceFactor stOMSPriceFactor)
		{
			// This lets a price factor be used wherever an OMSValue is expected, carrying the raw
			// double across.
			return new OMSValue(stOMSPriceFactor.m_nPriceFactor);
		}

		/// <summary>
		/// OMSPriceFactor : Equals Comparator
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public  override Boolean Equals(object obj)
		{
			if (obj == null || !(obj is OMSPriceFactor))
				return false;
			// This is exact double equality, so 0.1 + 0.2 does not equal 0.3. NaN never equals
			// itself, although GetHashCode still hashes it.
			return (m_nPriceFactor == ((OMSPriceFactor)obj).m_nPriceFactor);
		}

		/// <summary>
		/// OMSPriceFactor : Gets the hash code
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Int32 GetHashCode()
		{
			return m_nPriceFactor.GetHashCode();
		}

		/// <summary>
		/// OMSPriceFactor : == operator comparing OMSPriceFactor to OMSPriceFactor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSPriceFactor stOMSPriceFactor1, OMSPriceFactor stOMSPriceFactor2)
		{
			return (stOMSPriceFactor1.m_nPriceFactor == stOMSPriceFactor2.m_nPriceFactor);
		}

		/// <summary>
		/// OMSPriceFactor : != operator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSPriceFactor stOMSPriceFactor1, OMSPriceFactor stOMSPriceFactor2)
		{
			// For NaN operands, == is false, so != is true.
			return (!(stOMSPriceFactor1.m_nPriceFactor == stOMSPriceFactor2.m_nPriceFactor));
		}

		/// <summary>
		/// OMSPriceFactor : + operator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSPriceFactor operator +(OMSPriceFactor stOMSPriceFactor1, OMSPriceFactor stOMSPriceFactor2)
		{
			double nPriceFactor = stOMSPriceFactor1.m_nPriceFactor + stOMSPriceFactor2.m_nPriceFactor;
			return new OMSPriceFactor(nPriceFactor);
		}

		/// <summary>
		/// OMSPriceFactor : -Operator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSPriceFactor operator -(OMSPriceFactor stOMSPriceFactor1, OMSPriceFactor stOMSPriceFactor2)
		{
			double nPriceFactor = stOMSPriceFactor1.m_nPriceFactor - stOMSPriceFactor2.m_nPriceFactor;
			return new OMSPriceFactor(nPriceFactor);
		}

		/// <summary>
		/// OMSPriceFactor : *Operator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSPriceFactor operator *(OMSPriceFactor stOMSPriceFactor1, OMSPriceFactor stOMSPriceFactor2)
		{
			double nPriceFactor = stOMSPriceFactor1.m_nPriceFactor * stOMSPriceFactor2.m_nPriceFactor;
			return new OMSPriceFactor(nPriceFactor);
		}

		/// <summary>
		/// OMSPriceFactor : /Operator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSPriceFactor operator /(OMSPriceFactor stOMSPriceFactor1, OMSPriceFactor stOMSPriceFactor2)
		{
			// This uses IEEE division: dividing by zero gives Infinity or NaN rather than
			// throwing.
			double nPriceFactor = stOMSPriceFactor1.m_nPriceFactor / stOMSPriceFactor2.m_nPriceFactor;
			return new OMSPriceFactor(nPriceFactor);
		}


		#endregion

		#region ToString

		/// <summary>
		/// OMSPriceFactor : ToString overidden
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override String ToString()
		{
			// This formats with the current culture, so the decimal separator may be a comma, e.g.
			// "1,5".
			return (String.Format("{0}", m_nPriceFactor));
		}

		/// <summary>
		/// OMSPriceFactor : static method for parsing the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSPriceFactor Parse(String sPriceFactor)
		{
			// Double.Parse uses the current culture and throws on null or badly formed text, so
			// the text must match the format ToString produces.
			return new OMSPriceFactor(Double.Parse(sPriceFactor));
		}

		/// <summary>
		/// OMSPriceFactor : Converts the OMSPriceFactor to Database type
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public String ToDBString()
		{
			// The invariant culture keeps the database text the same whatever the thread culture.
			return (m_nPriceFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}


		#endregion
	}
}
