/*
 * Gives forms a status strip, a context menu and a cycle of validating, confirming, saving and
 * refreshing, which subclasses fill in through virtual hooks. SetObject stores an object and
 * InitiateRefresh hands it to Refreshed, then may move focus away from a disabled control.
 * InitiateUpdate validates, asks a Yes/No question, locks controls and calls UpdateInfo. The
 * result comes back through OnUpdatedEventHandler as UsableEventArgs that carry an
 * IOperationResult, which unlocks the controls, shows the message and can trigger a new refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary;
using Common;

namespace BaseForms
{
    /// <summary>
    /// Derived forms put their own controls in panelControls; statusPanel stays docked at the
    /// bottom for messages.
    /// </summary>
    public class BaseFormInteractive : BaseForm
    {
        protected ContextMenuStrip ContextmenuInteractive;
        private IContainer components;
        protected ToolStripMenuItem customizeToolStripMenuItem;
        protected ToolStripMenuItem titleBarToolStripMenuItem;
        private ErrorProvider m_ErrorProvider;
        /// <summary>
        /// Holds the object last passed to SetObject; InitiateRefresh does nothing while it is
        /// null, and it is reused when refreshing after an update.
        /// </summary>
        protected object m_RefreshedObject;
        /// <summary>
        /// Starts false, so the focus fix after a refresh is skipped until the first
        /// UpdatedPostParser sets it to true.
        /// </summary>
        protected bool m_DoPostRefresh;
        /// <summary>
        /// Gets focus when validation fails without naming a control.
        /// </summary>
        protected Control m_FoucusedControlAfterNo;
        protected bool m_RefreshAfterUpdate;

        /// <summary>
        /// A public delegate field; the Load handler adds UpdatedEventHandler to it, so invoking it
        /// before Load does not reach that handler.
        /// </summary>
        public EventHandler OnUpdatedEventHandler;
        public Panel basePanel;
        public Panel panelControls;
        public Panel statusPanel;
        public StatusStrip statusStrip;
        public ToolStripStatusLabel tlStripMessageLabel;

        public BaseFormInteractive()
        {
            InitializeComponent();
            // Created after InitializeComponent because it is registered in the components
            // container built there, and is disposed along with it.
            this.m_ErrorProvider = new ErrorProvider(this.components);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.basePanel = new System.Windows.Forms.Panel();
            this.panelControls = new System.Windows.Forms.Panel();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tlStripMessageLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ContextmenuInteractive = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.titleBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.basePanel.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.ContextmenuInteractive.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.panelControls);
            this.basePanel.Controls.Add(this.statusPanel);
            this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePanel.Location = new System.Drawing.Point(0, 0);
            this.basePanel.Name = "basePanel";
            this.basePanel.Size = new System.Drawing.Size(283, 266);
            this.basePanel.TabIndex = 0;
            // 
            // panelControls
            // 
            this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControls.Location = new System.Drawing.Point(0, 0);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(283, 240);
            this.panelControls.TabIndex = 1;
            this.panelControls.ImeModeChanged += new System.EventHandler(this.panelControls_ImeModeChanged);
            // 
            // statusPanel
            // 
            this.statusPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.statusPanel.Controls.Add(this.statusStrip);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusPanel.Location = new System.Drawing.Point(0, 240);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(283, 26);
            this.statusPanel.TabIndex = 0;
            // 
            // statusStrip
            // 
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlStripMessageLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.ShowItemToolTips = true;
            this.statusStrip.Size = new System.Drawing.Size(279, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // tlStripMessageLabel
            // 
            this.tlStripMessageLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tlStripMessageLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.tlStripMessageLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlStripMessageLabel.Name = "tlStripMessageLabel";
            this.tlStripMessageLabel.Size = new System.Drawing.Size(264, 17);
            this.tlStripMessageLabel.Spring = true;
            // 
            // ContextmenuInteractive
            // 
            this.ContextmenuInteractive.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customizeToolStripMenuItem,
            this.titleBarToolStripMenuItem});
            this.ContextmenuInteractive.Name = "ContextmenuInteractive";
            this.ContextmenuInteractive.Size = new System.Drawing.Size(193, 48);
            // 
            // customizeToolStripMenuItem
            // 
            this.customizeToolStripMenuItem.Name = "customizeToolStripMenuItem";
            this.customizeToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.customizeToolStripMenuItem.Text = "&Customize...";
            this.customizeToolStripMenuItem.Click += new System.EventHandler(this.customizeToolStripMenuItem_Click);
            // 
            // titleBarToolStripMenuItem
            // 
            this.titleBarToolStripMenuItem.Checked = true;
            this.titleBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.titleBarToolStripMenuItem.Name = "titleBarToolStripMenuItem";
            this.titleBarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.T;
            this.titleBarToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.titleBarToolStripMenuItem.Text = "&Title bar";
            this.titleBarToolStripMenuItem.Click += new System.EventHandler(this.titleBarToolStripMenuItem_Click);
            // 
            // BaseFormInteractive
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(283, 266);
            this.ContextMenuStrip = this.ContextmenuInteractive;
            this.Controls.Add(this.basePanel);
            this.KeyPreview = true;
            this.Name = "BaseFormInteractive";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.BaseFormInteractive_Load);
            this.ContextmenuInteractive.ResumeLayout(false);
            this.basePanel.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        private void BaseFormInteractive_Load(object sender, EventArgs e)
        {
            OnUpdatedEventHandler = (EventHandler)Delegate.Combine(OnUpdatedEventHandler, new EventHandler(UpdatedEventHandler));
            tlStripMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tlStripMessageLabel.Spring = true;
        }

        protected void SetError(Control errorControl, string resultText)
        {
            // The padding of -20 pulls the icon back over the control's own top-left corner
            // instead of beside it.
            this.m_ErrorProvider.SetIconAlignment(errorControl, ErrorIconAlignment.TopLeft);

            this.m_ErrorProvider.SetIconPadding(errorControl, -20);
            this.m_ErrorProvider.SetError(errorControl, resultText);

            errorControl.Focus();

            EventHandler eventHandler = new EventHandler(this.OnErroneousControlLostFocus);
            // Whichever of Validated, Click or KeyDown fires first clears the error and removes
            // all three handlers.
            errorControl.Validated += eventHandler;
            errorControl.Click += eventHandler;

            KeyEventHandler keyEventHandler = new KeyEventHandler(this.OnErroneousControlKeyDown);
            errorControl.KeyDown += keyEventHandler;
        }

        protected void OnErroneousControlLostFocus(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            this.m_ErrorProvider.SetError(control, string.Empty);
            control.Validated -= new EventHandler(this.OnErroneousControlLostFocus);
            control.Click -= new EventHandler(this.OnErroneousControlLostFocus);
            control.KeyDown -= new KeyEventHandler(this.OnErroneousControlKeyDown);
            // Restores the base form's m_CloseOnEsc flag to true once the error is gone.
            this.m_CloseOnEsc = true;
        }

        /// <summary>
        /// Does the same cleanup as OnErroneousControlLostFocus, triggered by a key press in the
        /// control with the error.
        /// </summary>
        protected void OnErroneousControlKeyDown(object sender, KeyEventArgs e)
        {
            Control control = (Control)sender;
            this.m_ErrorProvider.SetError(control, string.Empty);
            control.Validated -= new EventHandler(this.OnErroneousControlLostFocus);
            control.Click -= new EventHandler(this.OnErroneousControlLostFocus);
            control.KeyDown -= new KeyEventHandler(this.OnErroneousControlKeyDown);
            this.m_CloseOnEsc = true;
        }

        /// <summary>
        /// The default always passes; overrides return false and may name a control and message for
        /// the ErrorProvider.
        /// </summary>
        protected virtual bool ValidateOnSubmit(out Control errorCtrl, out string errrorString)
        {
            errorCtrl = null;
            errrorString = string.Empty;
            return true;
        }

        public void InitiateRefresh()
        {
            UsableEventArgs args = new UsableEventArgs(m_RefreshedObject);
            // Without a stored object there is nothing to show, so no status message or Refreshed
            // call happens.
            if (m_RefreshedObject == null)
            {
                return;
            }
            args.Args = m_RefreshedObject;
            ShowStatusMessage(GlobalString.RefreshingStatus);
            RefreshedEventParser(this, args);
            // Clears the message after Refreshed returns, though the label still shows a timestamp
            // prefix.
            ShowStatusMessage(string.Empty);
        }

        public virtual void SetFocusAfterRefresh()
        {

        }

        public void SetObject(object initialObject)
        {
            m_RefreshedObject = initialObject;
            InitiateRefresh();
        }

        private void RefreshedEventParser(object sender, EventArgs e)
        {
            this.Refreshed(sender, e);
            if (this.m_DoPostRefresh)
            {
                this.RefreshedPostParser();
            }
        }

        /// <summary>
        /// If the active control is disabled, walks forward in tab order until it finds an enabled
        /// control; for example, if A and B are disabled and C is enabled, focus moves to C, and if
        /// none is found focus stays put.
        /// </summary>
        private void RefreshedPostParser()
        {
            this.SetFocusAfterRefresh();
            if (this.ActiveControl == null || this.ActiveControl.Enabled)
            {
                return;
            }
            Control activeControl = this.GetNextControl(this.ActiveControl, true);
            while (activeControl != null && !activeControl.Enabled)
            {
                activeControl = this.GetNextControl(activeControl, true);
            }
            if (activeControl != null)
            {
                activeControl.Focus();
            }
        }

        protected virtual void Refreshed(object sender, EventArgs e)
        {

        }

        protected virtual void UpdatedEventHandler(object sender, EventArgs e)
        {
            // Calls itself again through Invoke on the UI thread, so controls are only touched on
            // the thread that owns them.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(this.UpdatedEventHandler), new object[]
				{
					sender,
					e
				});
                return;
            }
            // e must be UsableEventArgs whose Args is an IOperationResult; any other argument
            // makes the next lines throw.
            UsableEventArgs usableEventArgs = e as UsableEventArgs;
            IOperationResult operationResult = (IOperationResult)usableEventArgs.Args;
            if (operationResult.Success)
            {
                // Updated runs only on success, while unlocking and the status message always
                // follow.
                this.Updated(sender, e);
            }
            this.UpdatedPostParser(operationResult);
        }

        private void UpdatedPostParser(IOperationResult operationResult)
        {
            this.UnLockControls();
            this.ShowStatusMessage((string)operationResult.Message);
            if (this.m_RefreshAfterUpdate)
            {
                // Turning m_DoPostRefresh off makes this refresh skip its own focus fix, because
                // the fix after the update below runs anyway; the flag is then left true for later
                // refreshes.
                this.m_DoPostRefresh = false;
                this.SetObject(m_RefreshedObject);
            }
            this.m_DoPostRefresh = true;
            this.SetFocusAfterUpdate();
            if (this.ActiveControl == null || this.ActiveControl.Enabled)
            {
                return;
            }
            Control control = this.GetNextControl(this.ActiveControl, true);
            while (control != null && !control.Enabled)
            {
                control = this.GetNextControl(control, true);
            }
            if (control != null)
            {
                control.Focus();
            }
        }

        protected virtual void SetFocusAfterUpdate()
        {
            // By default focus goes back to the form itself.
            this.Focus();
        }

        protected virtual void UpdateInfo(object sender, EventArgs e)
        {
        }

        protected virtual void Updated(object sender, EventArgs e)
        {

        }

        protected virtual void SetFoucusAfterFailedValidation()
        {
            if (this.m_FoucusedControlAfterNo != null)
            {
                this.m_FoucusedControlAfterNo.Focus();
            }
        }

        /// <summary>
        /// Stops before locking if validation fails or the user answers No; otherwise UpdateInfo
        /// runs with null arguments, and UpdatedEventHandler is where the controls are unlocked
        /// again.
        /// </summary>
        protected virtual void InitiateUpdate()
        {
            if (!StartValidation())
            {
                return;
            }
            if (DialogResult.No == Common.GenericMethods.GetMessageBox(GlobalString.SaveQuestion, ViewName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }
            LockControls();
            ShowStatusMessage(GlobalString.SavingStatus);

            UpdateInfo(null, null);
        }

        protected virtual bool StartValidation()
        {
            Control errorCtrl = null;
            string errrorString = string.Empty;
            if (!this.ValidateOnSubmit(out errorCtrl, out errrorString))
            {
                // A named control gets the error icon and focus; without one, focus falls back to
                // m_FoucusedControlAfterNo.
                if (errorCtrl != null)
                {
                    this.SetError(errorCtrl, errrorString);
                    return false;
                }
                this.SetFoucusAfterFailedValidation();
                return false;
            }
            return true;
        }

        protected virtual void LockControls()
        {

        }

        protected virtual void UnLockControls()
        {

        }

        /// <summary>
        /// Sets the tooltip as well as the text, so a message cut off in a narrow item can still be
        /// read.
        /// </summary>
        protected void ShowStatusMessage(ToolStripItem item, string message)
        {
            item.Text = message;
            item.ToolTipText = message;
        }

        protected void ShowStatusMessage(string message)
        {
            tlStripMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Prefixes the message with the current time in a format that has an hour without a
            // leading zero, no AM/PM marker and a space before the closing parenthesis; a message
            // "Saved" appears as "(date h:mm:ss )Saved".
            tlStripMessageLabel.Text = "(" + DateTime.Now.ToString("yyyy-MM-dd h:mm:ss ") + ")" + message;
            tlStripMessageLabel.ToolTipText = "(" + DateTime.Now.ToString("yyyy-MM-dd h:mm:ss ") + ")" + message;
        }


        protected void AddStatusLabelItem(string itemText, string name, bool spring)
        {
            ToolStripStatusLabel statusLabel = new ToolStripStatusLabel(itemText);
            statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            statusLabel.Name = name;
            statusLabel.Text = itemText;
            // The label never springs, so the springing tlStripMessageLabel keeps taking the
            // remaining width.
            statusLabel.Spring = false;
            this.statusStrip.Items.Add(statusLabel);
            statusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
        }

        protected void AddStatusLabelItem(ToolStripStatusLabel label)
        {
            this.statusStrip.Items.Add(label);
        }

        protected virtual void customizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The menu check mark is set to the new state before ToggleTitleBar applies it, both read
        /// from HasTitleBar before the toggle.
        /// </summary>
        protected virtual void titleBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
            toolStripMenuItem.Checked = !HasTitleBar;
            ToggleTitleBar(!HasTitleBar);
        }

        private void panelControls_ImeModeChanged(object sender, EventArgs e)
        {

        }
    }
}
