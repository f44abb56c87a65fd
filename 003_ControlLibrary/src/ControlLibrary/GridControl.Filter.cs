/*
 * Binds a paged data view to the FlexGrid and builds row filters from the selected cell. Each
 * filter clause is appended to the view's filter and pushed onto filterStack with the current
 * caption, so the newest clause can later be popped and cut back out of the filter text.
 * ApplyTextFilter and ApplyNumberFilter set caption before calling Filter, which stores it with
 * the clause. Handlers that can arrive off the UI thread re-invoke themselves through Invoke
 * before touching controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using Common;

using DataTypes;

using RENBEMEX.Controls;

namespace ControlLibrary
{
    public partial class GridControl : UserControlBase
    {
        /// <summary>
        /// Runs on the UI thread. Redraw and AutoResize are switched off while the data source is
        /// bound and columns are aligned, and the saved AutoResize value is put back at the end.
        /// </summary>
        private void ApplyGridLayout(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(ApplyGridLayout), sender, e);
                return;
            }

            // Each list change refreshes the page navigator through OnDataListChanged.
            dataView.ListChanged += new ListChangedEventHandler(OnDataListChanged);
            flexDataGrid._Redraw = false;
            bool autoResize = flexDataGrid.Grid.AutoResize;
            flexDataGrid.Grid.AutoResize = false;
            flexDataGrid.DataSource = dataView;

            ColumnCollection columnCollection = flexDataGrid.Grid.Cols;
            for (int x = 0; x < columnCollection.Count; x++)
            {
                Type colDataType = columnCollection[x].DataType;
                // DateTime and the listed numeric types share OMSTimeStampTextAlign, and every
                // other type is left-centred. Both the column and its style get the value.
                if (colDataType == typeof(DateTime) || (colDataType == typeof(float)) || (colDataType == typeof(double)) || (colDataType == typeof(decimal)) || (colDataType == typeof(long)) || (colDataType == typeof(int)) || (colDataType == typeof(Int16)) || (colDataType == typeof(byte)) || (colDataType == typeof(uint)))
                {
                    flexDataGrid.Grid.Cols[x].TextAlign = OMSTimeStampTextAlign;
                    flexDataGrid.Grid.Cols[x].Style.TextAlign = OMSTimeStampTextAlign;
                }
                else
                {
                    flexDataGrid.Grid.Cols[x].TextAlign = TextAlignEnum.LeftCenter;
                    flexDataGrid.Grid.Cols[x].Style.TextAlign = TextAlignEnum.LeftCenter;
                }
            }

            // The view is linked to the grid before the navigator is given it, and paging starts
            // at page 1.
            dataView.Grid = flexDataGrid;
            pageNavigator.NavigatorSource = dataView;
            pageNavigator.GoToPage(1);
            flexDataGrid._Redraw = true;

            // Select the first row that is bound to data
            if (flexDataGrid.Grid.Rows.Count > 1)
            {
                // Rows whose DataSource is null, such as fixed header rows, are skipped, so the
                // first data-bound row gets the selection. With only one row nothing is selected.
                for (int row = 0; row < flexDataGrid.Grid.Rows.Count; row++)
                {
                    if (flexDataGrid.Grid.Rows[row].DataSource != null)
                    {
                        flexDataGrid.Grid.Select(row, 0);
                        break;
                    }
                }
            }

            flexDataGrid.Grid.AutoResize = autoResize;
        }

        private void OnDataListChanged(object sender, ListChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new System.ComponentModel.ListChangedEventHandler(OnDataListChanged), sender, e);
            }
            else
                pageNavigator.Refresh();
        }

        /// <summary>
        /// Gets string representation of the selection type.
        /// </summary>
        public string SelectionTypeString
        {
            get
            {
                // Reads the selection type of the newest filter without removing it, so a filter
                // must have been pushed first.
                return filterStack.Peek().SelectionType;
            }
        }

        private void ApplyTextFilter(object sender, EventArgs e)
        {
            caption = HiddenStrings.StringTable.GetString(184);
            Filter(HiddenStrings.StringTable.GetString(242));
        }

        /// <summary>
        /// Copies the grid contents to the clipboard under a wait cursor. Any copy error is
        /// swallowed, and the finally block restores the default cursor even then.
        /// </summary>
        private void SuspendAndRefresh(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    flexDataGrid.CopyContentsToClipBoard();
                }
                catch
                {
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void ApplyNumberFilter(object sender, EventArgs e)
        {
            caption = HiddenStrings.StringTable.GetString(252);
            Filter(HiddenStrings.StringTable.GetString(324));
        }

        public void RemoveFilter()
        {
        }

        /// <summary>
        /// Does nothing unless a cell is selected (r1 &gt;= 0). The format string from
        /// BuildFilterString gets selectionType as {0} and the cell text as {1}.
        /// </summary>
        private void Filter(string selectionType)
        {
            string filterString = string.Empty;
            string currentValue;
            Column column;
            object value;
            if (flexDataGrid.Grid.Selection.r1 >= 0)
            {
                // When a filter is already active, a joining string is put in front of the new
                // clause, so both the appended text and the pushed entry include it.
                if (dataView.DataView.Filter != string.Empty)
                {
                    filterString = HiddenStrings.StringTable.GetString(336);
                }

                column = flexDataGrid.Grid.Cols[flexDataGrid.Grid.Selection.c1];
                CellRange Selection = flexDataGrid.Grid.Selection;
                value = Selection.Data;
                currentValue = string.Empty;
                if (value != null)
                {
                    // Single quotes are doubled for the filter expression, so O'Brien becomes
                    // O''Brien.
                    currentValue = value.ToString().Replace("'", "''");
                }

                filterString += string.Format(BuildFilterString(column.Name, column.DataType), selectionType, currentValue);
                dataView.AppendRowFilter(filterString);
                // The exact appended text is pushed so OnFilterStateChanged can later strip it
                // from the filter.
                filterStack.Push(new FilterByItem(filterString, caption));
                ResetPage();
                OnGridListChanged(null, null);
                // After filtering, the page is reset, listeners are told the list changed, and the
                // selection moves to row 0.
                flexDataGrid.Grid.Select(0, -1);
            }
        }

        private void OnSortRequested(object sender, EventArgs e)
        {
            Sort(flexDataGrid.Grid.Col);
        }

        /// <summary>
        /// Undoes the newest filter, then re-sorts and rebuilds drag-drop and grouping.
        /// </summary>
        private void OnFilterStateChanged(object sender, EventArgs e)
        {
            string currentSortFilter;
            if (InvokeRequired)
            {
                Invoke(new EventHandler(OnFilterStateChanged), sender, e);
                return;
            }

            if (filterStack.Count > 0)
            {
                // Replace removes every occurrence of the popped text from the current filter
                // string. For example, with filter "A AND B" and popped " AND B", the filter
                // becomes "A".
                dataView.RowFilter(dataView.DataView.Filter.Replace(filterStack.Pop().FilterText, string.Empty));
                OnGridListChanged(null, null);
            }

            // Starts from the default column and takes the view's current sort property name when
            // the grid is bound to a CustomDataView that has one.
            currentSortFilter = defaultSortColumnName;
            if (flexDataGrid.DataSource is CustomDataView)
            {
                CustomDataView gridView = flexDataGrid.DataSource as CustomDataView;
                if (gridView.DataView != null && gridView.DataView.SortProperty != null)
                {
                    currentSortFilter = gridView.DataView.SortProperty.DisplayName;
                }
            }

            // Both branches sort by the default column and flag, so the view returns to its
            // default order either way.
            if (currentSortFilter != defaultSortColumnName)
            {
                Sort(defaultSortColumnName, defaultSortFlag);
            }
            else
            {
                Sort(defaultSortColumnName, defaultSortFlag);
            }

            flexDataGrid.SetDragDropColumn();
            RefreshGroups(flexDataGrid);
        }

        /// <summary>
        /// Hides the bottom panel and wires the grid and navigator events. Every navigator page
        /// action ends in OnLayoutChanged.
        /// </summary>
        private void InitializeMenu(object sender, EventArgs e)
        {
            panelBottom.Height = 0;
            panelBottom.Visible = false;
            flexDataGrid.SizeMode = PictureBoxSizeMode.AutoSize;
            flexDataGrid.FontChanged += new EventHandler(ForwardEvent);
            pageNavigator.OnNextClick += new EventHandler(OnLayoutChanged);
            pageNavigator.OnPreviousClick += new EventHandler(OnLayoutChanged);
            pageNavigator.OnFirstClick += new EventHandler(OnLayoutChanged);
            pageNavigator.OnLastClick += new EventHandler(OnLayoutChanged);
            pageNavigator.OnGotoPage += new EventHandler(OnLayoutChanged);
            flexDataGrid.MouseDown += new MouseEventHandler(OnGridMouseClick);
            // Grid lines are left visible only at runtime, not in the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                flexDataGrid.DefaultTableStyle.HideGridLine = false;
            }
            tsmiToggleGrids.ShortcutKeys = Keys.Control | Keys.G;
            gridIcon = (Bitmap)ResourceProvider.Instance.IconStore[HiddenStrings.StringTable.GetString(348)];
        }

        /// <summary>
        /// Only marshals the call to the UI thread and does no work on it.
        /// </summary>
        private void ForwardEvent(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(ForwardEvent), sender, e);
            }
        }

        /// <summary>
        /// Called after each page move from the navigator, it rebuilds the grid view on the UI
        /// thread.
        /// </summary>
        private void OnLayoutChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(OnLayoutChanged), sender, e);
                return;
            }
            UpdateGridView();
        }
    }
}
