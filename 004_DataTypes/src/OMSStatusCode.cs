/*
 * Wraps an integer status code as a value type that converts implicitly to and from int, so it can
 * be passed wherever either is expected. Equality and hashing delegate to the integer. ToString
 * builds display text by formatting the code with a format string taken from a string table, while
 * ToDBString and Parse use the plain decimal form.
 */
using System;
using System.Runtime.CompilerServices;

namespace DataTypes
{
	[Serializable()]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "")]
    public struct OMSStatusCode : IDBInterface
	{
		#region Member Variables
		/// <summary>
		/// The wrapped code; any int is accepted and a default value holds 0.
		/// </summary>
		private int nStatusCode;
		#endregion

		#region Constructors
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSStatusCode(int nStatusCode)
		{
			this.nStatusCode = nStatusCode;
		}
		#endregion

		#region Implicit/Explicit Operators
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSStatusCode(int nStatusCode)
		{
			return new OMSStatusCode(nStatusCode);
		}
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "MarketMiddleware team's recommendation")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator int(OMSStatusCode stOMSStatusCode)
		{
			return stOMSStatusCode.nStatusCode;
		}
		#endregion

		#region Overrides
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
		{
			if (obj == null || !(obj is OMSStatusCode))
				return false;

			return this.nStatusCode.Equals(((OMSStatusCode)obj).nStatusCode);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
		{
			return this.nStatusCode.GetHashCode();
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator==(OMSStatusCode stOMSStatusCode1, OMSStatusCode stOMSStatusCode2)
		{
				return (stOMSStatusCode1.nStatusCode == stOMSStatusCode2.nStatusCode);
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator!=(OMSStatusCode stOMSStatusCode1, OMSStatusCode stOMSStatusCode2)
		{
				return !(stOMSStatusCode1.nStatusCode == stOMSStatusCode2.nStatusCode);
		}

        /// <summary>
        /// Formats the code with a format string fetched by index from HiddenStrings.StringTable,
        /// so the display text depends on that table rather than on this struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format(HiddenStrings.StringTable.GetString(300), nStatusCode);
        }
		#endregion

		#region Methods
        /// <summary>
        /// Plain decimal text in the current culture for storage, e.g. 42 gives "42"; it
        /// round-trips through Parse.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "MarketMiddleware team's recommendation")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
		{
			return nStatusCode.ToString();
		}

		/// <summary>
		/// Int32.Parse accepts surrounding whitespace and a sign, so " 17 " gives 17. Null throws
		/// ArgumentNullException, non-numeric text throws FormatException, and values outside the
		/// int range throw OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSStatusCode Parse( string sValue )
		{
			return new OMSStatusCode(Int32.Parse(sValue));
		}
		#endregion

	}
}
