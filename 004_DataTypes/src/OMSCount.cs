using System;

namespace  DataTypes
{
	/// <summary>
	/// Wraps a 64-bit count. It converts implicitly both ways, so arithmetic on it yields Int64,
	/// and a result must be converted back to store it.
	/// </summary>
	[Serializable]
	public struct OMSCount : IDBInterface, IComparable, IConvertible
	{
		#region Private members.
		private Int64	Count;
		#endregion
		#region Public methods.
		/// <summary>
		/// Constructs an OMSCount object and initializes it with the Int64
		/// </summary>
		/// <param name="nCount">The Int64 to use during initialisation</param>
		public OMSCount(Int64 nCount) { Count = (Int64)nCount; }
		/// <summary>
		/// Converts a Int64 to a OMSCount implicitly
		/// </summary>
		/// <param name="nCount">The Int64 to convert into a OMSCount.</param>
		/// <returns>The result of the conversion.</returns>
		public static implicit operator OMSCount(Int64 nCount) {
			return new OMSCount(nCount);
		}
		/// <summary>
		/// Converts a OMSCount to a Int64 implicitly
		/// </summary>
		/// <param name="stOMSCount">The OMSCount to convert into an Int64.</param>
		/// <returns>The result of the conversion.</returns>
		public static implicit operator Int64(OMSCount stOMSCount) {
			return stOMSCount.Count;
		}
		#endregion
		#region Equals and HashCode implementation.
		/// <summary> 
		/// Overridden Equals.
		/// </summary>
		/// <param name="obj">Another object which might be an OMSCount.</param>
		/// <returns>True if the object is an OMSCount having the same Count value.</returns>
		public override bool Equals(object obj) {
			if (obj is OMSCount) {
				return (Count == ((OMSCount)obj).Count);
			}
			return false;
		}
		/// <summary> 
		/// Overridden GetHashCode.
		/// </summary>
		/// <returns>The hash value.</returns>
		public override int GetHashCode() {
			return Count.GetHashCode();
		}
		#endregion
		#region public == operator.
		/// <summary> 
		/// Overridden == operator
		/// </summary>
		/// <param name="stOMSCount1">One of the OMSCount types to compare.</param>
		/// <param name="stOMSCount2">The other OMSCount types to compare.</param>
		/// <returns>True if both OMSCounts are equal.</returns>
		public static bool operator ==(OMSCount stOMSCount1, OMSCount stOMSCount2) {
			return (stOMSCount1.Count == stOMSCount2.Count);
		}
		/// <summary>
		/// Overridden != operator
		/// </summary>
		/// <param name="stOMSCount1">One of the object to compare.</param>
		/// <param name="stOMSCount2">The other objects to compare.</param>
		/// <returns>False if the objects are equal, otherwise true.</returns>
		public static bool operator !=(OMSCount stOMSCount1, OMSCount stOMSCount2) {
			return (stOMSCount1.Count != stOMSCount2.Count);
		}
		#endregion 
		/// <summary> 
		/// Converts the OMSCount to a printable string.
		/// </summary>
		/// <returns>The resulting printable string.</returns>
		public override string ToString() {
			// Formats with the current culture, while ToDBString uses Int64.ToString with the same
			// culture, so both give the same digits.
			return String.Format("{0}", Count);
		}
		/// <summary> 
		/// Finds a Int64 in an input string and converts that to a OMSCount.
		/// </summary>
		/// <param name="sCount">The input string.</param>
		/// <returns>The resulting OMSCount.</returns>
		public static OMSCount Parse(String sCount) { return (OMSCount)Int64.Parse(sCount); }
		/// <summary> 
		/// Converts the OMSCount to a database printable string.
		/// </summary>
		/// <returns>The resulting database printable string.</returns>
		public String ToDBString() {
			return Count.ToString();
		}

		/* IConvertible Implementation
		 */

		public int CompareTo(Object obj)
		{
			OMSCount target;
			// Only an OMSCount or a boxed Int64 can be compared. A boxed Int32 or a null argument
			// is rejected with InvalidCastException, unlike the usual convention where null sorts
			// first.
			if (obj is OMSCount)
				target = ((OMSCount)obj);
			else if (obj is Int64)
				target = (Int64)obj;
			else
				throw (new InvalidCastException("Object cannot be compared to OMSCount"));
			return Count.CompareTo(target.Count);
		}

		/// <summary>
		/// The IConvertible members below support only the double, Int16, Int32, Int64 and string
		/// conversions; every other member throws.
		/// </summary>
		public TypeCode GetTypeCode()
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public bool ToBoolean(IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public byte ToByte(IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public char ToChar(IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public DateTime ToDateTime(IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public decimal ToDecimal(IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public double ToDouble(IFormatProvider provider)
		{
			// Above 2^53 the double loses precision, for example 9007199254740993 becomes
			// 9007199254740992.
			return Convert.ToDouble(Count);
		}

		public short ToInt16(IFormatProvider provider)
		{
			// Convert.ToInt16 throws OverflowException when the count lies outside -32768 to
			// 32767.
			return Convert.ToInt16(Count);
		}

		public int ToInt32(IFormatProvider provider)
		{
			// Throws OverflowException outside the Int32 range, for example for 3000000000.
			return Convert.ToInt32(Count);
		}

		public Int64 ToInt64(IFormatProvider provider)
		{
			return Convert.ToInt64(Count);
		}

		public  sbyte ToSByte(IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public  float ToSingle(IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public  string ToString(IFormatProvider provider)
		{
			// Unlike ToString(), this formats with the supplied provider.
			return Count.ToString(provider);
		}

		public  object ToType(Type conversionType, IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public  ushort ToUInt16(IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public  uint ToUInt32(IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}

		public  UInt64 ToUInt64(IFormatProvider provider)
		{
			throw (new Exception("Unuspported indirection to OMSCount.Count"));
		}
	}
}
