using System;

namespace DataTypes
{
	/// <summary>
	/// Series.
	/// </summary>
	[Serializable]
    public struct OMSSeries : IDBInterface
    {
        /// <summary>
        /// Length.
        /// </summary>
        private const int m_nLength = 30;

        /// <summary>
		/// Series size.
		/// </summary>
        [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 31 )]
        private string m_sSeries;

        /// <summary>
        /// The length.
        /// </summary>
        public static int Length { get { return m_nLength; } }

        #region OMSSeries Constructor.

        /// <summary>
        /// Series constructor.
        /// </summary>
        /// <param name="sAssetUnderlying">Asset Underlying as <b>String</b>.</param>
        public OMSSeries( string sAssetUnderlying ) { m_sSeries = sAssetUnderlying.Substring( 0, Math.Min( sAssetUnderlying.Length, m_nLength ) ); }

		/// <summary>
        /// Series constructor.
        /// </summary>
        /// <param name="sAssetUnderlying">Asset Underlying as <b>char[]</b>.</param>
        public OMSSeries( char[] sAssetUnderlying ) { m_sSeries = new string( sAssetUnderlying, 0, Math.Min( sAssetUnderlying.Length, m_nLength ) ); }

        #endregion OMSSeries Constructor.

        #region Conversion Operators.

        /// <summary>
        /// Implicit Conversion operator from <b>string</b> to <b>OMSSeries</b>.
        /// </summary>
        /// <param name="sAssetUnderlying">String with asset underlying.</param>
        /// <returns><b>OMSSeries</b>.</returns>
        public static implicit operator OMSSeries( string sAssetUnderlying ) { return new OMSSeries( sAssetUnderlying ); }

		/// <summary>
		/// Implicit Conversion operator from <b>Char[]</b> to <b>OMSSeries</b>.
		/// </summary>
		/// <param name="sAssetUnderlying">Asset underlying.</param>
		/// <returns><b>OMSSeries</b>.</returns>
		public static implicit operator OMSSeries( char[] sAssetUnderlying ) { return new OMSSeries( sAssetUnderlying ); }

        /// <summary>
        /// Implicit Conversion operator from <b>OMSSeries</b> to <b>String</b>.
        /// </summary>
        /// <param name="stOMSSeries">Series.</param>
        /// <returns><b>String</b>.</returns>
        public static implicit operator string( OMSSeries stOMSSeries ) { return ( stOMSSeries.m_sSeries != null ) ? stOMSSeries.m_sSeries : string.Empty; }

        #endregion Conversion Operators.

        #region Object Overrides.

        /// <summary>
        /// Equals().
        /// </summary>
        /// <param name="obj"><b>Object</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public override bool Equals( object obj )
        {
            // Compares the stored strings exactly, with case and length counted.
            if ( obj == null || !( obj is OMSSeries ) ) return false;
            // A default instance holds null, so it equals only another default instance, not one
            // built from an empty string. The conversions to string still give it as empty.
            return ( ( ( OMSSeries ) this ).m_sSeries == ( ( OMSSeries ) obj ).m_sSeries );
        }

        /// <summary>
        /// GetHashCode().
        /// </summary>
        /// <returns><b>Int</b>.</returns>
        public override int GetHashCode()
        {
            // A null field hashes to 0, while an empty string hashes by the string's own hash
            // code, matching the split that Equals makes.
            return ( ( ( OMSSeries ) this ).m_sSeries != null ) ? ( ( OMSSeries ) this ).m_sSeries.GetHashCode() : 0;
        }

		/// <summary>
		/// Equals operator.
		/// </summary>
		/// <param name="stOMSSeries1">Equals this <b>OMSSeries</b>.</param>
		/// <param name="stOMSSeries2">To this <b>OMSSeries</b>.</param>
		/// <returns><b>Bool</b>.</returns>
		public static bool operator ==( OMSSeries stOMSSeries1, OMSSeries stOMSSeries2 ) { return ( stOMSSeries1.m_sSeries == stOMSSeries2.m_sSeries ); }
		/// <summary>
		/// Equals operator.
		/// </summary>
		/// <param name="stOMSSeries">Equals this <b>OMSSeries</b>.</param>
		/// <param name="sAssetUnderlying">To this <b>String</b> asset underlying.</param>
		/// <returns><b>Bool</b>.</returns>
		public static bool operator ==( OMSSeries stOMSSeries, string sAssetUnderlying ) { return ( stOMSSeries.m_sSeries == sAssetUnderlying ); }

		/// <summary>
		/// Different operator.
		/// </summary>
		/// <param name="stOMSSeries1">Equals this <b>OMSSeries</b>.</param>
		/// <param name="stOMSSeries2">To this <b>OMSSeries</b>.</param>
		/// <returns><b>Bool</b>.</returns>
		public static bool operator !=( OMSSeries stOMSSeries1, OMSSeries stOMSSeries2 ) { return ( stOMSSeries1.m_sSeries != stOMSSeries2.m_sSeries ); }
		/// <summary>
		/// Different operator.
		/// </summary>
		/// <param name="stOMSSeries">Equals this <b>OMSSeries</b>.</param>
		/// <param name="sAssetUnderlying">To this <b>String</b> asset underlying.</param>
		/// <returns><b>Bool</b>.</returns>
		public static bool operator !=( OMSSeries stOMSSeries, string sAssetUnderlying ) { return ( stOMSSeries.m_sSeries != sAssetUnderlying ); }

		/// <summary>
        /// ToString().
        /// </summary>
        /// <returns><b>String</b>.</returns>
        public override string ToString() { return ( m_sSeries != null ) ? m_sSeries : string.Empty; }

        #endregion Object Overrides.

        #region IDBInterface.

        /// <summary>
        /// ToDBString().
        /// </summary>
        /// <returns><b>String</b>.</returns>
        public string ToDBString() { return ( m_sSeries != null ) ? m_sSeries : string.Empty; }

        #endregion IDBInterface.
    }
}
