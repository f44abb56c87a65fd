using System;
using System.Linq;
using Common;

namespace DataTypes
{
    /// <summary>
    /// Wraps a long exchange ID as a file key. It converts implicitly to and from long and compares
    /// and orders by that value.
    /// </summary>
    [Serializable]
    public struct OMSUniqueFileID : IDBInterface, IUniqueKey, IComparable
    {
        /// <summary>
        /// A default instance holds 0.
        /// </summary>
        private long m_nOBVATOExchangeID;

        #region OMSUniqueFileID Constructor.

        /// <summary>
        /// UniqueFileID constructor.
        /// </summary>
        /// <param name="nOBVATOExchangeID">[OBVATO-COMMAND ONLY!] OBVATO-Exchange ID as <b>long</b>.</param>
        public OMSUniqueFileID( long nOBVATOExchangeID ) { m_nOBVATOExchangeID = nOBVATOExchangeID; }

        #endregion OMSUniqueFileID Constructor.

        #region Conversion Operators.

        /// <summary>
        /// Implicit conversion operator from <b>long</b> to <b>OMSUniqueFileID</b>.
        /// </summary>
        /// <param name="nOBVATOExchangeID">Long with exchange ID of OMSUniqueFileID.</param>
        /// <returns><b>OMSUniqueFileID</b>.</returns>
        public static implicit operator OMSUniqueFileID( long nOBVATOExchangeID ) { return new OMSUniqueFileID( nOBVATOExchangeID ); }

        /// <summary>
        /// Implicit conversion operator from <b>OMSUniqueFileID</b> to <b>long</b> .
        /// </summary>
        /// <param name="stOBVATOExchangeID">Unique File ID.</param>
        /// <returns><b>long</b>.</returns>
        public static implicit operator long( OMSUniqueFileID stOBVATOExchangeID ) { return stOBVATOExchangeID.m_nOBVATOExchangeID; }

        #endregion Conversion Operators.

        #region Object Overrides.

        /// <summary>
        /// Equals().
        /// </summary>
        /// <param name="obj"><b>Object</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public override bool Equals( object obj )
        {
            // A boxed long is not equal here, although CompareTo does accept one.
            if ( obj == null || !( obj is OMSUniqueFileID ) ) return false;
            // Same field as GetHashCode, so equal IDs hash alike in keyed collections.
            return ( ( ( OMSUniqueFileID ) this ).m_nOBVATOExchangeID == ( ( OMSUniqueFileID ) obj ).m_nOBVATOExchangeID );
        }

        /// <summary>
        /// GetHashCode().
        /// </summary>
        /// <returns><b>Int</b>.</returns>
        public override int GetHashCode() { return ( ( OMSUniqueFileID ) this ).m_nOBVATOExchangeID.GetHashCode(); }

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="stOBVATOExchangeID1">Equals this <b>OMSUniqueFileID</b>.</param>
        /// <param name="stOBVATOExchangeID2">To this <b>OMSUniqueFileID</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public static bool operator ==( OMSUniqueFileID stOBVATOExchangeID1, OMSUniqueFileID stOBVATOExchangeID2 ) { return ( stOBVATOExchangeID1.m_nOBVATOExchangeID == stOBVATOExchangeID2.m_nOBVATOExchangeID ); }

        /// <summary>
        /// Different operator.
        /// </summary>
        /// <param name="stOBVATOExchangeID1">Equals this <b>OMSUniqueFileID</b>.</param>
        /// <param name="stOBVATOExchangeID2">To this <b>OMSUniqueFileID</b>.</param>
        /// <returns><b>Bool</b>.</returns>
        public static bool operator !=( OMSUniqueFileID stOBVATOExchangeID1, OMSUniqueFileID stOBVATOExchangeID2 ) { return ( stOBVATOExchangeID1.m_nOBVATOExchangeID != stOBVATOExchangeID2.m_nOBVATOExchangeID ); }

        /// <summary>
        /// ToString().
        /// </summary>
        /// <returns><b>String</b>.</returns>
        public override string ToString() { return string.Format( "ThdrExchangeID(T;8):{0}", m_nOBVATOExchangeID ); }

        #endregion Object Overrides.

        #region IDBInterface.

        /// <summary>
        /// ToDBString().
        /// </summary>
        /// <returns><b>string</b>.</returns>
        public string ToDBString() { return m_nOBVATOExchangeID.ToString(); }

        #endregion IDBInterface.

        #region IComparable.

        /// <summary>
        /// IComparable.CompareTo().
        /// </summary>
        /// <param name="obj"><b>Object</b>.</param>
        /// <returns><b>Int</b>.</returns>
        public int CompareTo( object obj )
        {
            // Set in both accepted branches below before use.
            OMSUniqueFileID stOMSUniqueFileID;

            // Null cannot be ordered, so it throws instead of sorting first.
            if ( obj == null ) throw new InvalidCastException( "Invalid cast in Compare (UniqueFileID)!" );

            // Accepts either an OMSUniqueFileID or a boxed long; a boxed int or any other type
            // throws. For example, comparing ID 5 with (object)7L returns a negative number.
            if ( !( obj is OMSUniqueFileID ) )
                if ( obj is long ) stOMSUniqueFileID = ( OMSUniqueFileID ) ( long ) obj;
                else throw new InvalidCastException( "Invalid cast in Compare (UniqueFileID)!" );
            else stOMSUniqueFileID = ( OMSUniqueFileID ) obj;

            // Numeric ordering of the IDs, not text ordering: 9 sorts before 10.
            return ( ( ( OMSUniqueFileID ) this ).m_nOBVATOExchangeID.CompareTo( stOMSUniqueFileID.m_nOBVATOExchangeID ) );
        }

        #endregion IComparable.
    }
}
