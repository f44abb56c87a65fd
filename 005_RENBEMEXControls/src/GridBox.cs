/*
 * A read-only, row-selecting grid that supports type-ahead search and rule-based cell styling.
 * When key search is on, released letter and digit keys build a search text, and the grid selects
 * the first row whose search column matches it. A two-second timer clears that text. A
 * caller-supplied delegate returns the action rules for each cell as it is drawn; these rules
 * paint an image over the cell or restyle it.
 */
namespace RENBEMEX.Controls
{
    using C1.Win.C1FlexGrid;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class GridBox : C1FlexGrid
    {
        private bool bol_AllowFilter;
        /// <summary>
        /// Name of the column searched by type-ahead; key search does nothing unless the grid has a
        /// column with this name.
        /// </summary>
        public string _ColumnSearch;
        /// <summary>
        /// Characters typed so far in the current search; the timer tick or a failed match resets
        /// it to empty.
        /// </summary>
        private string _EntryText;
        public bool _SearchOnKey;
        private bool DISPOSED;
        /// <summary>
        /// Ends a type-ahead burst: started by the first searchable key, it clears the typed text
        /// on its next tick.
        /// </summary>
        private Timer Timer1;
        /// <summary>
        /// Called for each drawn cell with row, column and text; it must return an ArrayList of
        /// Action items or null.
        /// </summary>
        private delegateGetActions _getActions;

        public void isVerticalScrollAppeared()
        {
            foreach (Control control in this.Controls)
            {
            }
        }

        public GridBox()
        {
_EntryText = string.Empty;
            this._ColumnSearch = string.Empty;
            this.bol_AllowFilter = false;
            this._SearchOnKey = false;
            this.DISPOSED = false;
            this.Timer1 = new Timer();
            this._getActions = null;
            this.KeyActionEnter = KeyActionEnum.None;
            // The owner-draw handler only runs its rules if the grid has owner-drawn cells enabled
            // elsewhere.
            this.OwnerDrawCell += new OwnerDrawCellEventHandler(this.gridBox_OwnerDrawCell);
            this.SelectionMode = SelectionModeEnum.Row;
            this.AllowEditing = false;
            this.AllowSorting = AllowSortingEnum.None;
            this.BackColor = Color.White;
            this.ForeColor = Color.Black;
            this.Styles.Fixed.WordWrap = true;
            this.Cols.Fixed = 0;
            this.KeyUp += new KeyEventHandler(this.FlexGrid_KeyUp);
            // 0x7d0 is 2000 ms.
            this.Timer1.Interval = 0x7d0;
            this.Timer1.Tick += new EventHandler(this.Timer1_Tick);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FlexGrid_GotFocus(object sender, EventArgs e)
        {
            // Marshals to the UI thread first; the DISPOSED flag makes the dispose below run at
            // most once.
            if (this.InvokeRequired)
            {
                if (!this.DISPOSED)
                {
                    this.Invoke(new EventHandler(this.FlexGrid_GotFocus), new object[] { sender, e });
                }
            }
            else if (!this.DISPOSED)
            {
                this.DISPOSED = true;
                try
                {
                    this.Dispose();
                }
                catch
                {
                }
            }
        }

        public bool AllowFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.bol_AllowFilter = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetActionsDelegate(delegateGetActions _getActions)
        {
            // Replacing the delegate affects only cells painted after this call.
            this._getActions = _getActions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Timer1_Tick(object e, EventArgs o)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(this.Timer1_Tick), new object[] { e, o });
            }
            else
            {
                // Disabling the timer makes each burst a single tick, so the next key starts a new
                // two-second window.
                this.Timer1.Enabled = false;
                this._EntryText = string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FlexGrid_KeyUp(object e, KeyEventArgs o)
        {
            char ch;
            int lIndex;
            int foundRow;
            string text;
            if (this.InvokeRequired)
            {
                this.Invoke(new KeyEventHandler(this.FlexGrid_KeyUp), new object[] { e, o });
                return;
            }
            if (!this._SearchOnKey)
            {
                return;
            }
            // Only a single exact modifier is rejected here; the check compares whole modifier
            // values.
            if ((o.Modifiers == Keys.Control) || (o.Modifiers == Keys.Shift) || (o.Modifiers == Keys.Alt))
            {
                return;
            }
            if (!this.Cols.Contains(this._ColumnSearch))
            {
                return;
            }
            // The timer is not restarted on later keys, so the window counts from the first key of
            // a burst, not the last.
            if (!this.Timer1.Enabled)
            {
                this.Timer1.Enabled = true;
            }
            text = string.Empty;
            if ((o.KeyValue >= 0x30) && (o.KeyValue <= 0x39))
            {
                // Digit keys stringify as "D0" to "D9", so index 1 is the digit itself: for
                // example, Keys.D7 gives "7".
                ch = o.KeyCode.ToString()[1];
                text = ch.ToString();
            }
            else if ((o.KeyValue >= 0x41) && (o.KeyValue <= 90))
            {
                // Letter keys stringify as their single capital letter, from "A" to "Z".
                text = o.KeyCode.ToString();
            }
            if (text == string.Empty)
            {
                return;
            }
            // Keys pressed within the window accumulate, so typing A then B searches for "AB".
            this._EntryText = this._EntryText + text;
            lIndex = this.Cols[this._ColumnSearch].Index;
            // The search starts at row 0, is case-insensitive, does not require a full-cell match,
            // and wraps around.
            foundRow = this.FindRow(this._EntryText, 0, lIndex, false, false, true);
            // A miss drops the whole buffer, so the next key starts a fresh search rather than
            // extending a failed one.
            if (foundRow <= -1)
            {
                this._EntryText = string.Empty;
            }
            else
            {
                // Moves the selection to the found row while keeping the current column.
                this.Select(foundRow, this.ColSel);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gridBox_OwnerDrawCell(object e, OwnerDrawCellEventArgs o)
        {
            ArrayList actions;
            CellStyle style;
            int actionIndex;
            Action action;
            if (this.InvokeRequired)
            {
                this.Invoke(new OwnerDrawCellEventHandler(this.gridBox_OwnerDrawCell), new object[] { e, o });
            }
            else if ((o.Style.Name != HiddenStrings.StringTable.GetString(0)) && (this._getActions != null))
            {
                actions = (ArrayList)this._getActions(o.Row, o.Col, o.Text);
                if ((actions != null) && (actions.Count != 0))
                {
                    actionIndex = 0;
                    while (actionIndex < actions.Count)
                    {
                        action = (Action)actions[actionIndex];
                        // Column and Cell rules apply only when their columnName equals this
                        // column's name; Row rules apply to every cell in the row.
                        if (((action.columnName == this.Cols[o.Col].Name) && ((action.actionType == ActionType.Column) || (action.actionType == ActionType.Cell))) || (action.actionType == ActionType.Row))
                        {
                            if (action.image != null)
                            {
                                o.Graphics.DrawImage(action.image, o.Bounds);
                            }
                            else
                            {
                                // One shared "ActionRule" style, first copied from the new-row
                                // style, is reused and overwritten for every matching rule; when
                                // several rules match, the last one's colors and font are what the
                                // cell gets.
                                style = this.Styles.Contains("ActionRule") ? this.Styles["ActionRule"] : this.Styles.Add("ActionRule", this.Styles.NewRow);
                                style.BackColor = action.backColor;
                                style.ForeColor = action.foreColor;
                                // A rule without a font uses the new-row style's font.
                                if (action.font != null)
                                {
                                    style.Font = action.font;
                                }
                                else
                                {
                                    style.Font = this.Styles.NewRow.Font;
                                }
                                // Assigning o.Style lets the grid draw the cell with these colors,
                                // whereas an image rule draws directly over the cell bounds.
                                o.Style = style;
                            }
                        }
                        actionIndex++;
                    }
                }
            }
        }
    }
}
