/*
 * Sets up each GridControl and holds the helpers it calls. The constructor wires the context menu,
 * one static GridControlConfiguration is shared by all instances, and private methods build
 * row-filter patterns, run the refresh timer, reload the shown page and set the time-stamp format.
 * Each static member after SetTimeStampFormat casts its object arguments to a WinForms,
 * C1FlexGrid, FlexGrid or CustomDataView type and makes one property access or call; an argument
 * of the wrong type throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using DataTypes;
using RENBEMEX.Controls;

namespace ControlLibrary
{
    public partial class GridControl : UserControlBase
    {
        /// <summary>
        /// Created once by the static initializer; a change made through any control's
        /// GridControlConfiguration property is seen by every other control.
        /// </summary>
        private static GridControlConfiguration sharedConfiguration = new GridControlConfiguration();

        private System.Windows.Forms.Timer refreshTimer;

        public GridControl()
        {
            // Must run before the lines below, which read gridContextMenu and would fail on a null
            // reference if it were unassigned.
            InitializeComponent();
            // Each control gets its own empty stack, so the newest filter step is always on top.
            this.filterStack = new Stack<FilterByItem>();
            // The menu belongs to the control itself: UpdateContextMenu offers its items only when
            // the menu was opened on a GridControl.
            this.ContextMenuStrip = this.gridContextMenu;
            // Opening passes a CancelEventArgs, so UpdateContextMenu can stop the menu from
            // showing; this subscription happens once per control.
            this.gridContextMenu.Opening += new CancelEventHandler(this.UpdateContextMenu);
        }

        /// <summary>
        /// The display settings shared by every GridControl.
        /// </summary>
        public GridControlConfiguration GridControlConfiguration
        {
            // No copy is made: every instance returns the same object.
            get { return sharedConfiguration; }
        }

        /// <summary>
        /// Returns the filter pattern for a column: {0} takes the selection type (the comparison),
        /// {1} the cell value. Numbers stand bare, every other value is quoted.
        /// </summary>
        private string BuildFilterString(string columnName, Type dataType)
        {
            // Only these eight types count as numbers; any other type, such as string, DateTime,
            // ulong, sbyte or a nullable int, takes the quoted pattern.
            if (dataType == typeof(float) || dataType == typeof(double) || dataType == typeof(decimal) || dataType == typeof(long) || dataType == typeof(int) || dataType == typeof(Int16) || dataType == typeof(byte) || dataType == typeof(uint))
            {
                // Example: column Qty of type int gives [Qty] {0} {1}; filling {0} with = and {1}
                // with 5 yields [Qty] = 5. The brackets let names with spaces stand in a filter
                // expression.
                return "[" + columnName + "] {0} {1}";
            }
            // Example: column Name of type string gives [Name] {0} '{1}', which with = and abc
            // yields [Name] = 'abc'.
            return "[" + columnName + "] {0} '{1}'";
        }

        /// <summary>
        /// A positive RefreshInterval (milliseconds) re-reads the shown page on a timer; zero or
        /// less stops the timer.
        /// </summary>
        private void SetRefreshInterval()
        {
            // Created only once, so later calls reuse the timer and Tick is never subscribed
            // twice.
            if (this.refreshTimer == null)
            {
                // The timer joins the components container and is disposed with it.
                this.refreshTimer = new System.Windows.Forms.Timer(this.components);
                this.refreshTimer.Tick += new EventHandler(this.OnLayoutChanged);
            }
            // Stopping first restarts the countdown when a new positive interval is set, and
            // leaves the timer stopped for zero or less.
            this.refreshTimer.Enabled = false;
            if (this.refreshInterval > 0)
            {
                // Timer.Interval rejects values below 1, which the check above keeps out; example:
                // 5000 refreshes every five seconds.
                this.refreshTimer.Interval = this.refreshInterval;
                this.refreshTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Has the bound grid read the view's current page again and the navigator show its page
        /// numbers. Nothing happens before a data source is set.
        /// </summary>
        private void UpdateDataSource()
        {
            if (this.dataView == null)
            {
                return;
            }
            // Calls the view's ListChanged handler directly; Reset with index -1 is the standard
            // signal that the whole list changed, not one item.
            this.dataView.m_DataView_ListChanged(this.dataView, new ListChangedEventArgs(ListChangedType.Reset, -1));
            // Runs after the reset, so the navigator reads the view as reloaded.
            this.pageNavigator.Refresh();
        }

        /// <summary>
        /// Sets the time format of the time stamps shown: TWELVE a 12-hour clock, TWENTY_FOUR a
        /// 24-hour clock.
        /// </summary>
        private void SetTimeStampFormat(string timeFormat)
        {
            // Compared case-sensitively with the enum name; any other text, TWELVE, empty or null
            // included, selects hh. Example: 14:05:09 shows as 14:05:09 with HH and 02:05:09 with
            // hh, with no AM/PM marker. The format is set on the type, so it affects all time
            // stamps.
            OMSTimeStampWrapper.TimeFormat = (timeFormat == ControlLibrary.DateFormat.TWENTY_FOUR.ToString()) ? "HH:mm:ss" : "hh:mm:ss";
        }

        /// <summary>
        /// True when the caller runs on a thread other than the one that owns the control's handle;
        /// NoInlining keeps each helper here as its own call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool NeedsInvoke(object control) { return ((Control)control).InvokeRequired; }

        /// <summary>
        /// Control.Invoke blocks until the delegate has run on the control's thread and returns its
        /// result; args must be an object[] matching the delegate's parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeOnUiThread(object control, object method, object args) { return ((Control)control).Invoke((Delegate)method, (object[])args); }

        /// <summary>
        /// string.Concat treats null as empty: null and x give x.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second) { return string.Concat((string)first, (string)second); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetShowGroups(object flexGrid) { return ((FlexGrid)flexGrid).ShowGroups; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowGroups(object flexGrid, bool show) { ((FlexGrid)flexGrid).ShowGroups = show; }

        /// <summary>
        /// A null handler casts to null and throws NullReferenceException on Invoke, so a
        /// subscriber must exist before raising.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseEvent(object handler, object sender, object args) { ((EventHandler)handler).Invoke(sender, (EventArgs)args); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripImage(object item) { return ((ToolStripItem)item).Image; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripImage(object item, object image) { ((ToolStripItem)item).Image = (Image)image; }

        /// <summary>
        /// Returns the grid that FlexGrid wraps; the C1FlexGridBase helpers below take this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridControl(object flexGrid) { return ((FlexGrid)flexGrid).Grid; }

        /// <summary>
        /// With the next three helpers it walks Styles, then the Normal style, then its Border, so
        /// the default cell border's Direction can be read or set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridStyles(object grid) { return ((C1FlexGridBase)grid).Styles; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNormalCellStyle(object styles) { return ((CellStyleCollection)styles).Normal; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellBorder(object style) { return ((CellStyle)style).Border; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BorderDirEnum GetBorderDirection(object border) { return ((CellBorder)border).Direction; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBorderDirection(object border, BorderDirEnum direction) { ((CellBorder)border).Direction = direction; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnableDragDropColumn(object flexGrid) { ((FlexGrid)flexGrid).SetDragDropColumn(); }

        /// <summary>
        /// Setting ShowGroups again runs the grid's layout update, which rebuilds the group strip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshGroups(object flexGrid) { ((FlexGrid)flexGrid).ShowGroups = ((FlexGrid)flexGrid).ShowGroups; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FitToSize(object flexGrid) { ((FlexGrid)flexGrid).Fit2Size(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetActualCount(object view) { return ((CustomDataView)view).ActualCount; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(object view) { return ((CustomDataView)view).Count; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void MoveToFirstPage(object view) { ((CustomDataView)view).FirstPage(); }

        /// <summary>
        /// Appends to the view's row filter, as the AppendRowFilter property it serves is named.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyRowFilter(object view, object rowFilter) { ((CustomDataView)view).AppendRowFilter((string)rowFilter); }

        /// <summary>
        /// Returns false when the control cannot take focus, for example when it is hidden or
        /// disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TryFocusControl(object control) { return ((Control)control).Focus(); }

        /// <summary>
        /// Expects client coordinates, as GetMouseX and GetMouseY read them from MouseEventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object HitTestGrid(object flexGrid, int x, int y) { return ((FlexGrid)flexGrid).HitTest(x, y); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseX(object args) { return ((MouseEventArgs)args).X; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseY(object args) { return ((MouseEventArgs)args).Y; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SelectCells(object grid, int row, int col) { ((C1FlexGridBase)grid).Select(row, col); }

        /// <summary>
        /// Compares by value; two nulls are equal, and null differs from the empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsDifferent(object first, object second) { return (string)first != (string)second; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object first, object second) { return (string)first == (string)second; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object grid) { return ((C1FlexGridBase)grid).Cols; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindColumnByName(object columns, object name) { return ((ColumnCollection)columns)[(string)name]; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRowColCount(object rowCols) { return ((RowColCollection)rowCols).Count; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object columns, int index) { return ((ColumnCollection)columns)[index]; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnCaption(object column) { return ((Column)column).Caption; }

        /// <summary>
        /// The column's index, or -1 when no column was found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetColumnSafeIndex(object column) { return column == null ? -1 : ((RowCol)column).Index; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SortGrid(object grid, SortFlags flags, int col) { ((C1FlexGridBase)grid).Sort(flags, col); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CellRange GetGridSelection(object grid) { return ((C1FlexGridBase)grid).Selection; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SelectCellRange(object grid, CellRange range) { ((C1FlexGridBase)grid).Select(range); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshGridView(object control) { ((Control)control).Refresh(); }

        /// <summary>
        /// Filter takes description|pattern pairs, such as Text|*.txt|All|*.*; a malformed string
        /// throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFilter(object dialog, object filter) { ((FileDialog)dialog).Filter = (string)filter; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFilterIndex(object dialog, int index) { ((FileDialog)dialog).FilterIndex = index; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogRestoreDirectory(object dialog, bool restore) { ((FileDialog)dialog).RestoreDirectory = restore; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutablePath() { return Application.ExecutablePath; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogInitialDirectory(object dialog, object directory) { ((FileDialog)dialog).InitialDirectory = (string)directory; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFileName(object dialog, object fileName) { ((FileDialog)dialog).FileName = (string)fileName; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFileDialog(object dialog) { return ((CommonDialog)dialog).ShowDialog(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDialogFileName(object dialog) { return ((FileDialog)dialog).FileName; }

        /// <summary>
        /// The callback runs on a pool thread, so any control work in it has to go through
        /// NeedsInvoke and InvokeOnUiThread; returns true when queued.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool QueueThreadPoolWork(object callback, object state) { return ThreadPool.QueueUserWorkItem((WaitCallback)callback, state); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWaitCursor() { return Cursors.WaitCursor; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultCursor() { return Cursors.Default; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(object control, object cursor) { ((Control)control).Cursor = (Cursor)cursor; }

        /// <summary>
        /// Null when the control is not in a container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlParent(object control) { return ((Control)control).Parent; }

        /// <summary>
        /// Null when the form is not an MDI child.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMdiParent(object form) { return ((Form)form).MdiParent; }
    }
}
