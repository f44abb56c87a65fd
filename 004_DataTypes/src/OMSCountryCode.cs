/*
 * Wraps a country value in a fixed 50-byte buffer so it can be serialized and marshalled at a
 * constant size, while comparison, hashing and text output all work on the decoded string. The
 * constructor, the implicit conversion from string, Parse and the StringConversion setter all hand
 * text to ByteStringHelper.Instance for encoding into m_ByteArray. Every reader decodes it back
 * the same way. As a result, equality and hashing follow the decoded text rather than the raw
 * bytes. Of the IConvertible members, only ToString(IFormatProvider) returns a value.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Common;
using DBNull = System.DBNull;
using DateTime = System.DateTime;
using TypeCode = System.TypeCode;
using IFormatProvider = System.IFormatProvider;

namespace DataTypes
{
	[Serializable]
	public struct OMSCountryCode : IUniqueKey, IDBInterface, IConvertible, IComparable
	{
		/// <summary>
		/// Buffer size in bytes. The marshalling attribute below repeats it as the literal
		/// SizeConst 50, so the two must be changed together.
		/// </summary>
		private const int kLength = 50;
		/// <summary>
		/// Marshalled as an inline array of exactly 50 unsigned bytes, not as a pointer. Only the
		/// string constructor allocates this array, so default(OMSCountryCode) leaves it null.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50, ArraySubType = UnmanagedType.U1)]
		public byte[] m_ByteArray;
		public static int Length
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return kLength;
			}
		}
		public string StringConversion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Each read decodes the whole buffer again, so every comparison, hash and ToString
				// call goes through the helper.
				return ByteStringHelper.Instance.GetString(m_ByteArray);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The buffer is passed by ref together with kLength, so the helper may fill the
				// existing array or replace it.
				ByteStringHelper.Instance.SetString(ref m_ByteArray, value, kLength);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSCountryCode(string sCountry)
		{
			// Allocates before encoding so the helper receives a 50-byte array instead of the null
			// a struct field starts with.
			m_ByteArray = new byte[Length];
			ByteStringHelper.Instance.SetString(ref m_ByteArray, sCountry, kLength);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSCountryCode(string sCountry)
		{
			return new OMSCountryCode(sCountry);
		}
		/// <summary>
		/// Raw byte access that skips the encoding; a write here changes what StringConversion,
		/// Equals and GetHashCode see. An index outside 0 to 49 raises IndexOutOfRangeException,
		/// and a default struct with a null buffer raises NullReferenceException; the catch blocks
		/// rethrow that same exception object.
		/// </summary>
		public byte this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				byte result;
				try
				{
					result = m_ByteArray[index];
				}
				catch (Exception ex)
				{
					throw ex;
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					m_ByteArray[index] = value;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator string(OMSCountryCode stOMSCountry)
		{
			return stOMSCountry.StringConversion;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Hashes the decoded text, the same value Equals compares, so equal instances always
			// produce equal hash codes.
			return this.StringConversion.GetHashCode();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// Only a boxed OMSCountryCode can match, so Equals("US") is false even when == with
			// "US" is true.
			if (!(obj is OMSCountryCode))
			{
				return false;
			}
			// string.Equals is ordinal and case-sensitive, so "US" and "us" are different keys.
			return this.StringConversion.Equals(((OMSCountryCode)obj).StringConversion);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSCountryCode stOMSCountry1, OMSCountryCode stOMSCountry2)
		{
			return stOMSCountry1.Equals(stOMSCountry2);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSCountryCode stOMSCountry, string sCountry)
		{
			// Compares the decoded text directly with a raw string; a null sCountry gives false.
			return stOMSCountry.StringConversion.Equals(sCountry);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSCountryCode stOMSCountry1, OMSCountryCode stOMSCountry2)
		{
			return !stOMSCountry1.Equals(stOMSCountry2);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSCountryCode stOMSCountry, string sCountry)
		{
			return !stOMSCountry.StringConversion.Equals(sCountry);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return this.StringConversion;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSCountryCode Parse(string sCountry)
		{
			return new OMSCountryCode(sCountry);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ToDBString()
		{
			return this.StringConversion;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareTo(object obj)
		{
			// The cast throws InvalidCastException for any other type and NullReferenceException
			// for null. string.CompareTo is culture-sensitive while Equals is ordinal, so sort
			// order may not agree with equality.
			return this.StringConversion.CompareTo(((OMSCountryCode)obj).StringConversion);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public TypeCode GetTypeCode()
        {
			// Apart from ToString(IFormatProvider), every IConvertible member here throws a plain
			// Exception whose message is taken from the string table. Even GetTypeCode throws, so
			// no caller can get a type code from this value.
			throw new Exception(HiddenStrings.StringTable.GetString(79982));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80072));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80162));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80252));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80342));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80432));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80522));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80612));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80702));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80792));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80882));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(80972));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider)
        {
			// string.ToString(IFormatProvider) returns the same string, so the provider has no
			// effect and the result equals ToString().
			return this.StringConversion.ToString(provider);
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider)
        { 
			throw new Exception(HiddenStrings.StringTable.GetString(81062));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(81152));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(81242));
		}
		/// <summary> 
		/// <para>Unsupported Method</para>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider)
        {
			throw new Exception(HiddenStrings.StringTable.GetString(81332));
		}
	}
}
