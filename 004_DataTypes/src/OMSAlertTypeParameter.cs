using System;

namespace DataTypes
{
    /// <summary>
    /// Wraps an int alert type parameter. It converts implicitly to and from int and compares by
    /// that value.
    /// </summary>
    [Serializable]
    public struct OMSAlertTypeParameter : IDBInterface
    {
        /// <summary>
        /// A default instance holds 0.
        /// </summary>
        private int m_nAlertTypeParameter;

        #region OMSAlertTypeParameter Constructor.

        /// <summary>
        /// Alert Type Parameter constructor.
        /// </summary>
        /// <param name="nAlertTypeParameter">Alert Type Parameter as <b>int</b>.</param>
        public OMSAlertTypeParameter( int nAlertTypeParameter ) { m_nAlertTypeParameter = nAlertTypeParameter; }

        #endregion OMSAlertTypeParameter Constructor.

        #region Conversion Operators.

        /// <summary>
        /// Implicit conversion operator from <b>int</b> to <b>OMSAlertTypeParameter</b>.
        /// </summary>
        /// <param name="nAlertTypeParameter">Integer with alert type parameter.</param>
        /// <returns><b>OMSAlertTypeParameter</b>.</returns>
        public static implicit operator OMSAlertTypeParameter( int nAlertTypeParameter ) { return new OMSAlertTypeParameter( nAlertTypeParameter ); }

        /// <summary>
        /// Implicit conversion operator from <b>OMSAlertTypeParameter</b> to <b>int</b> .
        /// </summary>
        /// <param name="stOMSAlertTypeParameter">Alert Type Parameter.</param>
        /// <returns><b>Int</b>.</returns>
        public static implicit operator int( OMSAlertTypeParameter stOMSAlertTypeParameter ) { return stOMSAlertTypeParameter.m_nAlertTypeParameter; }

        #endregion Conversion Operators.

        #region Object Overrides.

        /// <summary>
        /// Equals().
        /// </summary>
        /// <param name="obj"><b>Object</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public override bool Equals( object obj )
        {
            // A boxed int is never equal here, even with the same value; it must first be
            // converted to OMSAlertTypeParameter.
            if ( obj == null || !( obj is OMSAlertTypeParameter ) ) return false;
            // Plain integer comparison, consistent with GetHashCode, which hashes the same field.
            return ( ( ( OMSAlertTypeParameter ) this ).m_nAlertTypeParameter == ( ( OMSAlertTypeParameter ) obj ).m_nAlertTypeParameter );
        }

        /// <summary>
        /// GetHashCode().
        /// </summary>
        /// <returns><b>Int</b>.</returns>
        public override int GetHashCode() { return ( ( OMSAlertTypeParameter ) this ).m_nAlertTypeParameter.GetHashCode(); }

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="stOMSAlertTypeParameter1">Equals this <b>OMSAlertTypeParameter</b>.</param>
        /// <param name="stOMSAlertTypeParameter2">To this <b>OMSAlertTypeParameter</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public static bool operator ==( OMSAlertTypeParameter stOMSAlertTypeParameter1, OMSAlertTypeParameter stOMSAlertTypeParameter2 ) { return ( stOMSAlertTypeParameter1.m_nAlertTypeParameter == stOMSAlertTypeParameter2.m_nAlertTypeParameter ); }

        /// <summary>
        /// Different operator.
        /// </summary>
        /// <param name="stOMSAlertTypeParameter1">Equals this <b>OMSAlertTypeParameter</b>.</param>
        /// <param name="stOMSAlertTypeParameter2">To this <b>OMSAlertTypeParameter</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public static bool operator !=( OMSAlertTypeParameter stOMSAlertTypeParameter1, OMSAlertTypeParameter stOMSAlertTypeParameter2 ) { return ( stOMSAlertTypeParameter1.m_nAlertTypeParameter != stOMSAlertTypeParameter2.m_nAlertTypeParameter ); }

        /// <summary>
        /// ToString().
        /// </summary>
        /// <returns><b>String</b>.</returns>
        public override string ToString() { return string.Format( "AltyParameter(I;8):{0}", m_nAlertTypeParameter ); }

        #endregion Object Overrides.

        #region IDBInterface.

        /// <summary>
        /// ToDBString().
        /// </summary>
        /// <returns><b>string</b>.</returns>
        public string ToDBString() { return m_nAlertTypeParameter.ToString(); }

        #endregion IDBInterface.
    }
}
