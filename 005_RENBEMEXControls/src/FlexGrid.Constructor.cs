/*
 * Hosts an owner-drawn GridBox (a C1FlexGrid grid) inside a PictureBox and handles some of its
 * events. The constructor sets default state, configures the inner grid, wires its events, and
 * then builds helper objects that take this control, so those helpers see a fully configured grid.
 * The handlers hide the field dragger on a right click or lost focus. They write cell edits back
 * to the bound DataTable row and forward double-clicks on data cells to doubleClickHandler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using C1.Win.C1FlexGrid;

namespace RENBEMEX.Controls
{
    public partial class FlexGrid : PictureBox, ISupportInitialize
    {
        #region Events

        private void OnBeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
        {
            // The button value is a bit mask, so this tests only the Right bit; a left-only press
            // returns here and leaves the dragger as it is.
            if ((e.Button & MouseButtons.Right) != MouseButtons.Right)
                return;

            if (fieldDragger.Visible == true)
            {
                fieldDragger.Visible = false;
            }
        }

        private void OnFieldDragEnded(object sender, EventArgs e)
        {
            // Returning when the dragger is already hidden skips a needless InvalidateControl call
            // on each focus loss.
            if (fieldDragger.Visible == false)
                return;

            fieldDragger.Visible = false;
            InvalidateControl(fieldDragger);
        }

        private void OnGridEventIgnored(object sender, EventArgs e)
        {
        }


        private void OnValidateEdit(object sender, ValidateEditEventArgs e)
        {

            DataTable dt;
            string txtVal;
            GridBox grid;
            Control editor;
            Column col;

            if (!allowNewRows)
                return;

            if (DataSource == null)
                return;

            // Exact type equality, so a class derived from DataTable is skipped as well.
            if (DataSource.GetType() != typeof(DataTable))
                return;

            dt = (DataTable)DataSource;

            if (InvokeRequired)
                Invoke(new ValidateEditEventHandler(OnValidateEdit), new object[] { sender, e });

            try
            {
                // The sender is the inner grid, cast once to reach its active editor and again to
                // GridBox for its rows and columns.
                editor = ((C1FlexGridBase)sender).Editor;
                if (editor == null)
                    return;

                grid = (GridBox)sender;
                // The grid column's Name is used to find the DataTable column. If no column has
                // that name, IndexOf returns -1 and the indexer throws, which the catch below
                // absorbs.
                col = grid.Cols[e.Col];

                // Combo editors are read through their selected item rather than their Text.
                if (editor.DataBindings.BindableComponent.GetType().Equals(typeof(System.Windows.Forms.ComboBox)))
                {
                    // Grid row e.Row shows the record it is bound to, wherever sorting or grouping
                    // put it. The new value is the selected item's text converted to the column's
                    // data type.
                    ((DataRowView)grid.Rows[e.Row].DataSource).Row[dt.Columns.IndexOf(col.Name)]
                        = Convert.ChangeType(
                            ((System.Windows.Forms.ComboBox)editor.DataBindings.BindableComponent).SelectedItem.ToString(), col.DataType);
                    return;
                }

                // Boolean columns are not written back by this handler.
                if (col.DataType == typeof(bool))
                    return;

                // For example, "42" typed into an int column becomes 42. Text that cannot convert,
                // such as "abc", throws, and the row keeps its old value.
                txtVal = editor.Text;

                ((DataRowView)grid.Rows[e.Row].DataSource).Row[dt.Columns.IndexOf(col.Name)] =
                   Convert.ChangeType(txtVal, col.DataType);
            }
            catch (System.Exception)
            {
            }

        }

        public void _flex_OnDoubleClick(object sender, EventArgs e)
        {
            C1.Win.C1FlexGrid.HitTestInfo _hitTest;
            bool fg;

            // hookUpFlag is set true in the constructor and gates all double-click forwarding.
            fg = hookUpFlag;
            if (!fg)
                return;

            // Hit-tests the position stored in mouseDownRow and mouseDownCol, not the pointer's
            // location at the time of the double-click.
            _hitTest = _flex.HitTest(mouseDownRow, mouseDownCol);
            // Only clicks that land on something other than a column header or empty space count.
            fg = !(_hitTest.Type == HitTestTypeEnum.ColumnHeader) && _hitTest.Type != HitTestTypeEnum.None;

            if (fg)
            {
                if (doubleClickHandler == null)
                    return;
                doubleClickHandler(sender, e);
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// All Initializing event for Flexgrid level is executed from here
        /// </summary>
        public FlexGrid()
        {
            delegateGetActions getActions;

            // Runs before any other setup.
            InitializeLicense();
            hookUpFlag = true;
            // One-element array whose only slot is filled once DefaultTableStyle exists.
            TableStyles = new MyDefaultTableStyle[1];
            DefaultTableStyle = null;
            allowNewRows = true;
            expressionManager = null;
            isDirty = false;
            autoSortAllowed = false;
            allowReorder = false;
            isFiltering = true;
            headerFormat = new StringFormat(StringFormat.GenericTypographic);
            frozenColumns = 1;
            currentFilter = string.Empty;
            hideLines = false;
            lastEditText = string.Empty;
            CurrentCell = null;
            currentRow = null;
            allowDragDrop = true;
            dataTable = new DataTable();
            changeSnapshot = new ArrayList();
            ignoredRows = new ArrayList();
            htExpressions = new Hashtable(10);
            columnNameFilter = HiddenStrings.StringTable.GetString(14);
            MandatoryColumnsFeatureOn = true;
            columns = null;
            _comProfile = null;
            columnStyles = null;

            // The string format and the three embedded bitmaps are created together, and only
            // while cellStringFormat is still null.
            if (cellStringFormat == null)
            {
                cellStringFormat = new StringFormat(StringFormat.GenericDefault);
                cellStringFormat.LineAlignment = StringAlignment.Center;
                cellStringFormat.Alignment = StringAlignment.Center;
                backgroundImage = LoadEmbeddedBitmap(HiddenStrings.StringTable.GetString(22), Color.White);
                descendingIcon = LoadEmbeddedBitmap(HiddenStrings.StringTable.GetString(48), Color.Red);
                ascendingIcon = LoadEmbeddedBitmap(HiddenStrings.StringTable.GetString(64), Color.Red);
            }

            _flex = new GridBox();
            _flex.KeyActionEnter = KeyActionEnum.None;
            _flex.KeyActionTab = KeyActionEnum.None;
            _flex.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            _flex.Dock = DockStyle.Bottom;
            // Docked at the bottom with a small starting size; the dock and the host's layout
            // decide its real size.
            _flex.Size = new Size(10, 10);
            _flex.AllowSorting = AllowSortingEnum.None;
            _flex.AllowMerging = AllowMergingEnum.Nodes;
            // Gives the first fixed column the default row height as its width.
            _flex.Cols[0].Width = _flex.Rows.DefaultSize;
            _flex.ShowCursor = true;
            _flex.Tree.Style = TreeStyleFlags.Symbols;
            // With OwnerDraw on, cells are painted through OnOwnerDrawCell, which is wired below.
            _flex.DrawMode = DrawModeEnum.OwnerDraw;
            _flex.BeforeMouseDown += new BeforeMouseDownEventHandler(OnBeforeMouseDown2);
            _flex.KeyPress += new KeyPressEventHandler(RaiseKeyPress);
            _flex.KeyDown += new KeyEventHandler(RaiseKeyDown);
            _flex.KeyUp += new KeyEventHandler(RaiseKeyUp);
            _flex.MouseUp += new MouseEventHandler(RaiseMouseMove);
            _flex.MouseDown += new MouseEventHandler(RaiseMouseDownTracked);
            _flex.DoubleClick += new EventHandler(_flex_OnDoubleClick);
            _flex.AfterResizeColumn += new RowColEventHandler(OnRowColChanged);
            _flex.OwnerDrawCell += new OwnerDrawCellEventHandler(OnOwnerDrawCell);
            _flex.GridChanged += new GridChangedEventHandler(OnGridChanged);
            _flex.Styles.Normal.Border.Direction = BorderDirEnum.Horizontal;

            // Two named styles are added, based on the grid's Fixed and EmptyArea styles.
            cellStyle2 = _flex.Styles.Add(HiddenStrings.StringTable.GetString(80), _flex.Styles.Fixed);
            cellStyle = _flex.Styles.Add(HiddenStrings.StringTable.GetString(94), _flex.Styles.EmptyArea);
            cellStyle.BackColor = SystemColors.ControlDarkDark;
            cellStyle.ForeColor = SystemColors.ControlLightLight;

            groupList = new ArrayList();
            columnLocked = true;
            // -1 means no column is marked as a drop target.
            dropColumnIndex = -1;
            fieldDragger = new FieldDragger(this);

            // Layout is suspended while the border, colours and both child controls are set, then
            // resumed without forcing an immediate layout.
            SuspendLayout();
            BorderStyle = BorderStyle.Fixed3D;
            BackColor = SystemColors.ControlDark;
            ForeColor = SystemColors.ControlLightLight;
            Controls.AddRange(new Control[] { fieldDragger, _flex });
            ResumeLayout(false);

            _flagFilter = false;
            J7Ko6BHAR = false;
            // These helpers receive this control and are built only after _flex exists and both
            // children are added.
            _comProfile = new ColumnProfile(this);
            expressionManager = new ExpressionManager(this);
            // The expression manager has to exist before its GenerateActions method can be handed
            // to the grid as the actions delegate.
            getActions = new delegateGetActions(expressionManager.GenerateActions);
            _flex.SetActionsDelegate(getActions);
            columnStyles = new ColumnStyles(this);
            // CurrentCell wraps the inner grid, so it must come after _flex is created.
            CurrentCell = new CurrentCellClass(_flex);
            RowHeadersVisible = false;
            DefaultTableStyle = new MyDefaultTableStyle(this);
            // Fills the single slot allocated at the start of the constructor.
            TableStyles[0] = DefaultTableStyle;

            _flex.AutoSearch = AutoSearchEnum.None;
            _flex.AfterSort += new SortColEventHandler(OnAfterSort);
            _flex.ValidateEdit += new ValidateEditEventHandler(OnValidateEdit);
            _flex.Enter += new EventHandler(OnGridEventIgnored);
            _flex.LostFocus += new EventHandler(OnFieldDragEnded);
        }
        #endregion
    }
}
