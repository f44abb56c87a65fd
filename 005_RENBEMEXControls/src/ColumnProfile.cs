/*
 * A dialog that lets the user choose which columns of a parent FlexGrid are shown and in what
 * left-to-right order. Column profiles (FlexGridColumn) are kept in a hashtable keyed by column
 * name and must be supplied through UpdateColumnInfo before PopulateColumnsArray builds the
 * checked list box from them in Index order. The user checks, unchecks and reorders items, and OK
 * runs ApplyColumnSelection, which writes checked state, Index and width back into the profiles
 * and moves or zero-widths the grid's columns, then asks the parent to refresh. The Select All box
 * is kept in step with the list, with the flags m_flagcheck and _isQBChanges deciding when
 * toggling it spreads to every item. Names in MandatoryColumns cannot be unchecked while the
 * parent's MandatoryColumnsFeatureOn is set.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace RENBEMEX.Controls
{
	/// <summary>
	/// Summary description for ColumnProfile.
	/// </summary>
	public class ColumnProfile : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnShow;
		private System.Windows.Forms.TextBox rtxtInfo;
		private System.Windows.Forms.Button btnClose;
		public System.Windows.Forms.CheckedListBox chkColumns;
		private FlexGrid _parentControl;
		
		/// <summary>
		/// Profiles keyed by FlexGridColumn.Name; ApplyColumnSelection looks items up here by
		/// ColumnItem.Name, so every listed item needs a profile under the same name.
		/// </summary>
		private Hashtable htColumnProfile;
		/// <summary>
		/// Matched against ColumnItem.Name with Array.IndexOf, which uses exact, case-sensitive
		/// string equality.
		/// </summary>
		private string[] _strMandtCols;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button btnHide;
		/// <summary>
		/// Set true around programmatic changes to chkSelectAll so that chkSelectAll_CheckedChanged
		/// returns early and does not re-check or uncheck every item.
		/// </summary>
		public bool m_flagcheck = false;
		private System.Windows.Forms.CheckBox chkSelectAll;
		/// <summary>
		/// Set by the Space key in chkColumns_KeyDown and consumed by the next ItemCheck.
		/// </summary>
		private bool m_keydown = false;
		private CheckedListBox chk;
		/// <summary>
		/// Stays -1 until ApplyColumnSelection runs, then holds the number of checked items.
		/// </summary>
		public int NoOfColumnsSelected = -1;
		/// <summary>
		/// When true, toggling Select All pushes its state onto every item; when false, the toggle
		/// only changes the box itself.
		/// </summary>
		private bool _isQBChanges=false;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnProfile));
			this.chkColumns = new System.Windows.Forms.CheckedListBox();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnShow = new System.Windows.Forms.Button();
			this.btnHide = new System.Windows.Forms.Button();
			this.rtxtInfo = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.chkSelectAll = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();

			this.chkColumns.CheckOnClick = true;
			this.chkColumns.Location = new System.Drawing.Point(8, 56);
			this.chkColumns.Name = "chkColumns";
			this.chkColumns.Size = new System.Drawing.Size(216, 132);
			this.chkColumns.TabIndex = 1;
			this.chkColumns.ThreeDCheckBoxes = true;
			this.chkColumns.DoubleClick += new System.EventHandler(this.chkColumns_DoubleClick);
			this.chkColumns.Enter += new System.EventHandler(this.chkColumns_Enter);
			this.chkColumns.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkColumns_ItemCheck);
			this.chkColumns.SelectedValueChanged += new System.EventHandler(this.chkColumns_SelectedIndexChanged);
			this.chkColumns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkColumns_KeyDown);

			this.btnUp.Location = new System.Drawing.Point(232, 56);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(75, 23);
			this.btnUp.TabIndex = 2;
			this.btnUp.Text = "Move &Up";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);

			this.btnDown.Location = new System.Drawing.Point(232, 84);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(75, 23);
			this.btnDown.TabIndex = 3;
			this.btnDown.Text = "Move &Down";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);

			this.btnShow.Location = new System.Drawing.Point(232, 112);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(75, 23);
			this.btnShow.TabIndex = 4;
			this.btnShow.Text = "Add &>>";
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);

			this.btnHide.Location = new System.Drawing.Point(232, 140);
			this.btnHide.Name = "btnHide";
			this.btnHide.Size = new System.Drawing.Size(75, 23);
			this.btnHide.TabIndex = 5;
			this.btnHide.Text = "Remove <<";
			this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
			
			this.rtxtInfo.BackColor = System.Drawing.SystemColors.Menu;
			this.rtxtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtxtInfo.Location = new System.Drawing.Point(8, 8);
			this.rtxtInfo.Multiline = true;
			this.rtxtInfo.Name = "rtxtInfo";
			this.rtxtInfo.ReadOnly = true;
			this.rtxtInfo.Size = new System.Drawing.Size(296, 40);
			this.rtxtInfo.TabIndex = 0;
			this.rtxtInfo.TabStop = false;
			this.rtxtInfo.Text = "Add the columns you wish to view into the list box. The first column in the list " +
				"box will be the leftmost column in the grid.";

			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(232, 218);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "Close";

			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(150, 218);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

			this.chkSelectAll.AutoSize = true;
			this.chkSelectAll.Checked=true;
			this.chkSelectAll.CheckState=System.Windows.Forms.CheckState.Checked;
			this.chkSelectAll.Location = new System.Drawing.Point(11, 197);
			this.chkSelectAll.Name = "chkSelectAll";
			this.chkSelectAll.Size = new System.Drawing.Size(69, 17);
			this.chkSelectAll.TabIndex = 6;
			this.chkSelectAll.Text = "Select All";
			this.chkSelectAll.UseVisualStyleBackColor = true;
			this.chkSelectAll.Enter += new System.EventHandler(this.chkSelectAll_Enter);
			this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);

			this.AcceptButton=this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton=this.btnClose;
			this.ClientSize = new System.Drawing.Size(314, 250);
			this.Controls.Add(this.chkSelectAll);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.rtxtInfo);
			this.Controls.Add(this.btnHide);
			this.Controls.Add(this.btnShow);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.chkColumns);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmQB";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Define Report";
			this.Activated += new System.EventHandler(this.ColumnProfile_Activated);
			this.Load += new System.EventHandler(this.ColumnProfile_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region Public Functions

		/// <summary>
		/// Clears the contents of the internal Hashtable
		/// </summary>
		public void ClearColumns()
		{
		    // Only the profiles are cleared; items already in the list box stay until
		    // PopulateColumnsArray runs again.
		    htColumnProfile.Clear();
		}

		/// <summary>
		/// Get/Set Names of the columns which are mandatory
		/// </summary>
		public string [] MandatoryColumns
		{
			get
			{
				return this._strMandtCols;
			}
			set
			{
				this._strMandtCols = value;
			}
		}

		/// <summary>
		/// Returns the number of columns currently in the Hashtable
		/// </summary>
		public int ColumnsCount
		{
			get
			{
				return htColumnProfile.Count;
			}
		}

		/// <summary>
		/// Checks whether a column is among the selected columns of the parent grid
		/// </summary>
		/// <param name="Name">The name of the column</param>
		/// <returns>True or False</returns>
		public bool IsColumnAdded(string Name)
		{
            // Searches the parent's current selection, not the hashtable, so a column with a
            // profile but not yet applied through OK returns false.
            FlexGridColumn[] arrFlexGridColumn = (FlexGridColumn[])_parentControl.SelectedColumnsInfo;
			bool Found = false;

			for (int j = 0; j < arrFlexGridColumn.Length; j++)
			{
				if (Name == arrFlexGridColumn[j].Name)
				{
					Found = true;
					break;
				}
			}
			return Found;
		}

		/// <summary>
		/// Returns a Column Profile for a given column. Makes use of the internal Hashtable
		/// </summary>
		/// <param name="Name">The name of the colun for which the profile is to fetched</param>
		/// <returns>A column profile</returns>
		public FlexGridColumn GetColumn(string Name)
		{			
			// The Hashtable indexer yields null for an unknown name, so callers must check the
			// result.
			return (FlexGridColumn)htColumnProfile[Name];
		}

		/// <summary>
		/// Returns a SortedList containing the information about each and every column
		/// </summary>
		/// <returns></returns>
		public SortedList GetColumnsInformation()
		{
			// Returns null, not an empty list, when there are no profiles.
			SortedList slColumnsInfo = null;

			if (htColumnProfile.Count > 0)
			{
				IDictionaryEnumerator iEnum = htColumnProfile.GetEnumerator();

				while (iEnum.MoveNext())
				{
					FlexGridColumn colInfo = (FlexGridColumn)iEnum.Value;
					if (slColumnsInfo == null)
					{
						slColumnsInfo = new SortedList();
					}

					// Keys are the Index values, so two profiles sharing an Index make
					// SortedList.Add throw an ArgumentException.
					slColumnsInfo.Add(colInfo.Index, colInfo);
				}
			}

			return slColumnsInfo;
		}

		/// <summary>
		/// Rebuilds the list from the profiles, moves one item and applies at once through
		/// btnOK_Click. For example, old 3 and new 1 removes item 3 and reinserts it at 1, shifting
		/// items 1 and 2 to 2 and 3. Positions refer to the list box, which leaves out columns that
		/// CanListInColumnProfile excludes. A negative old position does nothing.
		/// </summary>
		public void ShufflePosition(int newColumnPos, int oldColumnPos)
		{
			int iIndex;
			object value;

			PopulateColumnsArray();
			iIndex = oldColumnPos;
			if (iIndex < 0)
			{
				return;
			}

			value = this.chkColumns.Items[iIndex];
			chkColumns.Items.RemoveAt(iIndex);
			chkColumns.Items.Insert(newColumnPos, value);
			// A reinserted item comes back unchecked, so the moved column is checked here to keep
			// it visible.
			chkColumns.SetItemChecked(newColumnPos, true);
			chkColumns.SelectedIndex = newColumnPos;
			btnOK_Click(this, null);
		}

		/// <summary>
		/// Updates(modifies) the column's profile
		/// </summary>
		/// <param name="flexGridColumn">The column information</param>
        public void UpdateColumnInfo(FlexGridColumn flexGridColumn)
		{
			// Adds a new profile or replaces the one with the same name.
			htColumnProfile[flexGridColumn.Name] = flexGridColumn;
		}

		/// <summary>
		/// Gets the full information about the currently defined columns
		/// </summary>
		/// <returns>An array contianing the details</returns>
        public FlexGridColumn[] GetFlexColumnArray()
		{
			SortedList slColumnInfo = null;
            FlexGridColumn[] arrFlexGridColumn = null;
			int i = 0;
            FlexGridColumn col;

			// Null comes back when there are no profiles.
			slColumnInfo = GetColumnsInformation();
			
			if (slColumnInfo != null)
			{
                arrFlexGridColumn = new FlexGridColumn[slColumnInfo.Count];
				// Columns are read by position in the sorted list, so they come out in Index order
				// even when Index values have gaps.
				for (i = 0; i < slColumnInfo.Count; i++)
				{
                    col = (FlexGridColumn)slColumnInfo.GetByIndex(i);
                    arrFlexGridColumn[i] = (FlexGridColumn)col;
				}
			}
			else
			{
				arrFlexGridColumn = null;
			}
			return arrFlexGridColumn;
		}		
		#endregion 
		#region Constructor

		public ColumnProfile(FlexGrid parentControl)
		{
			// Starts true so that the first Select All toggle spreads to every item.
			_isQBChanges=true;
			InitializeComponent();			

			htColumnProfile = new Hashtable();
			m_flagcheck=false;
			NoOfColumnsSelected = -1;
			this.chk = null;

            _parentControl = parentControl;			
		}
		#endregion

		#region Cleanup
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}	
		#endregion

		#region Event Handler
		private void btnHide_Click(object sender, System.EventArgs e)
		{
			if (chkColumns.SelectedIndex > -1)
			{
				// For a mandatory column chkColumns_ItemCheck turns this uncheck back into a
				// check.
				chkColumns.SetItemChecked(chkColumns.SelectedIndex, false);
			}
			chkColumns_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Handles the click of the Add button
		/// Checks the selected column in the list box
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnShow_Click(object sender, System.EventArgs e)
		{
			// Calls from another thread are re-run on the UI thread before the list is touched.
			if(this.InvokeRequired)
			{
				this.Invoke(new EventHandler(btnShow_Click),new object[]{sender,e});
				return;
			}
			if (chkColumns.SelectedIndex <= -1)
			{
				return;
			}
			chkColumns.SetItemChecked(chkColumns.SelectedIndex, true);
			chkColumns_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Handles the Click of the OK button
		/// Applies the checked columns and their order to the grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Profiles and grid columns are updated first so that UpdateGridView works from the
			// new selection.
			ApplyColumnSelection();
			_parentControl.UpdateGridView();
		}

		/// <summary>
		/// Handles the click of the Move down button
		/// Its purpose is to move the selected column down in
		/// the list box and maintain the order accordingly
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDown_Click(object sender, System.EventArgs e)
		{						
			int iIndex;
			object value;
			bool isSelected;
			if(this.InvokeRequired)
			{
				this.Invoke(new EventHandler(btnDown_Click),new object[]{sender,e});
				return;
			}
			// Does nothing on the last item or when nothing is selected.
			if (chkColumns.SelectedIndex == chkColumns.Items.Count - 1 || chkColumns.SelectedIndex == -1)
			{
				return;
			}
			
			iIndex = chkColumns.SelectedIndex;
			value = this.chkColumns.Items[iIndex];
			// The check state is saved because Insert puts the item back unchecked.
			isSelected = chkColumns.GetItemChecked(iIndex);
			
			chkColumns.Items.RemoveAt(iIndex);
			chkColumns.Items.Insert(iIndex + 1, value);
			chkColumns.SetItemChecked(iIndex +1, isSelected);
			chkColumns.SelectedIndex =iIndex + 1;
		}
		
		/// <summary>
		/// Handles the click of the Move Up button
		/// Its purpose is to move the selected column up in
		/// the list box and maintian the order
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnUp_Click(object sender, System.EventArgs e)
		{
			int iIndex;
			object value;
			bool isSelected;
			if(this.InvokeRequired)
			{
				this.Invoke(new EventHandler(btnUp_Click),new object[]{sender,e});
				return;
			}
			// Covers both no selection (-1) and the first item.
			if (chkColumns.SelectedIndex <= 0)
			{
				return;
			}

			iIndex = chkColumns.SelectedIndex;
			value = this.chkColumns.Items[iIndex];
			isSelected = chkColumns.GetItemChecked(iIndex);
			
			chkColumns.Items.RemoveAt(iIndex);
			chkColumns.Items.Insert(iIndex -1, value);
			chkColumns.SetItemChecked(iIndex -1, isSelected);
			chkColumns.SelectedIndex = iIndex -1;
		}
		
		/// <summary>
		/// Populates the check list box based on the values in the column profile
		/// </summary>
		public void PopulateColumnsArray()
		{
			SortedList info = null;
			int i = 0;
			FlexGridColumn col = null;

			// Clearing discards any unapplied reordering or checking; the list is rebuilt from the
			// profiles' Index and Checked values.
			chkColumns.Items.Clear();
			info = GetColumnsInformation();

			if(info != null)
			{	
				for(i = 0; i < info.Count; i++)
				{
					col = (FlexGridColumn)(info.GetByIndex(i));
					if(_parentControl.CanListInColumnProfile(col.Name)==false)
					{
						chkColumns.Items.Add(new ColumnItem(col.Caption,col.Name),col.Checked);
					}
				}
			}
		}

		/// <summary>
		/// Applies the checked columns, their order and widths to the parent grid
		/// and hides the unchecked columns
		/// </summary>
		private void ApplyColumnSelection()
		{
			ArrayList hiddenColumns;
			IDictionaryEnumerator iEnum;
			FlexGridColumn[] selectedColumns;
			FlexGridColumn col;
			string name;
			int i;
			int position;

			NoOfColumnsSelected = chkColumns.CheckedItems.Count;
			hiddenColumns = new ArrayList();

			// Every profile starts as unchecked and hidden; checked ones are then taken off the
			// hidden list. For profiles A, B, C with checked list C, A, hidden ends as [B], C gets
			// Index 0 and A Index 1. Columns left out of the list box stay hidden with their Index
			// and width unchanged.
			iEnum = htColumnProfile.GetEnumerator();
			while (iEnum.MoveNext())
			{
				((FlexGridColumn)iEnum.Value).Checked = false;
				hiddenColumns.Add(((FlexGridColumn)iEnum.Value).Name);
			}

			if (chkColumns.CheckedItems.Count <= 0)
			{
				_parentControl.SelectedColumnsInfo = null;
				_parentControl.SelectedColumnsInfo = new FlexGridColumn[0];
			}
			else
			{
				selectedColumns = new FlexGridColumn[chkColumns.CheckedItems.Count];
				for (i = 0; i < chkColumns.CheckedItems.Count; i++)
				{
					name = (string)((ColumnItem)chkColumns.CheckedItems[i]).Name;
					col = (FlexGridColumn)htColumnProfile[name];
					hiddenColumns.Remove(col.Name);
					// A column shown again with zero or negative width gets the default width in
					// both profile and grid.
					if (col.Width <= 0)
					{
						col.Width = GridConstants.COLUMN_DEFAULT_WIDTH;
						_parentControl._flex.Cols[col.Name].Width = GridConstants.COLUMN_DEFAULT_WIDTH;
					}
					col.Checked = true;
					col.Index = i;
					// Moves are done in checked order, so each grid column lands at position i
					// without disturbing those already placed.
					_parentControl._flex.Cols.Move(_parentControl._flex.Cols[col.Name].Index, i);
					selectedColumns[i] = col;
				}
				_parentControl.SelectedColumnsInfo = null;
				_parentControl.SelectedColumnsInfo = selectedColumns;
			}
			_parentControl.HiddenColumns = hiddenColumns;

			// Unchecked listed items get positions after the checked ones: with 2 checked, three
			// unchecked items get Index 2, 3 and 4 and zero width.
			position = chkColumns.CheckedItems.Count;
			for (i = 0; i < chkColumns.Items.Count; i++)
			{
				if (!chkColumns.GetItemChecked(i))
				{
					name = (string)((ColumnItem)chkColumns.Items[i]).Name;
					col = (FlexGridColumn)htColumnProfile[name];
					col.Checked = false;
					col.Index = position;
					col.Width = 0;
					_parentControl._flex.Cols[col.Name].Width = 0;
					position++;
				}
			}
		}
		
		private void ColumnProfile_Load(object sender, EventArgs e)
		{
			// Brings Select All in line with the initial check states when the form loads.
			CheckSelectAll();
		}		
		
		/// <summary>
		/// Checks the Select All check box when every column in the list box is checked,
		/// unchecks it otherwise
		/// </summary>
		public void CheckSelectAll()
		{
			// m_flagcheck brackets both assignments so the change does not spread to the items.
			if(chkColumns.CheckedItems.Count !=chkColumns.Items.Count)
			{
				m_flagcheck = true;
				chkSelectAll.Checked = false;
				m_flagcheck = false;
			}
			else
			{
				m_flagcheck = true;
				chkSelectAll.Checked = true;
				m_flagcheck = false;
			}
		}

		private void ColumnProfile_Activated(object sender, System.EventArgs e)
		{
			this.chk = this.chkColumns;
			chkColumns.Select();
		}
		#endregion

		#region Private Tasks
		private void chkColumns_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			string s;
			bool flag;
			if(this.InvokeRequired)
			{
				this.Invoke(new System.Windows.Forms.ItemCheckEventHandler(chkColumns_ItemCheck),new object[]{sender,e});
				return;
			}
			// With the feature off, both the Space-key path and mandatory enforcement are skipped.
			if(!_parentControl.MandatoryColumnsFeatureOn)
			{
				return;
			}
			if(m_keydown)
			{
				// m_keydown is cleared before SetItemCheckState, so the nested ItemCheck that call
				// raises does not re-enter this branch.
				m_keydown = false;
				chkColumns.SetItemCheckState(e.Index,e.NewValue);
				chkColumns_SelectedIndexChanged(sender, e);
			}
			if(_strMandtCols!=null)
			{
				if(_strMandtCols.Length!=0)
				{
					s = ((ColumnItem)chkColumns.Items[e.Index]).Name;
					flag = Array.IndexOf(_strMandtCols,s)>-1 ? true : false;
					if(flag)
					{
						if(e.NewValue==System.Windows.Forms.CheckState.Unchecked)
						{
							// Only unchecking is blocked; changing NewValue inside ItemCheck makes
							// the list keep the item checked.
							e.NewValue = System.Windows.Forms.CheckState.Checked;
						}
					}
				}
			}
		}

		private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(m_flagcheck)
			{
				return;
			}
			// For example, with 5 items and 4 checked this is false and _isQBChanges keeps the
			// value last set by chkColumns_SelectedIndexChanged or chkSelectAll_Enter.
			if(chkColumns.CheckedItems.Count != chkColumns.Items.Count - 1)
			{
				_isQBChanges = true;
			}
			if(_isQBChanges)
			{
				for(int i=0;i<chkColumns.Items.Count;i++)
				{
					chkColumns.SetItemChecked(i, chkSelectAll.Checked);
				}
			}
			// OK is disabled while no column is checked.
			btnOK.Enabled = chkColumns.CheckedItems.Count!=0?true:false;
		}

		private void chkSelectAll_Enter(object sender, System.EventArgs e)
		{
			// Focusing the box by the user marks the next toggle as one that should spread to the
			// items.
			_isQBChanges = true;
		}

		private void chkColumns_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new System.EventHandler(chkColumns_DoubleClick),new object[]{sender,e});
				return;
			}
			CheckSelectAll();
		}

		private void chkColumns_Enter(object sender, System.EventArgs e)
		{
			if(chkColumns.Items.Count <= 0)
			{
				return;
			}
			// Focusing the list selects the first item so the Move and Add/Remove buttons have a
			// target.
			chkColumns.SelectedIndex = 0;
		}

		private void chkColumns_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(this.InvokeRequired)
			{				
				this.Invoke(new System.Windows.Forms.KeyEventHandler(chkColumns_KeyDown),new object[]{sender,e});
				return;
			}
			if(e.KeyCode==Keys.Space)			
				m_keydown=true;
		}

		/// <summary>
		/// Predicts the count after a pending check: Checked adds one, any other state leaves count
		/// at 0. For example, 5 items with 4 checked and Checked gives 5, so Select All is checked.
		/// </summary>
		private void UpDownButtonChecked(CheckState chkstate)
		{
			int count = 0;
			m_keydown = false;
			if(chkstate == CheckState.Checked)
			{
				count = chkColumns.CheckedItems.Count + 1;
			}
			if(count == chkColumns.Items.Count)
			{
				_isQBChanges = true;
				chkSelectAll.CheckState = CheckState.Checked;
			}
			else
			{
				_isQBChanges = false;
				chkSelectAll.CheckState = CheckState.Unchecked;
			}
 		}

		private void chkColumns_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new System.EventHandler(chkColumns_SelectedIndexChanged),new object[]{sender,e});
				return;
			}
			// Select All shows checked only when every item is checked.
			if(chkColumns.CheckedItems.Count == chkColumns.Items.Count)
			{
				_isQBChanges = true;
				chkSelectAll.CheckState = CheckState.Checked;
			}
			else
			{
				_isQBChanges = false;
				chkSelectAll.CheckState = CheckState.Unchecked;
			}
			btnOK.Enabled = chkColumns.CheckedItems.Count!=0?true:false;
		}

		#endregion

	}
}
