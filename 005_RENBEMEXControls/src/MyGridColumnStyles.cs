/*
 * Holds one column style per grid column and lets callers reach them by position or by header
 * text. The constructor sizes and fills the array from the grid's columns, so both indexers rely
 * on it having run with a non-null grid.
 */
using System;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

namespace RENBEMEX.Controls
{
    public class MyGridColumnStyles : MyColumnStyles
    {
        public MyColumnStyles[] _arrColumnStyles = null;

        /// <summary>
        /// One entry per column of the bound grid, each mapped to its column by name.
        /// </summary>
        public MyGridColumnStyles(FlexGrid _grid) : base(_grid)
        {
            // With no grid the array stays null, and either indexer would then throw.
            if (this._grid == null) return;
            _arrColumnStyles = new MyColumnStyles[this._grid.Cols.Count];
            for (int i = 0; i < _arrColumnStyles.Length; i++)
            {
                _arrColumnStyles[i] = new MyColumnStyles(_grid);
                _arrColumnStyles[i].MappingName = this._grid.Cols[i].Name;
            }
        }

        public MyColumnStyles this[int index]
        {

            get { return _arrColumnStyles[index]; }
            set { _arrColumnStyles[index] = value; }

        }
        public MyColumnStyles this[string indexStr]
        {
            get
            {
                // Matching compares HeaderText, not MappingName, trimmed and upper-cased on both
                // sides; the first match wins, and null means no match.
                MyColumnStyles cs = null;
                for (int i = 0; i < _arrColumnStyles.Length; i++)
                {
                    if (_arrColumnStyles[i].HeaderText.Trim().ToUpper() == indexStr.Trim().ToUpper())
                    {
                        cs = _arrColumnStyles[i];
                        break;
                    }
                }
                return cs;
            }
            set
            {
                // Unlike the getter, this comparison does no trimming, and an unmatched name
                // leaves the array unchanged.
                for (int i = 0; i < _arrColumnStyles.Length; i++)
                {
                    if (_arrColumnStyles[i].HeaderText.ToUpper() == indexStr.ToUpper())
                    {
                        _arrColumnStyles[i] = value;
                        break;
                    }
                }
            }
        }
    }
}
