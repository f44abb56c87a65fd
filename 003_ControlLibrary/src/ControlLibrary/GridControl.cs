/*
 * Wraps a FlexGrid in a user control and keeps its sort defaults, a stack of filters, page size,
 * value and time formats and a refresh interval. Assigning DataSource wraps a DataView, DataTable
 * or IBindingListView in a CustomDataView paged by GridControlConfiguration.RecordsPerPage. It
 * then applies the grid layout, applies the default sort when that is enabled and resets the
 * refresh interval. Each time the context menu opens, UpdateContextMenu enables or disables the
 * sort and filter items from grid focus, the selection, the filter stack and the view's current
 * sort. The format setters also write shared static settings used beyond this instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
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
      /// Read by the DataSource setter for the default sort, and compared in UpdateContextMenu with
      /// the view's current sort column to decide whether the clear item is offered.
      /// </summary>
      private string defaultSortColumnName;

      private SortFlags defaultSortFlag;

      /// <summary>
      /// Must be true, with a non-empty default column, for the DataSource setter to apply the
      /// default sort.
      /// </summary>
      private Boolean eligibleForDefaultSort;

      private Bitmap gridIcon;

      private EventHandler gridChanged;

      private Int32 numberOfRowsPerPage;

      private DateFormat timeFormat;

      private ValueProfile valueProfile;

      private ValueFormat valueFormat;

      private CustomDataView dataView;

      /// <summary>
      /// A non-empty stack enables the clear item in UpdateContextMenu; ClearRowStack empties it
      /// and RowFilterStackCount exposes its size.
      /// </summary>
      private Stack<FilterByItem> filterStack;

      private Int32 refreshInterval;

      public TextAlignEnum OMSTimeStampTextAlign;

      private string caption;

      private SortFlags currentSortFlag;

      private string filterText;

      private System.ComponentModel.IContainer components;

      private System.Windows.Forms.Panel panelTop;

      public System.Windows.Forms.Panel panelBottom;

      private System.Windows.Forms.ContextMenuStrip gridContextMenu;

      private System.Windows.Forms.ToolStripSeparator firstSeparator;

      private System.Windows.Forms.ToolStripMenuItem sortAscendingMenuItem;

      private System.Windows.Forms.ToolStripMenuItem sortDescendingMenuItem;

      private System.Windows.Forms.ToolStripMenuItem clearSortMenuItem;

      private System.Windows.Forms.ToolStripMenuItem filterMenuItem;

      private System.Windows.Forms.ToolStripMenuItem clearFilterMenuItem;

      private System.Windows.Forms.ToolStripSeparator secondSeparator;

      public ToolStripMenuItem tsmiToggleGrids;

      private Panel gridPanel;

      public RENBEMEX.Controls.FlexGrid flexDataGrid;

      private PageNavigator pageNavigator;

      private ToolStripMenuItem showAllMenuItem;

      [Browsable(true)]
      public RENBEMEX.Controls.FlexGrid FlexDataGrid
      {
         get
         {
            return this.flexDataGrid;
         }
         set
         {
            this.flexDataGrid = value;
         }
      }

      public SortFlags DefaultSortFlag
      {
         get
         {
            return this.defaultSortFlag;
         }
         set
         {
            this.defaultSortFlag = value;
         }
      }

      public Boolean EligibleForDefaultSort
      {
         get
         {
            return this.eligibleForDefaultSort;
         }
         set
         {
            this.eligibleForDefaultSort = value;
         }
      }

      /// <summary>
      /// Subscribers are combined without a lock: each attempt swaps in the new delegate only if
      /// the field still holds the one just read, and retries otherwise, so a handler added by
      /// another thread at the same moment is not overwritten.
      /// </summary>
      public event EventHandler GridChanged
      {
         add
         {
            EventHandler oldHandler;
            EventHandler currentHandler = this.gridChanged;

            do
            {
               oldHandler = currentHandler;
               EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
               currentHandler = Interlocked.CompareExchange(ref this.gridChanged, newHandler, oldHandler);
            } while (currentHandler != oldHandler);
         }
         remove
         {
            EventHandler oldHandler;
            EventHandler currentHandler = this.gridChanged;

            do
            {
               oldHandler = currentHandler;
               // Mirrors the add accessor, retrying until the removal is made against the current
               // delegate.
               EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
               currentHandler = Interlocked.CompareExchange(ref this.gridChanged, newHandler, oldHandler);
            } while (currentHandler != oldHandler);
         }
      }

      public string ColumnNameForDefaultsort
      {
         get
         {
            return this.defaultSortColumnName;
         }
         set
         {
            this.defaultSortColumnName = value;
         }
      }

      public void ClearRowStack()
      {
         this.filterStack.Clear();
      }

      /// <summary>
      /// Row index 0 is rejected, the selected column must be non-negative and the selected row
      /// must be bound to a data item.
      /// </summary>
      private Boolean HasValidCurrentCell()
      {
         Boolean flag = (
            this.flexDataGrid.Grid.Selection.r1 > 0 &&
            this.flexDataGrid.Grid.Selection.c1 >= 0 &&
            this.flexDataGrid.Grid.Rows[this.flexDataGrid.Grid.Selection.r1].DataSource != null
            );
         return flag;
      }

      private void UpdateContextMenu(Object sender, System.ComponentModel.CancelEventArgs e)
      {
         // While the grid's dragger is shown, the menu is not opened at all.
         if (this.flexDataGrid.Dragger.Visible)
         {
            e.Cancel = true;
            return;
         }

         // Descending sort starts disabled and is enabled again only when the grid has focus and
         // holds rows beyond its fixed ones.
         this.sortDescendingMenuItem.Enabled = false;

         if (!((sender as ContextMenuStrip).SourceControl is GridControl))
         {
            this.sortAscendingMenuItem.Enabled = false;
            this.clearSortMenuItem.Enabled = false;
            this.filterMenuItem.Enabled = false;
            this.clearFilterMenuItem.Enabled = false;
         }
         else if (!this.flexDataGrid.Grid.Focused)
         {
            this.sortAscendingMenuItem.Enabled = false;
            this.clearSortMenuItem.Enabled = false;
            this.filterMenuItem.Enabled = false;
            this.clearFilterMenuItem.Enabled = false;
            this.sortDescendingMenuItem.Enabled = false;
         }
         else
         {
            // Rows beyond the fixed count are data rows; for example, with one fixed row and a
            // count of 1, the grid is empty, so toggling and descending sort are turned off.
            if (this.flexDataGrid.Grid.Rows.Count > this.flexDataGrid.Grid.Rows.Fixed)
            {
               this.tsmiToggleGrids.Enabled = true;
               this.sortDescendingMenuItem.Enabled = true;
            }
            else
            {
               this.tsmiToggleGrids.Enabled = false;
               this.sortDescendingMenuItem.Enabled = false;
            }

            Boolean validCell = this.HasValidCurrentCell();

            this.sortAscendingMenuItem.Enabled = validCell;
            this.clearSortMenuItem.Enabled = validCell;
            this.filterMenuItem.Enabled = validCell;
         }

         // Starts from the default column and Descending, and replaces both with the bound view's
         // sort property and direction when one is set; any direction other than Ascending counts
         // as Descending.
         String sortColumn = this.defaultSortColumnName;

         SortFlags sortFlags = SortFlags.Descending;

         CustomDataView customDataView = this.flexDataGrid.Grid.DataSource as CustomDataView;

         if (customDataView != null &&
            customDataView.DataView != null &&
            customDataView.DataView.SortProperty != null)
         {
            sortColumn = customDataView.DataView.SortProperty.DisplayName;

            if (customDataView.DataView.SortDirection == ListSortDirection.Ascending)
            {
               sortFlags = SortFlags.Ascending;
            }
         }

         // Evaluated whatever branch ran above. For example, with default "Time" Descending and
         // the view sorted by "Time" Ascending, the flags differ and the item is enabled. With no
         // sort on the view, the result is Descending, so a default flag other than Descending
         // also enables it.
         if (this.filterStack.Count > 0 ||
            sortColumn != this.defaultSortColumnName ||
            sortFlags != this.defaultSortFlag)
         {
            this.clearFilterMenuItem.Enabled = true;
         }
         else
         {
            this.clearFilterMenuItem.Enabled = false;
         }

         // Filtering is blocked while groups exist, and stays blocked where the checks above
         // disabled it (an unfocused grid, a menu opened from another control, no valid cell).
         if ((this.flexDataGrid.Groups != null && this.flexDataGrid.Groups.Count > 0) || !this.filterMenuItem.Enabled)
         {
            this.filterMenuItem.Enabled = false;
         }
         else
         {
            this.filterMenuItem.Enabled = true;
         }
      }

      public int RowFilterStackCount
      {
         get
         {
            return this.filterStack.Count;
         }
      }

      [Browsable(true)]
      public ValueFormat ValueFormat
      {
         get
         {
            return this.valueFormat;
         }
         set
         {
            this.valueFormat = value;
            // The instance's format is applied from its own profile and format, but
            // OMSValue.Format is built from the GridControlConfiguration values.
            ApplyFormatSetting(typeof(ValueFormat), (this.ValueProfile.ToString() + this.ValueFormat.ToString()));
            OMSValue.Format = (GridControlConfiguration.ValueProfile.ToString() + GridControlConfiguration.ValueFormat.ToString());
         }
      }

      [Browsable(true)]
      public ValueProfile ValueProfile
      {
         get
         {
            return this.valueProfile;
         }
         set
         {
            this.valueProfile = value;
            ApplyFormatSetting(typeof(ValueFormat), (this.ValueProfile.ToString() + this.ValueFormat.ToString()));
            OMSValue.Format = (GridControlConfiguration.ValueProfile.ToString() + GridControlConfiguration.ValueFormat.ToString());
         }
      }

      [Browsable(true)]
      public Int32 NumberOfRowsPerPage
      {
         get
         {
            return this.numberOfRowsPerPage;
         }
         set
         {
            this.numberOfRowsPerPage = value;
         }
      }

      [Browsable(true)]
      public DateFormat TimeFormat
      {
         get
         {
            return this.timeFormat;
         }
         set
         {
            this.timeFormat = value;

            // Stored in a static member, so every control reading UserControlBase.TimeFormat sees
            // this value.
            UserControlBase.TimeFormat = TimeFormat.ToString();

            ApplyFormatSetting(typeof(DateFormat), TimeFormat.ToString());
         }
      }

      public Int32 RefreshInterval
      {
         get
         {
            return this.refreshInterval;
         }
         set
         {
            this.refreshInterval = value;
            // The new interval takes effect at once through SetRefreshInterval.
            this.SetRefreshInterval();
         }
      }

      public Object DataSource
      {
         get
         {
            // Returns the grid's own data source, not the CustomDataView kept in dataView.
            return this.flexDataGrid.DataSource;
         }
         set
         {
            // DataView is tested before IBindingListView because a DataView also implements that
            // interface. Only the IBindingListView branch unhooks OnDataListChanged from the
            // previous view. A value of any other type leaves dataView unchanged.
            if (value is DataView)
            {
               this.dataView = new CustomDataView((DataView)value, GridControlConfiguration.RecordsPerPage);
            }
            else if (value is DataTable)
            {
               this.dataView = new CustomDataView((DataTable)value, GridControlConfiguration.RecordsPerPage);
            }
            else if (value is IBindingListView)
            {
               if (this.dataView != null)
               {
                  this.dataView.ListChanged -= new ListChangedEventHandler(OnDataListChanged);
               }

               this.dataView = new CustomDataView(value as IBindingListView, GridControlConfiguration.RecordsPerPage);
            }

            // A null value matches no branch above and returns here, so the previous view and
            // layout stay in place.
            if (value == null)
            {
               return;
            }

            ApplyGridLayout(this.dataView, null);

            // The wrapping view is created here if it has not been created yet, before any sort is
            // applied.
            if (!this.dataView.Created)
            {
               this.dataView.CreateControl();
            }

            // Sorting runs only after the layout is applied to the new view, using the stored
            // default flag.
            if (this.eligibleForDefaultSort && this.defaultSortColumnName != string.Empty)
            {
               this.Sort(this.defaultSortColumnName, this.defaultSortFlag);
            }

            SetRefreshInterval();
         }
      }
   }
}
