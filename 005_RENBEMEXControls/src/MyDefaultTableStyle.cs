/*
 * Presents a FlexGrid wrapper through table-style properties, forwarding reads and writes to its
 * inner _flex grid. Initialize must run after a data source is bound; before that, or without one,
 * GridColumnStyles stays null. Some properties share one grid setting, so they are not
 * independent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using C1.Win.C1FlexGrid;

namespace RENBEMEX.Controls
{
    public class MyDefaultTableStyle
    {
        private FlexGrid _grid = null;
        public MyGridColumnStyles GridColumnStyles = null;

        public int Count 
        {
            // Reads the length of the wrapper's TableStyles array, not any state of this object.
            get { return _grid.TableStyles.Length; }
        }

        public MyDefaultTableStyle(FlexGrid _grid)
        {
            this._grid = _grid;
        }

        public void Initialize()
        {
            if (_grid._flex.DataSource != null)
            {
                GridColumnStyles = new MyGridColumnStyles(_grid);    
            }
        }

        public bool AllowSorting
        {
            get
            {
                
                // Both single-column and multi-column modes count as sorting on; any other mode
                // reads false.
                if (_grid._flex.AllowSorting == AllowSortingEnum.SingleColumn) 
                    return true;
                else if (_grid._flex.AllowSorting == AllowSortingEnum.MultiColumn)
                    return true;
                else
                    return false;
            }
            set
            {
                // Setting false turns sorting off.
                Boolean NotValue = ((value) ? false : true);
                if (NotValue) { _grid._flex.AllowSorting = AllowSortingEnum.None; return; }
                // True always selects SingleColumn, so a grid in MultiColumn mode drops to
                // single-column sorting.
                _grid._flex.AllowSorting = AllowSortingEnum.SingleColumn;          
            }
        }

        public DataGridLineStyle GridLineStyle
        {
            set
            {
            }
        }

        /// <summary>
        /// Maps to the same grid BackColor as the BackColor property, so setting either one changes
        /// both.
        /// </summary>
        public Color AlternatingBackColor
        {
            get
            {
                return _grid._flex.BackColor;
            }
            set
            {
                _grid._flex.BackColor = value;
            }
        }

        public System.Drawing.Color BackColor
        {
            get
            {
                return _grid._flex.BackColor;
            }
            set
            {
                _grid._flex.BackColor = value;
            }
        }

        public bool HideGridLine
        {
            get
            {
                // Only a Normal border style of None counts as hidden.
                if (_grid._flex.Styles.Normal.Border.Style != C1.Win.C1FlexGrid.BorderStyleEnum.None)
                    return false;
                else
                    return true;
            }
            set
            {
                Boolean NotValue = ((value) ? false : true);
                if (NotValue)
                {
                    // Showing lines restores Inset, not whatever border style was set before
                    // hiding.
                    _grid._flex.Styles.Normal.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.Inset;
                    return;
                }
                _grid._flex.Styles.Normal.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.None;
            }
        }

        public Color ForeColor
        {
            get
            {
                return _grid._flex.ForeColor;
            }
            set
            {
                _grid._flex.ForeColor = value;
            }
        }

        /// <summary>
        /// Column 0 stands in for the row headers; with no columns the getter returns false and the
        /// setter does nothing.
        /// </summary>
        public bool RowHeadersVisible
        {
            get
            {
                if (_grid._flex.Cols.Count <= 0)
                    return false;
                return (_grid._flex.Cols[0].Visible);
            }
            set
            {
                if (_grid._flex.Cols.Count <= 0) return;
                _grid._flex.Cols[0].Visible = value;

            }
        }
    }
}
