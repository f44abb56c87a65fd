namespace RENBEMEX.Controls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.IO;

	public partial class FlexGrid : System.Windows.Forms.PictureBox, ISupportInitialize
	{
		#region Services
		
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public Image Image 
		{ 
			get 
			{
				return base.Image; 
			} 
			set 
			{ 
				base.Image = value; 
			} 
		}

		//Exports the contents of the FlexGrid to a file chosen by the user.
		[STAThread]
		private void Export()
		{
		
			SaveFileDialog sfd=new SaveFileDialog();	
			sfd.Filter="Excel Files(*.xls)|*.xls";
			sfd.FilterIndex=2;
			sfd.RestoreDirectory=true;
			sfd.InitialDirectory=Application.ExecutablePath;
			
			if(sfd.ShowDialog()==DialogResult.OK)
			{
				Save(sfd.FileName,this);
			}
			
			sfd=null; 
			WaitForThreadExit(GetCurrentThread());
			return;
		}

		public void Save(string fileName, FlexGrid flexgrid)
		{
			TextWriter	writer;
			string		strItems, strSeparator, strCell;
			object		content;
			
			int			colIndex,rowIndex;

			C1.Win.C1FlexGrid.Column column;

			writer	= new StreamWriter(fileName);
	
			strItems	= string.Empty;

			strSeparator	= "\t";

			for (rowIndex=0; rowIndex<=flexgrid.Grid.Rows.Count - 1; rowIndex++)
			{

				#region Loop for Column

				for (colIndex=0; colIndex<=flexgrid.Grid.Cols.Count - 1; colIndex++)
				{	
					column		= flexgrid.Grid.Cols[colIndex];

					// Hidden columns (the hidden-column list, or without one the hidden-name prefix)
					// are left out of every row, so all rows keep the same set of columns.
					if(GetHiddenColumns(flexgrid)==null)
					{
						if(flexgrid.IsHiddenColumn(column.Name))
						{
							continue;
						}
					}
					else if(ListContainsItem(GetHiddenColumns(flexgrid), column.Name))
					{
						continue;
					}

					// Row 0 is always written as stored text, so only later rows of an enum-typed
					// column are mapped: the cell is read as Int16 and replaced by its member
					// name. A value matching no member adds nothing for that cell.
					if(rowIndex!=0 && column.DataType!=null && column.DataType.BaseType==typeof(Enum))
					{
						strItems	+= Enum.GetName(column.DataType, Convert.ToInt16(flexgrid.Grid[rowIndex,colIndex])) + strSeparator;
					}
					else
					{
						strCell		= string.Empty;

						content		= flexgrid.Grid[rowIndex,colIndex];

						if (content!=null)
						{
							strCell		= content.ToString();
						}

						strItems	+= strCell + strSeparator;
					}
				}
				#endregion

				// Each grid row, header row included, ends with one line break.
				strItems	+= Environment.NewLine;
			}	
				
			// The whole text is built in memory and written at once. Close sits in finally so the
			// file is released even when Write fails.
			try
			{
				writer.Write(strItems);
				writer.Flush();
			}

			finally
			{
				writer.Close();
			}

		}
		public void DoPrint(bool flagHorzLines, bool flagVertLines, 
			string m_Title, string m_Heading, string m_FontAction)
		{
			C1printing PR;
			PR					= new C1printing(Grid, flagHorzLines, flagVertLines,
				m_Title, m_Heading, m_FontAction);
			PR.Print();
			PR					= null;
		}
		public void DoPreview(bool flagHorzLines, bool flagVertLines, 
			string m_Title, string m_Heading, string m_FontAction)
		{
			C1printing PR;
			PR						= new C1printing(Grid, flagHorzLines, flagVertLines, 
					m_Title, m_Heading, m_FontAction);
			PR.Preview();
			PR						= null;
		}
		public bool _Redraw
		{
			get
			{
				return _flex.Redraw;
			}
			set
			{
				_flex.Redraw = value;
			}
		}

		#endregion

		#region Friend members

		private void OnBeforeSortColumn(object e,C1.Win.C1FlexGrid.SortColEventArgs o)
        {
            // While this flag is off, header clicks do not sort. Otherwise the column's own sort
            // setting applies.
            if(!autoSortAllowed)
            {
                o.Order=C1.Win.C1FlexGrid.SortFlags.None;
            }
            else
            {
                o.Order=C1.Win.C1FlexGrid.SortFlags.UseColSort;
            }
        }

		void ISupportInitialize.BeginInit()
		{
			_flex.BeginInit();
		}

		void ISupportInitialize.EndInit()
		{
			_flex.EndInit();

			// Grid.Styles  
			i78Dbc3Bt = _flex.Styles["mikeGroup"];

			// Grid.Styles  
			Usxsb9sQP = _flex.Styles["mikehead"];
		}

		#endregion

		#region Public Interface

		#region Friend members

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		public C1.Win.C1FlexGrid.C1FlexGrid Grid
		{
			get
			{
				return _flex;
			}
		}

		public bool ShowGroups
		{
			get {return this.fja5rYiHX;}
			set 
			{
				fja5rYiHX = value;
				UpdateLayout();
			}
		}

		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public C1.Win.C1FlexGrid.CellStyle StyleGroupRows
		{
			get
			{ 
				return i78Dbc3Bt;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public C1.Win.C1FlexGrid.CellStyle StyleGroupArea
		{
			get
			{ 
				return Usxsb9sQP;
			}
		}

		#endregion

		#endregion

		#region Protected Members
		protected override void OnSizeChanged(EventArgs e)
		{
			// The layout is recomputed before the base class raises SizeChanged, so handlers see
			// the new layout.
			UpdateLayout();
			base.OnSizeChanged (e);
		}
		#endregion

		#region Friend Members

		public void ShowGrouping(params string[] fields)
		{
			
			System.Collections.ArrayList aryIndexes = new System.Collections.ArrayList();

			foreach (string strHeader in fields) 
			{
				// A name with no matching column adds -1.
				int intIndex	= GetColumnIndex(strHeader); 

				aryIndexes.Add(intIndex);
			}

			this.AddToGroup(aryIndexes);
			
			UpdateLayout();

			for (int i =0; i <= this.groupList.Count - 1; i++ )
			{
				_flex.Cols[i].Visible = false;
			}
		}

		public int GetColumnIndex(string m_string)
		{
			if (_flex.Cols.Contains(m_string))
				return _flex.Cols[m_string].Index; 
			else
				return -1;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			
			int intIndex					= 0;
			
			Rectangle rBox;
			bool bMousePointer;

			// Any mouse press hides this element first.
			if(this.fieldDragger.Visible)
			{
				this.fieldDragger.Visible		= false;
			}

			// True when the left button is not pressed. Only a left click on a group box is
			// handled here and does not reach the base class.
			bMousePointer					= (e.Button & MouseButtons.Left) == 0;

			if(!bMousePointer)
			{
				while(intIndex < this.groupList.Count)
				{
					rBox					= this.GetColumnRect(intIndex);

					bMousePointer			= rBox.Contains(e.X, e.Y);
				
					if(bMousePointer)
					{
						if(this.allowDragDrop)
						{
							this._flex.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending,((C1.Win.C1FlexGrid.Column)this.groupList[intIndex]).Index);
							this.fieldDragger.ApplyColumnBounds((C1.Win.C1FlexGrid.Column)this.groupList[intIndex],rBox);
						}

						return;
					}

					intIndex++;
				}
			}

			base.OnMouseDown (e);
		}

		#endregion

		public void Fit(object sender, EventArgs e)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new EventHandler(Fit), new object[2]);
				return;
			}

			_flex.Redraw=true;
		}

	}
}
