namespace BaseForms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using ControlLibrary;
	
	public class BaseForm : Form, IBaseForm
	{
		private bool showMessageBoxOnCLosing = true;

		public bool ShowMessageBoxOnCLosing
		{
			get
			{
				return showMessageBoxOnCLosing;
			}
			set
			{
				showMessageBoxOnCLosing = value;
			}
		}

		public bool CloseOnEsc
		{
			get { return m_CloseOnEsc; }
			set { m_CloseOnEsc = value; }
		}

		public event EventHandler PreLoadEvent;
		public event EventHandler PreInitializeEvent;

		public static string DisplayTitle = string.Empty;

		private bool enableCustomFormStyle;

		public bool EnableCustomFormStyle
		{
			get
			{
				return enableCustomFormStyle;
			}
			set
			{
				enableCustomFormStyle = value;
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public bool HasTitleBar = true;

		protected bool formClosing;

		protected bool m_CloseOnEsc = true;
		protected bool m_CanClose = true;
		private bool m_Setwidth;
		public bool Setwidth
		{
			get
			{
				return m_Setwidth;
			}
			set
			{
				m_Setwidth = value;
			}
		}

		/// <summary>
		/// The order matters. OnPreInitialize runs before any controls exist, the Load handler is
		/// attached before the designer adds its own, and the title is set only after
		/// InitializeComponent so that the default Name text does not replace it.
		/// </summary>
		public BaseForm ()
		{
			OnPreInitialize ();
			AttachLoadHandler ();
			InitializeComponent ();
			// Update title bar with the view name
			this.Text = ViewName;
			// Derived forms build their UI here, after the base settings are applied, so they can
			// override font, size or start position.
			OnPostInitialize ();

			this.FormClosing += new FormClosingEventHandler (this_FormClosing);
		}

		/// <summary>
		/// On pre initialize - empty virtual method that the
		/// derived form intercepts
		/// </summary>
		protected virtual void OnPreInitialize ()
		{
		}

		/// <summary>
		/// On post initialize - virtual method which is overridden in the derived form where the UI is
		/// initialized. This method is called at the end of the base form's construction.
		/// </summary>
		protected virtual void OnPostInitialize ()
		{
		}

		public virtual string ViewName
		{
			get
			{
				return string.Empty;
			}
		}

		private string m_OldTitle = string.Empty;

		protected FormBorderStyle m_FormBorderStyle;

		private void AttachLoadHandler ()
		{
			this.Load += new EventHandler (BaseForm_Load);
		}

		/// <summary>
		/// Dispose of the form components if the form window is closed
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Form load - raises the pre load event on the UI thread.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BaseForm_Load (object sender, System.EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke (new EventHandler (BaseForm_Load), new object[] { sender, e });
				return;
			}

			if (PreLoadEvent != null)
			{
				PreLoadEvent (sender, e);
			}
		}

		/// <summary>
		/// Set Title of the base form accordingly based on the parameter passed
		/// </summary>
		/// <param name="enable">Set the base form title</param>
		public void ToggleTitleBar (bool enable)
		{
			// Does nothing when the requested state matches HasTitleBar, so the saved title is
			// never overwritten by a hidden one.
			if (HasTitleBar != enable)
			{
				HasTitleBar = enable;
				this.SuspendLayout ();

				if (enable)
				{
					this.FormBorderStyle = m_FormBorderStyle;
					this.ControlBox = true;
					this.Text = m_OldTitle;
				}
				else
				{
					// The title and border style are saved before being hidden so the one-argument
					// overload can restore them. m_FormBorderStyle holds its default (None) until
					// the title bar has been hidden once.
					m_OldTitle = this.Text;
					m_FormBorderStyle = this.FormBorderStyle;
					this.ControlBox = false;
					this.FormBorderStyle = FormBorderStyle.None;
				}
				this.ResumeLayout (true);
			}
		}

		/// <summary>
		/// Set Title of the base form accordingly based on the parameter passed
		/// </summary>
		/// <param name="enable">Set/Clear the title </param>
		/// <param name="BorderStyle">Specify the BorderStyle </param>
		public void ToggleTitleBar (bool enable, FormBorderStyle BorderStyle)
		{
			if (HasTitleBar != enable)
			{
				HasTitleBar = enable;
				this.SuspendLayout ();

				if (enable)
				{
					this.FormBorderStyle = BorderStyle;
					this.ControlBox = true;
					this.Text = m_OldTitle;
				}
				else
				{
					m_OldTitle = this.Text;
					m_FormBorderStyle = this.FormBorderStyle;
					this.ControlBox = false;
					this.FormBorderStyle = BorderStyle;
				}
				this.ResumeLayout (true);
			}
		}

		private void InitializeComponent ()
		{
			this.SuspendLayout ();
			//
			// BaseForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size (5, 14);
			this.ClientSize = new System.Drawing.Size (292, 273);
			this.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
												((System.Byte)(0)));
			this.MaximizeBox = false;
			this.Name = "BaseForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.LocationChanged += new EventHandler (BaseForm_LocationChanged);
			// The form sees keys first, so Esc closes it even while a child control has focus.
			this.KeyPreview = true;
			this.KeyDown += new KeyEventHandler (BaseForm_KeyDown);
			// The title is set again on Load because ViewName is virtual and may depend on state
			// set up after construction. formClosing is cleared on each load.
			this.Load += new EventHandler (BaseForm_LoadTitle);
			this.ResumeLayout (false);
		}

		private void BaseForm_LoadTitle (object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke (new EventHandler (BaseForm_LoadTitle), new object[] { sender, e });
				return;
			}

			formClosing = false;
			this.Text = ViewName;
		}

		private void this_FormClosing (object sender, FormClosingEventArgs e)
		{
			// m_CanClose takes priority over everything else. While it is false, every close is
			// cancelled, including closes started by code or at Windows shutdown.
			if (!m_CanClose)
			{
				e.Cancel = true;
				return;
			}

			// Only a close started by the user can prompt. Modal dialogs and forms with
			// ShowMessageBoxOnCLosing off close without asking. Any answer other than No lets the
			// form close.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				if (!showMessageBoxOnCLosing)
				{
					e.Cancel = false;
				}
				else if (this.Modal)
				{
					e.Cancel = false;
				}
				else if (Common.GenericMethods.GetMessageBox ("Close " + ViewName + "?", ViewName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
				{
					e.Cancel = false;
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		protected virtual void ClosForm ()
		{
			formClosing = true;
			this.Close ();
		}
		
		protected virtual void VerifyCanCloseOnEsc ()
		{
		}

		public void BaseForm_KeyDown (object sender, KeyEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke (new KeyEventHandler (BaseForm_KeyDown), new object[] { sender, e });
				return;
			}

			// Runs on every key press so that derived forms can update m_CloseOnEsc before Escape
			// is checked.
			VerifyCanCloseOnEsc ();
			if (m_CloseOnEsc)
			{
				if (e.KeyValue == (int) Keys.Escape)
				{
					try
					{
						// An MDI child closes on Escape only while it is the active child, so one
						// key press closes a single window. If the check throws, the form closes
						// anyway.
						if (this.Parent != null)
						{
							if (this == this.ParentForm.ActiveMdiChild)
							{
								this.ClosForm ();
								e.Handled = true;
							}
						}
						else
						{
							this.ClosForm ();
							e.Handled = true;
						}
					}
					catch 
					{
						this.ClosForm ();
						e.Handled = true;
					}
				}
			}
		}

		private void BaseForm_LocationChanged (object sender, EventArgs e)
		{
			// Setting Location inside its own LocationChanged handler raises the event again. That
			// second pass sees an in-range value and stores it unchanged, so the recursion stops
			// there.
			this.Location = new Point (Check_Valid_Screen_Size (this.Location.X, true), Check_Valid_Screen_Size (this.Location.Y, false));
			LastWidth = this.Location.X;
			LastHeight = this.Location.Y;
		}

		/// <summary>
		/// Keeps a coordinate within the 16-bit range that Windows uses for window positions. An
		/// out-of-range value, such as the -32000 given to a minimized window, is replaced by the
		/// last accepted X or Y, which starts at 0.
		/// </summary>
		private int Check_Valid_Screen_Size (int value, bool isHorizontal)
		{
			// The example value -32000 lies within the short range, so minimized positions are not
			// filtered out by this check.
			if (value < short.MinValue || value > short.MaxValue)
			{
				if (!isHorizontal) return LastHeight;

				return LastWidth;
			}
			return value;
		}

		private int LastHeight;

		private int LastWidth;

		public void SettingsChanged (object sender, System.EventArgs e)
		{
			AdaptToChangedSettings ();
		}

		/// <summary>
		/// Virtual method
		/// </summary>
		protected virtual void AdaptToChangedSettings ()
		{
		}
	}
}
