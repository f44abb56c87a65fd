/*
 * Keeps the grid's display in step with its data view and lets callers sort, filter, page, export
 * and show a busy cursor. A list change, a filter set through AppendRowFilter, or a sort all reach
 * OnGridListChanged, which reapplies the value and time formats from GridControlConfiguration and
 * then rebuilds the view with UpdateGridView, raising gridChanged to listeners. Sorting by name
 * resolves a column and falls through to the index overloads, with currentSortFlag keeping the
 * last direction so repeated calls alternate. Saving asks for a file name on the UI thread, then
 * exports on a thread-pool thread, switching the cursor through SetCursor, which moves itself onto
 * the UI thread.
 */
#region using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Text;
using System.Runtime.CompilerServices;

using C1.Win.C1FlexGrid;
using RENBEMEX.Controls;
using System.Threading;

#endregion using directives

namespace ControlLibrary
{
    public partial class GridControl : UserControlBase
    {
        /// <summary>
        /// Sort and AppendRowFilter call this with null sender and null args, so the body reads
        /// neither of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridListChanged(object sender, ListChangedEventArgs e)
        {
            // When called off the UI thread, the same handler is queued onto the UI thread with
            // its original arguments, and this call does nothing more.
            if (NeedsInvoke(this))
            {
                InvokeOnUiThread(this, new ListChangedEventHandler(OnGridListChanged), new object[] { sender, e });
                return;
            }
            // The value format string is the profile name followed directly by the format name,
            // taken from GridControlConfiguration.
            ApplyFormatSetting(typeof(ValueFormat), (string)ConcatStrings(this.GridControlConfiguration.ValueProfile.ToString(), this.GridControlConfiguration.ValueFormat.ToString()));
            // The same combined string is stored in the static OMSValue.Format, so it applies to
            // every value of that type and not just this grid.
            DataTypes.OMSValue.Format = (string)ConcatStrings(this.GridControlConfiguration.ValueProfile.ToString(), this.GridControlConfiguration.ValueFormat.ToString());
            ApplyFormatSetting(typeof(DateFormat), this.GridControlConfiguration.TimeFormat.ToString());
            SetTimeStampFormat(this.GridControlConfiguration.TimeFormat.ToString());
            ApplyFormatSetting(typeof(DateFormat), this.GridControlConfiguration.TimeFormat.ToString());
            UpdateGridView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFormatSetting(Type type, string setting) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateGridView()
        {
            UpdateDataSource();
            // After the data source is rebuilt, group display is switched on again, but only if it
            // was already on.
            if (GetShowGroups(flexDataGrid))
            {
                SetShowGroups(flexDataGrid, true);
            }
            if (gridChanged != null)
            {
                RaiseEvent(gridChanged, this, null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleGridsClick(object sender, EventArgs e)
        {
            // The menu item's image doubles as its checked state: no image means the grid lines
            // were off and are now being turned on.
            if (GetToolStripImage(tsmiToggleGrids) == null)
            {
                SetToolStripImage(tsmiToggleGrids, gridIcon);
            }
            else
            {
                SetToolStripImage(tsmiToggleGrids, null);
            }
            // XOR with Horizontal flips only the horizontal border bit of the normal cell style
            // and keeps any other directions.
            SetBorderDirection(GetCellBorder(GetNormalCellStyle(GetGridStyles(GetGridControl(flexDataGrid)))), GetBorderDirection(GetCellBorder(GetNormalCellStyle(GetGridStyles(GetGridControl(flexDataGrid))))) ^ BorderDirEnum.Horizontal);
            UpdateGridView();
            EnableDragDropColumn(flexDataGrid);
            RefreshGroups(flexDataGrid);
            FitToSize(flexDataGrid);
        }

        public int RecordCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetActualCount(dataView); }
        }

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetCount(dataView); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetPage()
        {
            MoveToFirstPage(dataView);
        }
        /// <summary>
        /// Setting a filter re-runs the full format and refresh path, so the new rows show with the
        /// current formats.
        /// </summary>
        public string AppendRowFilter { [MethodImpl(MethodImplOptions.NoInlining)] set { ApplyRowFilter(dataView, value); OnGridListChanged(null, null); } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridMouseDown(object sender, MouseEventArgs e) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridMouseClick(object sender, MouseEventArgs e)
        {
            // Focus is taken first, then the cell under the mouse is hit-tested from the click
            // position and selected.
            TryFocusControl(GetGridControl(flexDataGrid));
            FlexGrid.HitTestInfo H = (FlexGrid.HitTestInfo)HitTestGrid(flexDataGrid, GetMouseX(e), GetMouseY(e));
            SelectCells(GetGridControl(flexDataGrid), H.Row, H.Column);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Sort(string columnName)
        {
            // An empty column name returns at once without sorting.
            if (!AreStringsDifferent(columnName, string.Empty))
            {
                return;
            }

            // Lookup is by column name first; only when that fails are captions compared.
            C1.Win.C1FlexGrid.Column col = (C1.Win.C1FlexGrid.Column)FindColumnByName(GetGridColumns(GetGridControl(flexDataGrid)), columnName);
            if (col == null)
            {
                // The loop has no break, so if several captions match, the last matching column is
                // used.
                for (int i = 0; i < GetRowColCount(GetGridColumns(GetGridControl(flexDataGrid))); i++)
                {
                    if (AreStringsEqual(GetColumnCaption(GetColumnAt(GetGridColumns(GetGridControl(flexDataGrid)), i)), columnName))
                    {
                        col = (C1.Win.C1FlexGrid.Column)GetColumnAt(GetGridColumns(GetGridControl(flexDataGrid)), i);
                    }
                }
            }

            Sort(GetColumnSafeIndex(col));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Sort(string columnName, SortFlags sortFlag)
        {
            if (!AreStringsDifferent(columnName, string.Empty))
            {
                return;
            }

            C1.Win.C1FlexGrid.Column col = (C1.Win.C1FlexGrid.Column)FindColumnByName(GetGridColumns(GetGridControl(flexDataGrid)), columnName);
            if (col == null)
            {
                for (int i = 0; i < GetRowColCount(GetGridColumns(GetGridControl(flexDataGrid))); i++)
                {
                    if (AreStringsEqual(GetColumnCaption(GetColumnAt(GetGridColumns(GetGridControl(flexDataGrid)), i)), columnName))
                    {
                        col = (C1.Win.C1FlexGrid.Column)GetColumnAt(GetGridColumns(GetGridControl(flexDataGrid)), i);
                    }
                }
            }

            // Unlike the one-argument overload, nothing is sorted when no column matches by name
            // or caption.
            if (col != null)
            {
                Sort(GetColumnSafeIndex(col), sortFlag);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Sort(int colIndex, SortFlags sortFlag)
        {
            // A negative index is ignored and leaves currentSortFlag and the selection unchanged.
            if (colIndex > -1)
            {
                SortGrid(GetGridControl(flexDataGrid), sortFlag, colIndex);
                this.currentSortFlag = sortFlag;
                // The selection is read before the refresh and restored after it, so the user's
                // selected cells stay selected after sorting.
                CellRange R = GetGridSelection(GetGridControl(flexDataGrid));
                OnGridListChanged(null, null);
                RefreshGridView(flexDataGrid);
                SelectCellRange(GetGridControl(flexDataGrid), R);
                if (gridChanged != null)
                {
                    RaiseEvent(gridChanged, this, null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Sort(int col)
        {
            // Alternates direction: if the last flag was Descending, or anything other than
            // Ascending, this sorts ascending; a second call on the same column then sorts
            // descending.
            if (currentSortFlag != SortFlags.Ascending)
            {
                this.Sort(col, SortFlags.Ascending);
                currentSortFlag = SortFlags.Ascending;
            }
            else
            {
                this.Sort(col, SortFlags.Descending);
                currentSortFlag = SortFlags.Descending;
            }
        }

        
        /// <summary>
        /// The stored text is later offered as the default file name in the save dialog.
        /// </summary>
        public string InitialFileName { [MethodImpl(MethodImplOptions.NoInlining)] set { filterText = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveContentsAs()
        {
            try
            {
                SaveFileDialog S = new SaveFileDialog();
                SetDialogFilter(S, HiddenStrings.StringTable.GetString(370));
                SetDialogFilterIndex(S, 2);
                SetDialogRestoreDirectory(S, true);
                // The dialog opens in the executable's folder, with the filter list and default
                // file name already set.
                SetDialogInitialDirectory(S, GetExecutablePath());
                SetDialogFileName(S, filterText);
                if (DialogResult.OK == ShowFileDialog(S))
                {
                    // Only the file name crosses to the thread-pool thread; the export runs there
                    // so the UI thread is free while it works.
                    QueueThreadPoolWork(new WaitCallback(SaveContentsInBackground), GetDialogFileName(S));
                }
                S = null;
            }
            catch (System.Exception) { }
        }
        /// <summary>
        /// Runs on a thread-pool thread; any exception from the export or the cursor change is
        /// swallowed, so a failed save shows no message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveContentsInBackground(object saveFileName)
        {
            try
            {
                string fileName = saveFileName as string;
                this.SetCursor(GetWaitCursor(), null);
                // The default cursor comes back whether or not the export succeeded.
                try { ExportGridToFile(fileName); }
                finally { this.SetCursor(GetDefaultCursor(), null); }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCursor(object cur, EventArgs e)
        {
            Cursor TMR;
            Form F;
            Control C;
            if (NeedsInvoke(this))
            {
                InvokeOnUiThread(this, new EventHandler(SetCursor), new object[] { cur, e });
                return;
            }
            // Anything passed that is not a Cursor becomes null here.
            TMR = cur as Cursor;
            //All the parent controls in the hierarchy will be re-directed to set the cursor at their level.
            C = (Control)GetGridControl(flexDataGrid);
            // Walks up from the grid and sets the cursor on every control until the first Form is
            // reached.
            while (!(C is Form))
            {
                SetControlCursor(C, TMR);
                C = (Control)GetControlParent(C);
            }

            F = C as Form;
            // The cursor of the MDI parent of the containing form is set instead of the form
            // itself; a form outside an MDI parent sets its own.
            SetControlCursor(GetMdiParent(F) ?? F, TMR);
        }
    }
}
