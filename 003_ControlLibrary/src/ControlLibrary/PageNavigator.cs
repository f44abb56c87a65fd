/*
 * A user control that pages through a CustomDataView: the First, Previous, Next, Last and Go To
 * controls forward each request to the assigned view. After each move, Refresh reads CurrentPage
 * and TotalPages back to update the page box, the total box and which buttons are enabled.
 * NavigatorSource must be set before any navigation, or CheckForDataView throws. Each handler
 * navigates first and then raises its public event, so subscribers see the new page. The page box
 * keeps its last accepted text in m_savedText, which Return, Go To and text validation fall back
 * on when the box is empty or invalid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ControlLibrary
{
	/// <summary>
	/// Description: This class provides functionality for navigating between
	/// the pages of a data set	in a CustomDataView
	/// </summary>
	public class PageNavigator : UserControlBase
	{
		#region Events
		/// <summary>
		/// Public event handler for the Next button
		/// </summary>
		public event EventHandler OnNextClick;

		/// <summary>
		/// Public event handler for the Previous button
		/// </summary>
		public event EventHandler OnPreviousClick;

		/// <summary>
		/// Public event handler for the First button
		/// </summary>
		public event EventHandler OnFirstClick;

		/// <summary>
		/// Public event handler for the Last button
		/// </summary>
		public event EventHandler OnLastClick;

		/// <summary>
		/// Public event handler for the Goto button
		/// </summary>
		public event EventHandler OnGotoPage;
		#endregion

		#region Member Variables
		/// <summary>
		/// Pointer to the current CustomDataView
		/// </summary>
		private CustomDataView m_navigatorSource = null;

		/// <summary>
		/// Pointer to the current page
		/// </summary>
		private int m_pageNumber;

		/// <summary>
		/// Text is saved in this variable if Go To click has not taken place
		/// </summary>
		private string m_savedText;
		#endregion

		#region Control Declarations
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private ControlLibrary.RoundButton btnPrevious;
		private ControlLibrary.RoundButton btnNext;
		private System.Windows.Forms.Label lblPage;
		private ControlLibrary.TextBoxx txtPageNumber;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlNext;
		private System.Windows.Forms.Panel pnlPrevious;
		private System.Windows.Forms.Panel pnlPage;
		private System.Windows.Forms.Panel pnlLast;
		private ControlLibrary.RoundButton miscLast;
		private System.Windows.Forms.Panel pnlFirst;
		private ControlLibrary.RoundButton miscFirst;
		private System.Windows.Forms.TextBox txtTotRecs;
		private System.Windows.Forms.Panel pnlGoto;
		private ControlLibrary.RoundButton btnGoto;
		#endregion

		#region) dot NET Generated Code
		/// <summary>
		/// Constructor
		/// </summary>
		public PageNavigator()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Destructor
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; the child controls are left to the
			// base class.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageNavigator));
			this.btnPrevious = new ControlLibrary.RoundButton();
			this.btnNext = new ControlLibrary.RoundButton();
			this.txtPageNumber = new ControlLibrary.TextBoxx();
			this.lblPage = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnlGoto = new System.Windows.Forms.Panel();
			this.btnGoto = new ControlLibrary.RoundButton();
			this.pnlPage = new System.Windows.Forms.Panel();
			this.txtTotRecs = new System.Windows.Forms.TextBox();
			this.pnlLast = new System.Windows.Forms.Panel();
			this.miscLast = new ControlLibrary.RoundButton();
			this.pnlNext = new System.Windows.Forms.Panel();
			this.pnlFirst = new System.Windows.Forms.Panel();
			this.miscFirst = new ControlLibrary.RoundButton();
			this.pnlPrevious = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.pnlGoto.SuspendLayout();
			this.pnlPage.SuspendLayout();
			this.pnlLast.SuspendLayout();
			this.pnlNext.SuspendLayout();
			this.pnlFirst.SuspendLayout();
			this.pnlPrevious.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnPrevious
			// 
			this.btnPrevious.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnPrevious.BevelDepth = 2;
			this.btnPrevious.BevelHeight = 4;
			this.btnPrevious.Dome = true;
			this.btnPrevious.Enabled = false;
			this.btnPrevious.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPrevious.Icon")));
			this.btnPrevious.Location = new System.Drawing.Point(4, 2);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.RecessDepth = 4;
			this.btnPrevious.Size = new System.Drawing.Size(36, 30);
			this.btnPrevious.TabIndex = 0;
			this.btnPrevious.Text = null;
			this.btnPrevious.ToolTipText = string.Empty;
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.Previous_Click);
			// 
			// btnNext
			// 
			this.btnNext.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnNext.BevelDepth = 2;
			this.btnNext.BevelHeight = 4;
			this.btnNext.Dome = true;
			this.btnNext.Enabled = false;
			this.btnNext.Icon = ((System.Drawing.Icon)(resources.GetObject("btnNext.Icon")));
			this.btnNext.Location = new System.Drawing.Point(4, 2);
			this.btnNext.Name = "btnNext";
			this.btnNext.RecessDepth = 4;
			this.btnNext.Size = new System.Drawing.Size(36, 30);
			this.btnNext.TabIndex = 0;
			this.btnNext.Text = null;
			this.btnNext.ToolTipText = string.Empty;
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.Next_Click);
			// 
			// txtPageNumber
			// 
			this.txtPageNumber.BackColor = System.Drawing.SystemColors.Window;
			this.txtPageNumber.Enabled = false;
			this.txtPageNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtPageNumber.Location = new System.Drawing.Point(9, 8);
			this.txtPageNumber.Name = "txtPageNumber";
			this.txtPageNumber.Size = new System.Drawing.Size(38, 21);
			this.txtPageNumber.TabIndex = 0;
			this.txtPageNumber.Text = "0";
			this.txtPageNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPageNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageNumber_KeyPress);
			this.txtPageNumber.TextChanged += new System.EventHandler(this.txtPageNumber_TextChanged);
			this.txtPageNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPageNumber_KeyDown);
			// 
			// lblPage
			// 
			this.lblPage.AutoSize = true;
			this.lblPage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPage.Location = new System.Drawing.Point(48, 11);
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size(16, 13);
			this.lblPage.TabIndex = 2;
			this.lblPage.Text = "of";
			// 
			// panel1
			// 
			this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.panel1.Controls.Add(this.pnlGoto);
			this.panel1.Controls.Add(this.pnlPage);
			this.panel1.Controls.Add(this.pnlLast);
			this.panel1.Controls.Add(this.pnlNext);
			this.panel1.Controls.Add(this.pnlFirst);
			this.panel1.Controls.Add(this.pnlPrevious);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(316, 33);
			this.panel1.TabIndex = 1;
			// 
			// pnlGoto
			// 
			this.pnlGoto.Controls.Add(this.btnGoto);
			this.pnlGoto.Location = new System.Drawing.Point(274, -1);
			this.pnlGoto.Name = "pnlGoto";
			this.pnlGoto.Size = new System.Drawing.Size(41, 37);
			this.pnlGoto.TabIndex = 5;
			// 
			// btnGoto
			// 
			this.btnGoto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnGoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnGoto.BevelDepth = 2;
			this.btnGoto.BevelHeight = 4;
			this.btnGoto.Dome = true;
			this.btnGoto.Enabled = false;
			this.btnGoto.Icon = ((System.Drawing.Icon)(resources.GetObject("btnGoto.Icon")));
			this.btnGoto.Location = new System.Drawing.Point(3, 2);
			this.btnGoto.Name = "btnGoto";
			this.btnGoto.RecessDepth = 4;
			this.btnGoto.Size = new System.Drawing.Size(36, 30);
			this.btnGoto.TabIndex = 0;
			this.btnGoto.Text = null;
			this.btnGoto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnGoto.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnGoto.ToolTipText = string.Empty;
			this.btnGoto.UseVisualStyleBackColor = true;
			this.btnGoto.Click += new System.EventHandler(this.Goto_Click);
			// 
			// pnlPage
			// 
			this.pnlPage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlPage.Controls.Add(this.txtTotRecs);
			this.pnlPage.Controls.Add(this.lblPage);
			this.pnlPage.Controls.Add(this.txtPageNumber);
			this.pnlPage.Location = new System.Drawing.Point(83, 0);
			this.pnlPage.Name = "pnlPage";
			this.pnlPage.Size = new System.Drawing.Size(102, 43);
			this.pnlPage.TabIndex = 2;
			// 
			// txtTotRecs
			// 
			this.txtTotRecs.Enabled = false;
			this.txtTotRecs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtTotRecs.Location = new System.Drawing.Point(59, 8);
			this.txtTotRecs.Name = "txtTotRecs";
			this.txtTotRecs.Size = new System.Drawing.Size(38, 21);
			this.txtTotRecs.TabIndex = 1;
			this.txtTotRecs.Text = "0";
			// 
			// pnlLast
			// 
			this.pnlLast.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlLast.Controls.Add(this.miscLast);
			this.pnlLast.Location = new System.Drawing.Point(231, -1);
			this.pnlLast.Name = "pnlLast";
			this.pnlLast.Size = new System.Drawing.Size(41, 37);
			this.pnlLast.TabIndex = 4;
			// 
			// miscLast
			// 
			this.miscLast.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.miscLast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.miscLast.BevelDepth = 2;
			this.miscLast.BevelHeight = 4;
			this.miscLast.Dome = true;
			this.miscLast.Enabled = false;
			this.miscLast.Icon = ((System.Drawing.Icon)(resources.GetObject("miscLast.Icon")));
			this.miscLast.Location = new System.Drawing.Point(4, 2);
			this.miscLast.Name = "miscLast";
			this.miscLast.RecessDepth = 4;
			this.miscLast.Size = new System.Drawing.Size(36, 30);
			this.miscLast.TabIndex = 0;
			this.miscLast.Text = null;
			this.miscLast.ToolTipText = string.Empty;
			this.miscLast.UseVisualStyleBackColor = true;
			this.miscLast.Click += new System.EventHandler(this.Last_Click);
			// 
			// pnlNext
			// 
			this.pnlNext.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlNext.Controls.Add(this.btnNext);
			this.pnlNext.Location = new System.Drawing.Point(187, -1);
			this.pnlNext.Name = "pnlNext";
			this.pnlNext.Size = new System.Drawing.Size(42, 36);
			this.pnlNext.TabIndex = 3;
			// 
			// pnlFirst
			// 
			this.pnlFirst.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlFirst.Controls.Add(this.miscFirst);
			this.pnlFirst.Location = new System.Drawing.Point(0, -1);
			this.pnlFirst.Name = "pnlFirst";
			this.pnlFirst.Size = new System.Drawing.Size(41, 36);
			this.pnlFirst.TabIndex = 0;
			// 
			// miscFirst
			// 
			this.miscFirst.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.miscFirst.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.miscFirst.BevelDepth = 2;
			this.miscFirst.BevelHeight = 4;
			this.miscFirst.Dome = true;
			this.miscFirst.Enabled = false;
			this.miscFirst.Icon = ((System.Drawing.Icon)(resources.GetObject("miscFirst.Icon")));
			this.miscFirst.Location = new System.Drawing.Point(3, 2);
			this.miscFirst.Name = "miscFirst";
			this.miscFirst.RecessDepth = 4;
			this.miscFirst.Size = new System.Drawing.Size(36, 30);
			this.miscFirst.TabIndex = 0;
			this.miscFirst.Text = null;
			this.miscFirst.ToolTipText = string.Empty;
			this.miscFirst.UseVisualStyleBackColor = true;
			this.miscFirst.Click += new System.EventHandler(this.First_Click);
			// 
			// pnlPrevious
			// 
			this.pnlPrevious.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlPrevious.Controls.Add(this.btnPrevious);
			this.pnlPrevious.Location = new System.Drawing.Point(41, -1);
			this.pnlPrevious.Name = "pnlPrevious";
			this.pnlPrevious.Size = new System.Drawing.Size(41, 37);
			this.pnlPrevious.TabIndex = 1;
			// 
			// PageNavigator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.Controls.Add(this.panel1);
			this.Name = "PageNavigator";
			this.Size = new System.Drawing.Size(316, 33);
			this.panel1.ResumeLayout(false);
			this.pnlGoto.ResumeLayout(false);
			this.pnlPage.ResumeLayout(false);
			this.pnlPage.PerformLayout();
			this.pnlLast.ResumeLayout(false);
			this.pnlNext.ResumeLayout(false);
			this.pnlFirst.ResumeLayout(false);
			this.pnlPrevious.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region) Properties
		/// <summary>
		/// Set value for the member variable
		/// </summary> 
		public CustomDataView NavigatorSource
		{
			// The property is set-only and does not refresh the display, so call Refresh or
			// navigate afterwards to show the new view's pages.
			set
			{
				m_navigatorSource = value;
			}
		}
		#endregion

		#region) Event handlers
		/// <summary>
		/// Next page event hanlder
		/// </summary>
		private void Next_Click(System.Object sender, System.EventArgs e)
		{
			// When called off the UI thread, the handler re-enters itself through Invoke on the
			// control's thread and returns, so the work does not run twice.
			if(InvokeRequired)
			{
				Invoke(new EventHandler(Next_Click),	new object[]{sender, e});
				return;
			}
			// Navigation runs before OnNextClick is raised, so handlers read the page already
			// moved to.
			NextPage();
			if(OnNextClick != null)
				OnNextClick(sender, e);
		}

		/// <summary>
		/// Previous page event hanlder
		/// </summary>
		private void Previous_Click(System.Object sender, System.EventArgs e)
		{
			if(InvokeRequired)
			{
				Invoke(new EventHandler(Previous_Click),	new object[]{sender, e});
				return;
			}
			PreviousPage();
			if(OnPreviousClick != null)
				OnPreviousClick(sender, e);
		}

		/// <summary>
		/// First page event hanlder
		/// </summary>
		private void First_Click(System.Object sender, System.EventArgs e)
		{
			if(InvokeRequired)
			{
				Invoke(new EventHandler(First_Click),	new object[]{sender, e});
				return;
			}
			FirstPage();
			if(OnFirstClick != null)
				OnFirstClick(sender, e);
		}

		/// <summary>
		/// Last page event hanlder
		/// </summary>
		private void Last_Click(System.Object sender, System.EventArgs e)
		{
			if(InvokeRequired)
			{
				Invoke(new EventHandler(Last_Click),	new object[]{sender, e});
				return;
			}
			LastPage();
			if(OnLastClick != null)
				OnLastClick(sender, e);
		}
		#endregion

		#region) Public methods
		/// <summary>
		/// Display labels and enable/disable buttons
		/// </summary>
		public void Refresh()
		{
			// Neither step checks for a null source, so NavigatorSource must already be set.
			DisplayButtons();
			DisplayLabels();
		}

		/// <summary>
		/// Go to a specified page
		/// </summary>
		public void GoToPage(int pageNumber)
		{
			// The throw happens before the view is touched, so a missing source fails with the
			// library's own message rather than a null reference.
			CheckForDataView();
			m_navigatorSource.GoToPage(pageNumber);
			Refresh();
		}
		#endregion

		#region) Private methods
		/// <summary>
		/// Next page method
		/// </summary>
		private void NextPage()
		{
			CheckForDataView();
			m_navigatorSource.NextPage();
			Refresh();
		}

		/// <summary>
		/// Previous page method
		/// </summary>
		private void PreviousPage()
		{
			CheckForDataView();
			m_navigatorSource.PreviousPage();
			Refresh();
		}

		/// <summary>
		/// First page method
		/// </summary>
		private void FirstPage()
		{
			CheckForDataView();
			m_navigatorSource.FirstPage();
			Refresh();
		}

		/// <summary>
		/// Last page method
		/// </summary>
		private void LastPage()
		{
			CheckForDataView();
			m_navigatorSource.LastPage();
			Refresh();
		}

		/// <summary>
		/// Check if the CustomDataView object has not been assigned
		/// </summary>
		private void CheckForDataView()
		{
			if(m_navigatorSource == null)
			{
				throw new Exception(Constants.PAGE_NAV_NS_ERROR);
			}
		}

		/// <summary>
		/// Display the names and page numbers inside the text boxes
		/// </summary>
		private void DisplayLabels()
		{
			lblPage.Text = "of";
			txtTotRecs.Text = m_navigatorSource.TotalPages.ToString();
			// A current page past the total shows as "0"; for example CurrentPage 1 with
			// TotalPages 0 gives "0" of "0".
			txtPageNumber.Text = m_navigatorSource.CurrentPage > m_navigatorSource.TotalPages ? 
				"0" : m_navigatorSource.CurrentPage.ToString();
			// With one page or none, typing a page and Go To are both disabled.
			txtPageNumber.Enabled = (m_navigatorSource.TotalPages > 1);
			btnGoto.Enabled = txtPageNumber.Enabled;
			txtPageNumber.Focus();
			txtPageNumber.SelectAll();
		}

		/// <summary>
		/// Dynamically disable Next and Previous buttons if there are no previous and subsequent records.
		/// </summary>
		private void DisplayButtons()
		{
			// Example: on page 3 of 5 all four buttons are enabled, and on page 5 of 5 only
			// Previous and First are. With CurrentPage 1 and TotalPages 0, all four are disabled.
			if(m_navigatorSource.CurrentPage <= m_navigatorSource.TotalPages)
				btnPrevious.Enabled = miscFirst.Enabled = (m_navigatorSource.CurrentPage > 1);
			else
				btnPrevious.Enabled = miscFirst.Enabled = false;

			btnNext.Enabled = miscLast.Enabled = (m_navigatorSource.CurrentPage < m_navigatorSource.TotalPages);
		}
		#endregion

		#region) Events
		/// <summary>
		/// Key down event handler. Goes to the entered page on Return.
		/// </summary>
		private void txtPageNumber_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				TextBox pageBox = (TextBox)sender;
				// An empty box falls back to the last accepted text.
				m_pageNumber = Convert.ToInt32(pageBox.Text == string.Empty ? 
					m_savedText : txtPageNumber.Text);
				GoToPage(m_pageNumber);
				// The accepted text is stored only after GoToPage returns, so an exception from
				// the view leaves the earlier value in place.
				m_savedText = pageBox.Text;
				pageBox.Focus();
				pageBox.SelectAll();

				// The Return key's arguments are passed on, so subscribers get KeyEventArgs here
				// but plain EventArgs from Go To.
				if(OnGotoPage != null)
					OnGotoPage(sender, e);
			}
		}

		/// <summary>
		/// Go to click
		/// </summary>
		private void Goto_Click(object sender, EventArgs e)
		{
			// This repeats the Return path but reads txtPageNumber directly instead of the sender.
			m_pageNumber = Convert.ToInt32(txtPageNumber.Text == string.Empty ? 
				m_savedText : txtPageNumber.Text);
			GoToPage(m_pageNumber);
			m_savedText = txtPageNumber.Text;
			txtPageNumber.Focus();
			txtPageNumber.SelectAll();

			if(OnGotoPage != null)
				OnGotoPage(sender, e);
		}
		#endregion

		#region) Validating numerics in the text box
		/// <summary>
		/// Event handler for the page number widget's key press.
		/// </summary>
		private void txtPageNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digit characters and Backspace reach the box, so the text changed handler never
			// sees a sign or letter typed by the user.
			if(!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)Keys.Back)
				e.Handled = true;
		}

		/// <summary>
		/// Event handler for the page number widget's text change event. 
		/// </summary>
		private void txtPageNumber_TextChanged(object sender, System.EventArgs e)
		{
			// An emptied box is judged by the last accepted text instead, so clearing the field
			// does not count as page zero.
			string pageText = ((TextBox)sender).Text == string.Empty ? m_savedText : txtPageNumber.Text;
			int parsedPage;
			// Text that is not a whole number, such as pasted letters, reverts to the last accepted text.
			if(pageText != null && !int.TryParse(pageText, out parsedPage))
			{
				txtPageNumber.Text = m_savedText;
				return;
			}
			// Going through an int and back normalises the text; for example "007" becomes "7".
			m_pageNumber = Convert.ToInt32(pageText);
			txtPageNumber.Text = m_pageNumber.ToString();

			//Validate out of range, empty and zero values
			if(m_pageNumber > m_navigatorSource.TotalPages || txtPageNumber.Text == string.Empty || txtPageNumber.Text == "0")
			{
				// When pages exist, a value out of range is replaced by the last accepted text;
				// for example typing 9 with 5 pages restores the earlier page. With no pages the
				// box is forced to "0".
				if(m_navigatorSource.TotalPages != 0)
					txtPageNumber.Text = m_savedText;
				else
					txtPageNumber.Text = "0";
			}

			// Whatever survives validation becomes the fallback for empty input and for the Return
			// and Go To handlers.
			m_savedText = txtPageNumber.Text;
		}
		#endregion
	}
}
