using System;
using System.Data; 


namespace Common
{
	/// <summary>
	/// A class to hold information about a column
	/// </summary>
	public class ColumnInfoHolder : IComparable
	{ 
		private DataColumn m_Column;
		/// <summary>
		/// Stays -1 only until the constructor runs, since the constructor always assigns the
		/// position.
		/// </summary>
		private int m_RSPosition = -1;
     
		/// <summary>
        /// Constructor takes DataColumn & a resultset ordinal position
        /// which represents its postion in the result set
		/// </summary>
		/// <param name="col">DataColumn</param>
        /// <param name="pos">The column's position in the resultset</param>
		public ColumnInfoHolder(DataColumn col, int pos)
		{ 
			m_Column = col;
            m_RSPosition = pos;
		}
        /// <summary>
        /// Returns the DataColumn
        /// </summary>
		public DataColumn Column
		{
			get { return m_Column; }
		}
        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Null and non-ColumnInfoHolder arguments both throw, so a list holding any other
            // object cannot be sorted.
            if (obj == null) throw new InvalidCastException("Object is not a ColumnInfoHolder");
            if( !( obj is ColumnInfoHolder ))
                throw new InvalidCastException("Object is not a ColumnInfoHolder");
            ColumnInfoHolder o = (ColumnInfoHolder) obj;
            // Lower result-set positions sort first; equal positions compare as 0, so their order
            // after a sort is not fixed.
            if (this.Position < o.Position) return -1;
            if (this.Position == o.Position) return 0;
            return 1;
        }

        /// <summary>
        /// Gets/Sets the position of the column in the resultset
        /// </summary>
        public int Position
        {
            get { return m_RSPosition; }
            set { m_RSPosition = value; }
        }
        #endregion
    }
}
