namespace RENBEMEX.Controls
{
	using System;
	using System.Windows.Forms;
	using System.Data;
	using System.ComponentModel;
	using C1.Win.C1FlexGrid;
	using System.Collections;

	/// <summary>
	/// Summary description for FlexGrid.
	/// </summary>
	public partial class FlexGrid : PictureBox , ISupportInitialize 
	{
		/// <summary>
		/// Shows the column profile.
		/// </summary>
		public void ShowColumnProfile()
		{
			// Current widths are captured before the styles and the dialog list are refreshed, so
			// the dialog shows the widths now on screen.
			columns = SaveColumnInfo();
			UpdateGridView();
			PopulateColumnProfile();
            
			// The dialog is modal and blocks until the user closes it.
			_comProfile.ShowDialog();
		}

		/// <summary>
		/// Determines whether [is hidden column] [the specified column name].
		/// </summary>
		/// <param name="ColumnName">Name of the column.</param>
		/// <returns>
		/// 	<c>true</c> if [is hidden column] [the specified column name]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsHiddenColumn(string ColumnName)
		{
			bool HiddenColumn;
                		
			// A name that starts with a non-empty columnNameFilter is always hidden. Other names
			// are hidden only if they are in hiddenColumns.
			if(columnNameFilter.Length <= 0 || ColumnName.Length < columnNameFilter.Length || !ColumnName.StartsWith(columnNameFilter))
			{
				HiddenColumn = IsInHiddenColumns(ColumnName);
			}
			else
			{
				HiddenColumn = true;
			}

			return HiddenColumn;
		}

		/// <summary>
		/// Determines whether [is in hidden columns] [the specified colname].
		/// </summary>
		/// <param name="colname">The colname.</param>
		/// <returns>
		/// 	<c>true</c> if [is in hidden columns] [the specified colname]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsInHiddenColumns(string colname)
		{
			bool IsInHiddenColumns;

			if(hiddenColumns == null)
			{
				IsInHiddenColumns = false;
			}
			else
			{
				IsInHiddenColumns = hiddenColumns.Contains(colname);
			}

			return IsInHiddenColumns;
		}	
		
		/// <summary>
		/// Gets the expression result.
		/// </summary>
		/// <param name="exprResults">The expr results.</param>
		/// <param name="operators">The operators.</param>
		/// <returns></returns>
		public static bool GetExpressionResult(bool[] exprResults, Condition[] operators)
		{
			// The grid combines its conditions the same way the expression manager does.
			return ExpressionManager.GetExpressionResult(exprResults, operators);
		}

		/// <summary>
		/// Gets <see cref="FlexGridColumn"/> info.
		/// </summary>
		/// <value>Returns type <see cref="FlexGridColumn"/> array</value>
		[Browsable(false)]
		public FlexGridColumn[] SelectedColumnsInfo
		{
			get
			{
				// With nothing selected in the profile, the columns are built only once and
				// cached.
				if (_comProfile.NoOfColumnsSelected <= 0)
				{
					if(columns == null)
					{
						columnStyles.InitStyles(_flex.Cols);
						columns = SaveColumnInfo();
					}
				}
				else
				{
					columns = SaveColumnInfo();
				}

				return columns;			
			}
			set
			{
				columns = value;
				// Assigning null clears the columns but leaves the profile's selected count
				// unchanged.
				if(value != null)
				{
					_comProfile.NoOfColumnsSelected = columns.Length;
				}
				else
				{
					return;
				}
			}
		}
		/// <summary>
		/// Saves the column info.
		/// </summary>
		/// <returns></returns>
		public FlexGridColumn[] SaveColumnInfo()
		{
			ArrayList colInfo;
			FlexGridColumn info;
			int i;
			FlexGridColumn[] tempInfo;

			if(_flex.DataSource != null)
			{
				colInfo = new ArrayList();
				i = 0;
				while(i < _flex.Cols.Count)
				{
					// Zero-width columns count as not shown and are left out, as are columns the
					// profile has no info for.
					if(_flex.Cols[i].Width > 0)
					{
						info = _comProfile.GetColumn(_flex.Cols[i].Name);
						
						if(info != null)
						{
							info.Width = _flex.Cols[i].Width;
							colInfo.Add(info);
						}
					}
					
					i ++;
				}
			
				tempInfo = (FlexGridColumn[])colInfo.ToArray(typeof(FlexGridColumn));
			}
			else
			{
				// With no data source there is nothing to save, so callers must handle null.
				tempInfo = null;
			}

			return tempInfo;
		}

		/// <summary>
		/// Binds the grid to the data source carried by the event arguments.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnSourceChanged(object sender, System.EventArgs e)
		{
			if (InvokeRequired)
			{
				// Rebinding touches the grid, so calls from other threads are marshalled to the UI
				// thread, and this call stops once the UI-thread call has run.
				Invoke(new System.EventHandler(OnSourceChanged), new object[] { sender, e });
				return;
			}

			// Only ObjectEventArgs carry a source, so any other arguments leave the binding as it
			// is.
			if (!(e is ObjectEventArgs)) return;

			_flex.Cursor = Cursors.WaitCursor;
			// Drawing is suspended while the grid rebinds and is turned back on after columnLocked
			// is restored.
			_flex.Redraw = false;
			bool locked = columnLocked;
			// The column lock is lifted for the rebind and then set back to its earlier value.
			columnLocked = false;

			// The snapshot is replaced only when groups exist, so binding with no groups keeps the
			// previous snapshot.
			if (groupList.Count > 0)
			{
				changeSnapshot = (ArrayList)groupList.Clone();
			}
			groupList.Clear();

			_flex.DataSource = ((ObjectEventArgs)e).Args;
			if( _flex.DataSource!= null)
			{
				// With no fixed columns, the bound data columns start at index 0.
				_flex.Cols.Fixed = 0;
				// A layout saved for other columns is dropped, so the new columns start shown.
				foreach (Column c in _flex.Cols) if (c.Name != string.Empty && _comProfile.GetColumn(c.Name) == null) { columns = null; _comProfile.NoOfColumnsSelected = -1; _comProfile.ClearColumns(); break; }
				UpdateGridView();
				DefaultTableStyle.Initialize();
			}

			columnLocked = locked;
			_flex.Redraw = true;

			// Listeners are notified even when the new source is null.
			if(dataChangedHandler != null)
			{
				dataChangedHandler(this, new System.EventArgs());
			}

			_flex.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Gets or sets the data source.
		/// </summary>
		/// <value>The data source.</value>
		/// Summary :
		/// Property to set and get datasource
		public object DataSource
		{
			get
			{						
				return _flex.DataSource;
			}
			set
			{				
				OnSourceChanged(null, new ObjectEventArgs(value));

			}
		}

		/// <summary>
		/// Updates the grid view.
		/// </summary>
		public void UpdateGridView()
		{
			
			if(columns != null)
				columnStyles.Columns = columns;
			else
				columnStyles.Columns = SelectedColumnsInfo;

		}

		/// <summary>
		/// Gets the prop collection.
		/// </summary>
		/// <returns></returns>
		public PropertyDescriptorCollection GetPropCollection()
		{
			return _flex.BindingContext[_flex.DataSource].GetItemProperties();
		}

		/// <summary>
		/// Gets the column count.
		/// </summary>
		/// <returns></returns>
		public int GetColumnCount()
		{
			int columnCount, sortCount;

			if(_flex.DataSource is DataTable)
			{
				columnCount = ((DataTable)_flex.DataSource).Columns.Count;
			}
			else
			{
				if((_flex.DataSource is DataView))
				{
					// For a DataView this is the column count of the underlying table. Any other
					// source type gives -1.
					columnCount = ((DataView)_flex.DataSource).Table.Columns.Count;
				}
				else
				{
					columnCount = -1;
				}
			}

			sortCount = columnCount;

			return sortCount;
		}
	
		/// <summary>
		/// Sets the last row.
		/// </summary>
		/// <value><c>true</c> if [set last row]; otherwise, <c>false</c>.</value>
		public bool SetLastRow
		{
			set
			{
				if(value == true) 
				{
					// Row 0 is left out, so a selection needs at least one row after it. Assigning
					// false does nothing.
					if(_flex.Rows.Count > 1) 
					{
						_flex.Select(_flex.Rows.Count - 1, 0);
						_flex.ShowCell(_flex.Rows.Count - 1, 0);
					}
				}
			} 
		}

		/// <summary>
		/// Sets the first row.
		/// </summary>
		/// <value><c>true</c> if [set first row]; otherwise, <c>false</c>.</value>
		public bool SetFirstRow
		{
      
			set
			{
				if(value == true) 
				{
					if(_flex.Rows.Count > 1)
					{
						_flex.Select(1, 0);
						_flex.ShowCell(1, 0);
					}
				}
			} 
		}

		/// <summary>
		/// Ignores the row.
		/// </summary>
		/// <param name="row">The row.</param>
		public void IgnoreRow (int row)
		{
			ignoredRows .Add (row);
		}

		/// <summary>
		/// Ignores the row clear.
		/// </summary>
		public void IgnoreRowClear ()
		{
			ignoredRows .Clear ();
		}
        
		/// <summary>
		/// Sets the current cell.
		/// </summary>
		/// <param name="gridCell">The grid cell.</param>
		public void SetCurrentCell (DataGridCell gridCell)
		{
			_flex.Select(gridCell.RowNumber, gridCell.ColumnNumber);
		}

		/// <summary>
		/// Sets the curr cell.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="col">The col.</param>
		public void SetCurrCell(int row, int col)
		{
			_flex.Select(row, col);
		}
        
		/// <summary>
		/// Gets the selected rows column info.
		/// </summary>
		/// <param name="colName">Name of the col.</param>
		/// <returns></returns>
		public object GetSelectedRowsColumnInfo (string colName)
		{
			object info;

            // When no row is selected, RowSel is below 0 and null is returned.
            if (_flex.RowSel >= 0)
            {
                info = _flex[_flex.RowSel,colName];
            }
            else
            {
                info = null;
            }

			return info;
		}
	}
}
