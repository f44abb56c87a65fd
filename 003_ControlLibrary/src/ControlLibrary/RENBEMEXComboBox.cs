/*
 * Extends the WinForms ComboBox with a placeholder entry, sorted loading of items, a text tooltip
 * and drop-down handling for its hosting form. When DisplayDefaultString is on, the
 * DefaultDisplayString text is put at the top of the list and selected whenever nothing else is.
 * The hiding SelectedItem then reports that entry as null, and the base selection events are
 * passed on only while an item is selected. Items given to DisplayItems are held until OnEnter
 * sorts them and loads them once. While the list is open, the IBaseForm found up the parent chain
 * has CloseOnEsc turned off, and a drop-down closed with no committed choice still raises the
 * commit and index-change events.
 */
namespace ControlLibrary
{
    using System;
    using System.Windows.Forms;


    public class RENBEMEXComboBox : System.Windows.Forms.ComboBox
    {

        /// <summary>
        /// Disposes the designer container created in InitializeComponent before the base control
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)  {
                if (components !=null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #region Variable Declaration
        // Required designer variable.
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip;
        /// <summary>
        /// Hosting form whose CloseOnEsc is switched around the drop-down; it is set through
        /// ParentForm or found on demand by GetParentForm.
        /// </summary>
        private IBaseForm _fForm;
        private string _DefaultDisplayString;
        public delegate void DefaultValueSelectedEventHandler(Object sender, EventArgs e);
        /// <summary>
        /// Backing delegate for DefaultValueSelected, invoked in OnSelectedIndexChanged when the
        /// placeholder becomes the selected item.
        /// </summary>
        private DefaultValueSelectedEventHandler _DefaultValueSelectedHandler;
        private bool _fDisplayDefaultString;
        /// <summary>
        /// Items waiting to be loaded; OnEnter sorts this array in place, copies it into Items and
        /// then clears the field so it is loaded only once.
        /// </summary>
        private object[] _DisplayItems;
        private bool _StringSort;
        /// <summary>
        /// Set when a selection is committed, or the index changes outside placeholder mode, while
        /// the list is open; OnDropDown clears it and OnDropDownClosed reads it to decide whether
        /// to raise the events itself.
        /// </summary>
        private bool _DropDownSelection;
        #endregion

        #region Control's Events
        /// <summary>
        /// Raised after the base index-change event when the placeholder text becomes the selected
        /// item while DisplayDefaultString is on.
        /// </summary>
        public event DefaultValueSelectedEventHandler DefaultValueSelected
        {

            add
            {
               DefaultValueSelectedEventHandler handler, eventHandlerIsNull;

                // Lock-free add: combines with the current list and swaps it in only if no other
                // thread changed the field since it was read, retrying otherwise.
                do
                {
                    handler = _DefaultValueSelectedHandler;
                    eventHandlerIsNull = (DefaultValueSelectedEventHandler)System.Threading.Interlocked.CompareExchange(ref _DefaultValueSelectedHandler,
                                                            (DefaultValueSelectedEventHandler)System.Delegate.Combine(handler, value), handler);
                } while (eventHandlerIsNull != handler);
            }
            remove
            {
                DefaultValueSelectedEventHandler handler, eventHandlerIsNull;
                // Same retry loop as add, with the handler taken out of the current list.
                do
                {
                    handler = _DefaultValueSelectedHandler;
                    eventHandlerIsNull = (DefaultValueSelectedEventHandler)System.Threading.Interlocked.CompareExchange(ref _DefaultValueSelectedHandler,
                                                            (DefaultValueSelectedEventHandler)System.Delegate.Remove(handler, value), handler);
                } while (eventHandlerIsNull != handler);
            }
        }

        public string DefaultDisplayString
        {
            get
            {
                return _DefaultDisplayString;
            }
            // While placeholder mode is on, a new text is inserted at the top when not already
            // present and then selected; a previous, different placeholder text stays in Items.
            set
            {
                _DefaultDisplayString = value;
                if (_fDisplayDefaultString)
                {
                    if (this.FindStringExact(_DefaultDisplayString) == -1)
                    {
                        this.Items.Insert(0, _DefaultDisplayString);
                    }
                    this.SelectedIndex = this.FindStringExact(_DefaultDisplayString);
                }
            }
        }

        public bool DisplayDefaultString
        {
            get
            {
                return _fDisplayDefaultString;
            }
            set
            {
                // Assigns and tests in one step; turning the mode off removes nothing already
                // inserted and changes no selection.
                if ((_fDisplayDefaultString = value) == true)
                {
                    if (this.FindStringExact(_DefaultDisplayString) == -1)
                    {
                        this.Items.Insert(0, _DefaultDisplayString);
                    }
                    this.SelectedIndex = this.FindStringExact(_DefaultDisplayString);
                }
            }
        }

        public IBaseForm ParentForm
        {
            get
            {
                return _fForm;
            }
            set
            {
                _fForm = value;
            }
        }

        /// <summary>
        /// Write-only: assigning runs the same path as entering the control, so the items are
        /// loaded at once rather than on first focus.
        /// </summary>
        public object[] DisplayItems
        {
            set
            {
                _DisplayItems = value;
                this.OnEnter(EventArgs.Empty);
            }
        }

        #endregion

        #region Control life cycle Methods
        /// <summary>
        /// Starts in placeholder mode with string sorting; Items is still empty, so the placeholder
        /// appears only once OnEnter or a property setter runs.
        /// </summary>
        public RENBEMEXComboBox()
        {
            _DefaultDisplayString = KeyValues.Key__Select;
            _fDisplayDefaultString = true;
            _StringSort = true;
            this.InitializeComponent();
            toolTip = new ToolTip();
            toolTip.InitialDelay = 30;
            toolTip.ShowAlways = true;
            toolTip.UseAnimation = true;
            // Registers with the shared auto-complete decorator; OnHandleDestroyed removes the
            // registration again.
            AutoCompleteDecorator.Decorator.AddComboBox(this, false);
            // DropDownList lets the user pick only existing entries, so Text is always one of
            // Items or empty.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Sets a value indicating whether [string sort].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [string sort]; otherwise, <c>false</c>.
        /// </value>
        public bool StringSort
        {
            // Write-only; chooses the comparer for the next load in OnEnter and has no effect on
            // items already loaded.
            set { _StringSort = value; }
        }

        /// <summary>
        /// Called when [enter].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.BeginUpdate();
            // Loads only when the list holds at most one entry, that is, empty or just the
            // placeholder; if real items are already present, pending DisplayItems stay pending.
            if (_DisplayItems != null && this.Items.Count < 2)
            {
                // String sort on combo Item.
                if (_StringSort == true)
                {
                    // Array.Sort reorders the array itself, and the field holds the same reference
                    // that was passed to DisplayItems.
                    Array.Sort(_DisplayItems, new StringComparer());
                }
                else
                {
                    Array.Sort(_DisplayItems, new Common.SortedListComparer());
                }
                // Clearing also removes the placeholder and leaves no selection, which is what
                // lets the block below put the placeholder back.
                this.Items.Clear();
                // Sorted is turned off so Items keeps the order produced by the comparer instead
                // of re-sorting the entries.
                this.Sorted = false;
                this.Items.AddRange(_DisplayItems);
                // Cleared so later entries into the control do not reload or re-sort.
                _DisplayItems = null;
            }
            //Fail safe to display selected value after default Load
            if (_fDisplayDefaultString && this.SelectedIndex < 0)
            {
                // Example: after three items are loaded SelectedIndex is -1, so the placeholder is
                // inserted ahead of them and selected at index 0, giving four entries.
                if (this.FindStringExact(_DefaultDisplayString) == -1)
                {
                    this.Items.Insert(0, _DefaultDisplayString);
                }
                this.SelectedIndex = this.FindStringExact(_DefaultDisplayString);
            }
            this.EndUpdate();
        }

        /// <summary>
        /// Walks up from this control, testing each ancestor in turn, and keeps the first that
        /// implements IBaseForm; when none is found _fForm becomes null and the search repeats on
        /// the next drop-down.
        /// </summary>
        private void GetParentForm()
        {
            IBaseForm _frm = null;
            Control ctrl = this;
            while (ctrl != null)
            {
                _frm = ctrl.Parent as IBaseForm;
                if (_frm != null)
                {
                    break;
                }
                ctrl = ctrl.Parent;
            }
            this._fForm = _frm;
        }

        /// <summary>
        /// Called when [handle destroyed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unregisters from the decorator before the base handles the destroyed handle.
            AutoCompleteDecorator.Decorator.RemoveCombo(this);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Called when [enabled changed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // On enable the placeholder is selected again; if it is missing FindStringExact gives
            // -1 and the selection is cleared.
            if (this.Enabled)
            {
                this.SelectedIndex = this.FindStringExact(_DefaultDisplayString);
            }
            else if (this.FindStringExact(this._DefaultDisplayString) == this.SelectedIndex)
            {
                // Disabled while showing the placeholder, the box is left blank;
                // OnSelectedIndexChanged does not reselect it because it only does so while
                // Enabled.
                this.SelectedIndex = -1;
            }
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Called when [selected item changed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnSelectedItemChanged(EventArgs e)
        {
            // In placeholder mode the base event is raised only when an item is selected, so
            // listeners never see the passing empty selection.
            if (!_fDisplayDefaultString)
            {
                base.OnSelectedItemChanged(e);
            }
            else
            {
                if (base.SelectedItem != null)
                {
                    base.OnSelectedItemChanged(e);
                }
            }
        }

        /// <summary>
        /// Called when [selection change committed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // Marks the drop-down as having produced a choice so OnDropDownClosed does not raise
            // these events a second time.
            if (!_fDisplayDefaultString)
            {
                _DropDownSelection = true;
                base.OnSelectionChangeCommitted(e);
            }
            else
            {
                if (base.SelectedItem != null)
                {
                    _DropDownSelection = true;
                    base.OnSelectionChangeCommitted(e);
                }
            }
        }

        /// <summary>
        /// Called when [mouse hover].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
        }

        /// <summary>
        /// Called when [mouse leave].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Hides any tooltip shown by OnMouseEnter or OnSelectedIndexChanged once the pointer
            // leaves.
            toolTip.RemoveAll();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>The selected item.</value>
        public new object SelectedItem
        {
            // With placeholder mode on, null is returned both when nothing is selected and when
            // the selected entry's text equals DefaultDisplayString; the setter passes straight to
            // the base.
            get
            {
                if (!_fDisplayDefaultString)
                {
                    return base.SelectedItem;
                }
                if (base.SelectedItem == null)
                {
                    return null;
                }
                if (base.SelectedItem.ToString() != _DefaultDisplayString)
                {
                    return base.SelectedItem;
                }
                return null;
            }
            set
            {
                base.SelectedItem = value;
            }
        }

        /// <summary>
        /// Called when [selected index changed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            toolTip.RemoveAll();
            // this.SelectedItem is the hiding property, so the placeholder never gets a tooltip.
            if (this.Focused && this.SelectedItem != null)
            {
                string t = this.Text;
                // Rough fit test: width divided by font size estimates how many characters fit.
                // Example: 120 pixels at 8.25 points gives 14.5, converted to 15, so a
                // 20-character entry is shown in a tooltip one control height above for three
                // seconds.
                if (t.Length > Convert.ToInt32(this.ClientSize.Width / this.Font.Size))
                {
                    toolTip.Show(t, this, 0, -this.Height, 3000);
                }
            }

            if (!_fDisplayDefaultString)
            {               
                _DropDownSelection = true;
                base.OnSelectedIndexChanged(e);
            }
            else
            {
                int _idx;
                // An empty selection while enabled snaps back to the placeholder; assigning a
                // different SelectedIndex raises this method again, and that call takes the
                // non-null path below.
                if (this.SelectedIndex < 0 && this.Enabled)
                {
                    _idx = this.FindStringExact(_DefaultDisplayString);
                    if (_idx < 0)
                    {
                        this.SelectedIndex = -1;
                    }
                    else
                    {
                        this.SelectedIndex = _idx;
                    }
                }

                if (base.SelectedItem != null)
                {
                    base.OnSelectedIndexChanged(e);
                    // DefaultValueSelected follows the ordinary index-change event, so subscribers
                    // to both see the base event first.
                    if (base.SelectedItem.ToString() == _DefaultDisplayString && _DefaultValueSelectedHandler != null)
                    {
                        _DefaultValueSelectedHandler(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Called when [selected value changed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnSelectedValueChanged(EventArgs e)
        {
            // Same gate as OnSelectedItemChanged: nothing is raised while the selection is empty
            // in placeholder mode.
            if (!_fDisplayDefaultString)
            {
                base.OnSelectedValueChanged(e);
            }
            else
            {
                if (base.SelectedItem != null)
                {
                    base.OnSelectedValueChanged(e);
                }
            }
        }

        /// <summary>
        /// Called when [value member changed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnValueMemberChanged(EventArgs e)
        {   
            base.OnValueMemberChanged(e);
        }

        /// <summary>
        /// Called when [mouse enter].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            string t;

            // Shows the full text of a real selection for three seconds on hover; the placeholder
            // is skipped since SelectedItem reports it as null.
            if (this.SelectedItem != null)
            {
                toolTip.RemoveAll();
                t = this.Text;
                toolTip.Show(t, this, 3000);
            }

            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Called when [drop down].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnDropDown(EventArgs e)
        {
            // CloseOnEsc is switched off on the hosting form while the list is open and switched
            // back on in OnDropDownClosed; the form is looked up if not yet known.
            if (_fForm != null)
            {
                _fForm.CloseOnEsc = false;
            }
            else
            {
                GetParentForm();
                if (_fForm != null)
                {
                    _fForm.CloseOnEsc = false;
                }
            }
            // Reset so OnDropDownClosed can tell whether anything was picked while the list was
            // open.
            _DropDownSelection = false;
            base.OnDropDown(e);
        }

        /// <summary>
        /// Called when [drop down closed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnDropDownClosed(EventArgs e)
        {
            if (_fForm != null)
            {
                _fForm.CloseOnEsc = true;
            }
            else
            {
                GetParentForm();
                if (_fForm != null)
                {
                    _fForm.CloseOnEsc = true;
                }
            }

            // When the list closes with no commit, both events are raised here so handlers still
            // run; the flag is then reset for the next drop-down.
            if (!_DropDownSelection)
            {
                OnSelectionChangeCommitted(e);
                OnSelectedIndexChanged(e);
            }
            _DropDownSelection = false;
            base.OnDropDownClosed(e);
        }

        /// <summary>
        /// Called when [key press].
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Key character 93 is swallowed, character 27 closes the list and is marked handled,
            // and any other goes to the base.
            if (e.KeyChar == 93)
            {
                e.Handled = true;
            }
            else if (e.KeyChar == 27)
            {
                this.DroppedDown = false;
                e.Handled = true;
            }
            else
            {
                base.OnKeyPress(e);
            }
        }
        /// <summary>
        /// Called when [key up].
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Keys.Apps is swallowed on both key down and key up; Escape closes the list but,
            // unlike Apps, still reaches the base handler.
            if (e.KeyCode == Keys.Apps)
	        {
                e.Handled = true;
	        }
            else if (e.KeyCode == Keys.Escape)
            {
                this.DroppedDown = false;
                e.Handled = true;
                base.OnKeyUp(e);
            }
            else
            {
                base.OnKeyUp(e);
            }
        }

        /// <summary>
        /// Called when [key down].
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
                // Escape is checked after the base has run, so base processing and KeyDown
                // subscribers see it before the list is closed and the key marked handled.
                if (e.KeyCode == Keys.Escape)
                {
                    this.DroppedDown = false;
                    e.Handled = true;
                }
            }
        }
        #endregion
    }
}
