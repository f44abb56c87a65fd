/*
 * Adds to the FlexGrid wrapper the settings and helpers that act on its inner grid _flex: sort and
 * search switches, sum subtotals and grand totals, column captions and lookup by name, column
 * width fitting, and export to file. Most members pass straight through to _flex. A few keep their
 * own state in fields of the class, such as autoSortAllowed, isFiltering, frozenColumns and
 * currentFilter. frozenColumns is set through HeadingsPresent and is the first row that Fit2Size
 * measures. currentFilter is set through InitialFileName and becomes the file name that
 * SaveContentsAs offers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

namespace RENBEMEX.Controls 
{
    public partial class FlexGrid : System.Windows.Forms.PictureBox, ISupportInitialize
    {
        /// <summary>
        /// Keeps the flag and the grid's header-click sorting in step: true allows free sorting,
        /// false allows none.
        /// </summary>
        public bool _AllowAutoSort
        {
            set
            {
                autoSortAllowed = value;
                _flex.AllowSorting = (autoSortAllowed ? AllowSortingEnum.Free : AllowSortingEnum.None);
            }
            get { return autoSortAllowed; }
        }

        public bool HideGroupColumn
        {
            set
            {
                // Returns early when the value is unchanged, so groups are collapsed and the
                // layout rebuilt only on a real change.
                if (allowReorder == value) return;
                allowReorder = value;
                groupsCollapsed = true;
                UpdateLayout();
            }
            get { return allowReorder; }
        }



        public void SetGrandTotal(int ColumnIndex, String Caption)
        {
            // Sums ColumnIndex at level 0 with group column -1, which adds one grand total row
            // labelled Caption.
            _flex.Subtotal(AggregateEnum.Sum, 0, -1, ColumnIndex, Caption);
        }
        public void SetSubTotal(int GroupIndex, int ColumnIndex, String Caption)
        {
            // Adds level 1 sum rows, one at each change of value in column GroupIndex.
            _flex.Subtotal(AggregateEnum.Sum, 1, GroupIndex, ColumnIndex, Caption);
        }
        public void SetSubTotal(int GroupIndexFrom, int GroupIndexTo, int ColumnIndex, String Caption)
        {
            // Same as the overload above, but groups by the columns from GroupIndexFrom to
            // GroupIndexTo.
            _flex.Subtotal(AggregateEnum.Sum, 1, GroupIndexFrom, GroupIndexTo, ColumnIndex, Caption);
        }
        public void SetSubTotalPosition(int SubTotalPos)
        {
            // Only 1 puts subtotal rows above their group; any other number, 0 included, puts them
            // below.
            if (SubTotalPos == 1)
            {
                _flex.SubtotalPosition = SubtotalPositionEnum.AboveData;
            }
            else
                _flex.SubtotalPosition = SubtotalPositionEnum.BelowData;

        }
        public string ColSearchName
        {
            get { return _flex._ColumnSearch; }
            set { _flex._ColumnSearch = value; }
        }
        public bool AllowSearch
        {
            get
            {
                return isFiltering;
            }
            set
            {
                isFiltering = value;
                // Key search is cleared first, so each branch below starts from the same state.
                _flex._SearchOnKey = false;
                if (value)
                {
                    // When a search column is named, the grid's _SearchOnKey handling takes the
                    // keystrokes and the built-in AutoSearch is turned off so the two do not both
                    // act; otherwise the built-in search from the top row is used.
                    if (_flex._ColumnSearch != string.Empty)
                    {
                        _flex._SearchOnKey = true;
                        _flex.AutoSearch = AutoSearchEnum.None;
                    }
                    else
                    {
                        _flex.AutoSearch = AutoSearchEnum.FromTop;
                    }
                }
                else
                {
                    // Turning search off leaves both kinds of search disabled.
                    _flex.AutoSearch = AutoSearchEnum.None;
                }

            }
        }

        private int MeasureStringWidth(String s, Font f)
        {
            const int leftmargin = 5;
            const int rightmargin = 5;
            // The Graphics object is created on the first call and kept in the graphics field for
            // later calls.
            if (graphics == null) graphics = this.CreateGraphics();
            SizeF size = graphics.MeasureString(s, f, 5000, headerFormat);
            // Pads the measured width by the font's point size plus 10 pixels of margins; for
            // example, 40 wide text in an 8.25 point font gives 48.25, which converts to 48, plus
            // 10 gives 58.
            int nWidth = Convert.ToInt32(size.Width + f.SizeInPoints) + (leftmargin + rightmargin);
            return nWidth;
        }

        public bool HeadingsPresent
        {
            set
            {
                // The stored value is the first row that Fit2Size measures, so true skips row 0.
                if (value)
                    frozenColumns = 1;
                else
                    frozenColumns = 0;
            }
        }
        public void Fit2Size()
        {
            int i;
            int currsize;
            int maxsize;
            int row;
            string txt;

            // Redraw stays off while every column is measured and resized, and Fit is called at
            // the end.
            _flex.Redraw = false;
            for (i = 0; i < _flex.Cols.Count; i++)
            {
                if (!_flex.Cols[i].Visible || _flex.Cols[i].Width == 0) continue;

                // Starts from the larger of the current width and 6 pixels per caption character;
                // for example, "Name" gives 24, so a column 80 wide starts at 80.
                maxsize = Math.Max(_flex.Cols[i].Caption.Length * 6, _flex.Cols[i].Width);
                for (row = frozenColumns; row <= _flex.Rows.Count - 1; row++)
                {
                    if (_flex.Rows[row].Visible)		// If row is visible (Not in collapsed state)
                    {
                        txt = _flex.GetDataDisplay(row, i).Trim();

                        if (txt.Length != 0)
                        {
                            // The extra "l" adds room for about one narrow character.
                            currsize = MeasureStringWidth(txt + "l", _flex.Font);
                            // A wider cell sets the width to its own width plus 50, so later cells
                            // up to that size change nothing; for example, a start of 80 and a
                            // cell of 100 give 150, and a following cell of 120 leaves 150.
                            if (currsize > maxsize) maxsize = currsize + 50;
                        }
                    }
                }
                _flex.Cols[i].Width = maxsize;
            }
            Fit(null, null);
        }

        public int GridWidth()
        {
            int width = 0;
            int i;

            for (i = 0; i < _flex.Cols.Count; i++)
            {
                // Hidden columns are left out of the sum.
                if (_flex.Cols[i].Visible)
                {
                    width += _flex.Cols[i].Width;
                }
            }

            return width;
        }
        public int _ColNameIndex(string m_ColName)
        {
            int m_idx;

            // -1 marks an unknown name, which _GridSortOn tests for before sorting.
            if (!_flex.Cols.Contains(m_ColName))
            {
                m_idx = -1;
            }
            else
            {
                m_idx = _flex.Cols[m_ColName].Index;
            }
            return m_idx;
        }
        public void ColumnCaption(string m_ColName, string m_ColCaption)
        {
            // Does nothing if the grid or its columns are absent or the name is not found.
            if ((_flex != null))
            {
                if (_flex.Cols != null)
                {
                    if (_flex.Cols.Contains(m_ColName))
                    {
                        _flex.Cols[m_ColName].Caption = m_ColCaption;
                    }
                }
            }
        }
        /// <summary>
        /// SortIndex values: 0 none, 1 ascending, 2 descending, 3 the column's own sort setting.
        /// Any other value leaves the order as it is. An unknown column name returns before any
        /// sort by column. With DoSort false the order is only reset.
        /// </summary>
        public void _GridSortOn(int SortIndex, string m_ColName, bool DoSort)
        {
            int m_index;

            if (!DoSort)
            {
                _flex.Sort(SortFlags.None, 0);
                return;
            }
            m_index = _ColNameIndex(m_ColName);
            if (m_index == -1) return;
            if (SortIndex == 0)
            {
                _flex.Sort(SortFlags.None, m_index);
            }
            else if (SortIndex == 1)
            {
                _flex.Sort(SortFlags.Ascending, m_index);
            }
            else if (SortIndex == 2)
            {
                _flex.Sort(SortFlags.Descending, m_index);
            }
            else if (SortIndex == 3)
            {
                _flex.Sort(SortFlags.UseColSort, m_index);
            }
        }

        public bool SendTo(string m_Filepath, string m_Extension)
        {
            bool m_status = true;
            // The extension is upper-cased and trimmed before the test, so ".htm" and " .XML "
            // also match; .HTM saves as tab-delimited text and .XML as comma-delimited text.
            if (m_Extension.ToUpper().Trim() == ".HTM")
            {
                _flex.SaveGrid(m_Filepath, FileFormatEnum.TextTab, true);
            }
            else if (m_Extension.ToUpper().Trim() == ".XML")
            {
                _flex.SaveGrid(m_Filepath, FileFormatEnum.TextComma, true);
            }
            else
            {
                // Any other extension writes no file and returns false.
                m_status = false;
            }
            return m_status;
        }

        public string InitialFileName
        {
            set
            {
                // The value is later offered as the default file name in SaveContentsAs.
                currentFilter = value;
            }
        }
        public void SaveContentsAs()
        {
            try
            {
                SaveFileDialog theDialog = new SaveFileDialog();
                theDialog.FileName = currentFilter;
                theDialog.Filter = "Excel files|*.xls|HTM files|*.htm|XML files|*.xml";
                // FilterIndex counts from 1, so 2 preselects the HTM entry.
                theDialog.FilterIndex = 2;
                
                theDialog.RestoreDirectory = true;
                theDialog.InitialDirectory = Application.ExecutablePath;


                // The grid is saved only on OK; any exception from the dialog or the save is
                // shown in a message box.
                if (theDialog.ShowDialog() == DialogResult.OK)
                {
                    // Passes the chosen path and this control to Save, which writes the file.
                    Save(theDialog.FileName, this);
                }
                theDialog = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

    }
}
