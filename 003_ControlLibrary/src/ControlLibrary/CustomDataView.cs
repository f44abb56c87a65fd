/*
 * Shows one page of rows from a wrapped binding list view to data-bound consumers, presenting it
 * as its own list while paging controls move a window over it. The start index and the page size
 * together choose the window. Count and the indexer work relative to that window, while search,
 * sort, filter, enumeration and column metadata pass straight to the whole wrapped view. Change
 * events from the view go to m_DataView_ListChanged, which may clamp the page before OnListChanged
 * moves the event to the UI thread. OnListChanged then raises ListChanged only for changes that
 * touch the visible page, and ListChangedActual for every change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using RENBEMEX.Controls;

namespace ControlLibrary
{
    /// <summary>
    /// A user control that also acts as a bindable list, so a grid can bind to it and see only the
    /// current page. A page size of -1 makes Count and event routing treat the whole view as one
    /// page. Any other page size must be nonzero, because TotalPages and CurrentPage divide by it.
    /// </summary>
    public class CustomDataView : System.Windows.Forms.UserControl, System.Collections.IList, System.ComponentModel.IBindingList, System.ComponentModel.IBindingListView, System.ComponentModel.ITypedList
    {
        #region Private Variables
        /// <summary>
        /// The wrapped view that holds every row. Every member here reads it, so each constructor
        /// sets it before anything else.
        /// </summary>
        private System.ComponentModel.IBindingListView m_DataView;
        /// <summary>
        /// Zero-based row in the wrapped view where the current page begins. While the page size
        /// stays the same, the paging methods keep it at a multiple of that size.
        /// </summary>
        private int m_StartIndex = 0;
        private int m_RecordsPerPage = 10;
        /// <summary>
        /// OnListChanged raises no events until this grid is assigned and both it and this control
        /// have window handles.
        /// </summary>
        public RENBEMEX.Controls.FlexGrid Grid = null;
        #endregion

        #region Properties

        /// <summary>
        /// Rounds up so a partial last page counts: 25 rows at 10 per page gives 2.5, which becomes
        /// 3. No rows gives 0.
        /// </summary>
        public int TotalPages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double val = (double)this.ActualCount / (double)m_RecordsPerPage;
                val = Math.Ceiling(val);
                return Convert.ToInt32(val);
            }
        }
        public int CurrentPage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.TotalPages == 0)
                    return 0;
                // Pages are numbered from 1 using integer division: start 20 with 10 per page
                // gives 30 / 10 = 3.
                return (Convert.ToInt32((this.m_StartIndex + this.m_RecordsPerPage) / this.m_RecordsPerPage));
            }
        }
        public IBindingListView DataView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_DataView;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_DataView = value;
            }
        }
        /// <summary>
        /// Sets the filter on the wrapped view. A DataView takes its RowFilter and any other view
        /// takes its Filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RowFilter(string rowFilter)
        {
            if (!(this.m_DataView is DataView))
            {
                ((IBindingListView)m_DataView).Filter = (string)rowFilter;
                return;
            }
            ((DataView)m_DataView).RowFilter = (string)rowFilter;
        }
        /// <summary>
        /// Joins the new text onto the existing filter with nothing between them. The appended text
        /// must therefore carry its own connecting operator, such as a leading AND.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AppendRowFilter(string rowFilter)
        {
            if (!(this.m_DataView is DataView))
            {
                IBindingListView tempView = m_DataView;
                ((IBindingListView)m_DataView).Filter = ((string)((IBindingListView)tempView).Filter + (string)rowFilter);
                return;
            }
            DataView tempView1 = (DataView)m_DataView;
            ((DataView)this.m_DataView).RowFilter = ((string)((DataView)tempView1).RowFilter + (string)rowFilter);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Wraps a new DataView over the table and enables adding and deleting rows on it. The page
        /// size is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomDataView(System.Data.DataTable table, int RecordsPerPage)
        {
            m_DataView = new DataView(table);
            this.m_RecordsPerPage = RecordsPerPage;
            ((DataView)m_DataView).ListChanged += new ListChangedEventHandler(m_DataView_ListChanged);

            ((DataView)m_DataView).AllowNew = true;
            ((DataView)m_DataView).AllowDelete = true;
        }

        /// <summary>
        /// Subscribes to the caller's view and sets AllowNew and AllowDelete on it directly. Any
        /// other binding to that same view sees those flags change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomDataView(System.Data.DataView view, int RecordsPerPage)
        {
            m_DataView = view;
            this.m_RecordsPerPage = RecordsPerPage;
            ((DataView)m_DataView).ListChanged += new ListChangedEventHandler(m_DataView_ListChanged);

            ((DataView)m_DataView).AllowNew = true;
            ((DataView)m_DataView).AllowDelete = true;
        }

        /// <summary>
        /// Works with any binding list view. The allow flags are left as the view reports them, and
        /// no DataView cast is made here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomDataView(System.ComponentModel.IBindingListView view, int RecordsPerPage)
        {
            m_DataView = view;
            this.m_RecordsPerPage = RecordsPerPage;
            m_DataView.ListChanged += new ListChangedEventHandler(m_DataView_ListChanged);
        }
        #endregion

        #region Methods Used For Custom Events
        /// <summary>
        /// Subscribed to the wrapped view in every constructor. The page is adjusted first, so
        /// handlers reached through OnListChanged already see the corrected start index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void m_DataView_ListChanged(Object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // A filter or removal that leaves the page start past the last row moves to the last page.
            if (this.m_StartIndex > 0 && this.m_StartIndex >= this.ActualCount)
                this.LastPage();
            // The original sender is passed on, but OnListChanged raises both events with this
            // control as their sender.
            this.OnListChanged(sender, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnListChanged(Object sender, ListChangedEventArgs e)
        {
            if (null == Grid)
            {
                // Without a grid, the event is dropped and neither event is raised.
                return;
            }

            // Invoke needs a window handle, so changes that arrive before either control is shown
            // are dropped rather than marshalled.
            if (!this.Grid.IsHandleCreated || !this.IsHandleCreated)
            {
                return;
            }

            // The check uses the grid's thread. The call is then marshalled through this control,
            // which re-enters this method on the UI thread with the same arguments.
            if (this.Grid.InvokeRequired == true)
            {
                this.Invoke(new System.ComponentModel.ListChangedEventHandler(this.OnListChanged), new Object[] { sender, e });
                return;
            }

            if (null != this.m_BindingListListChanged)
            {
                // Forwards the change when paging is off, when the old or new row position lies in
                // or at the edges of the current window, or when NewIndex is -1. With start 10 and
                // 10 per page, a NewIndex from 10 to 20 passes.
                if (this.m_RecordsPerPage == -1
                    || (e.OldIndex > this.m_StartIndex && e.OldIndex < this.m_StartIndex + this.m_RecordsPerPage)
                    || (e.NewIndex >= this.m_StartIndex && e.NewIndex <= this.m_StartIndex + this.m_RecordsPerPage)
                    || e.NewIndex == -1)
                {
                    this.m_BindingListListChanged(this, e);
                }
            }

            // Raised for every change, whatever page it falls on, for listeners that track the
            // whole view.
            if (null != this.m_ListChangedActual)
            {
                this.m_ListChangedActual(this, e);
            }
        }
        #endregion

        #region IBindingList Members

        /// <summary>
        /// Every member in this region acts on the whole wrapped view, not on the current page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddIndex(System.ComponentModel.PropertyDescriptor property)
        {
            this.m_DataView.AddIndex(property);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object AddNew()
        {
            return this.m_DataView.AddNew();
        }
        public bool AllowEdit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataView.AllowEdit;
            }
        }
        public bool AllowNew
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataView.AllowNew;
            }
        }
        public bool AllowRemove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataView.AllowRemove;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplySort(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction)
        {
            this.m_DataView.ApplySort(property, direction);
        }
        /// <summary>
        /// The returned index is a position in the whole view, not on the page. With start 20, a
        /// match at 23 is item 3 of the indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Find(System.ComponentModel.PropertyDescriptor property, object key)
        {
            return this.m_DataView.Find(property, key);
        }
        public bool IsSorted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataView.IsSorted;
            }
        }
        private ListChangedEventHandler m_BindingListListChanged;
        /// <summary>
        /// The event that bound consumers such as the grid attach to. It carries only the changes
        /// that OnListChanged judges visible on the current page.
        /// </summary>
        public event ListChangedEventHandler ListChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Combines the handler lock-free. If another thread replaced the delegate between
                // the read and the compare-exchange, the returned value differs and the loop
                // retries with the fresh delegate.
                ListChangedEventHandler handler, newHandler, oldHandler;
                do
                {
                    handler = this.m_BindingListListChanged;
                    newHandler = (ListChangedEventHandler)Delegate.Combine(handler, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(
                        ref this.m_BindingListListChanged, newHandler, handler );
                }
                while ( handler != oldHandler );

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Removes the handler with the same retry loop, so concurrent add and remove calls
                // do not lose each other's changes.
                ListChangedEventHandler handler, newHandler, oldHandler;
                do
                {
                    handler = this.m_BindingListListChanged;
                    newHandler = (ListChangedEventHandler)Delegate.Remove(handler, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(
                        ref this.m_BindingListListChanged, newHandler, handler );
                }
                while ( handler != oldHandler );

            }
        }
        private ListChangedEventHandler m_ListChangedActual;
        /// <summary>
        /// An unfiltered twin of ListChanged, raised for every change after the page filter step.
        /// </summary>
        public event ListChangedEventHandler ListChangedActual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                ListChangedEventHandler handler, newHandler, oldHandler;
                do
                {
                    handler = this.m_ListChangedActual;
                    newHandler = (ListChangedEventHandler)Delegate.Combine(handler, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(
                        ref this.m_ListChangedActual, newHandler, handler );
                }
                while ( handler != oldHandler );

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                ListChangedEventHandler handler, newHandler, oldHandler;

                do
                {
                    handler = this.m_ListChangedActual;
                    newHandler = (ListChangedEventHandler)Delegate.Remove(handler, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(
                        ref this.m_ListChangedActual, newHandler, handler );
                }
                while ( handler != oldHandler );

            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveIndex(System.ComponentModel.PropertyDescriptor property)
        {
            this.m_DataView.RemoveIndex(property);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveSort()
        {
            this.m_DataView.RemoveSort();
        }
        public System.ComponentModel.ListSortDirection SortDirection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataView.SortDirection;
            }
        }
        public System.ComponentModel.PropertyDescriptor SortProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (System.ComponentModel.PropertyDescriptor)this.m_DataView.SortProperty;
            }
        }
        public bool SupportsChangeNotification
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataView.SupportsChangeNotification;
            }
        }
        public bool SupportsSearching
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataView.SupportsSearching;
            }
        }
        public bool SupportsSorting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataView.SupportsSorting;
            }
        }
        #endregion

        #region IList Members

        /// <summary>
        /// Adds to the wrapped view and returns its index in the whole view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Add(object value)
        {
            return this.m_DataView.Add(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            this.m_DataView.Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(object value)
        {
            return this.m_DataView.Contains(value);
        }
        /// <summary>
        /// Like Find, this returns a whole-view position, not one relative to the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(object value)
        {
            return this.m_DataView.IndexOf(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, object value)
        {
            this.m_DataView.Insert(index, value);
        }
        public bool IsFixedSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataView.IsFixedSize;
            }
        }
        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_DataView.IsReadOnly;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(object value)
        {
            this.m_DataView.Remove(value);
        }
        /// <summary>
        /// The index is a whole-view position, unlike the indexer, which adds the page start first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            this.m_DataView.RemoveAt(index);
        }
        /// <summary>
        /// Rows left from the start to the end, capped at the page size. For example, 25 rows with
        /// start 20 and 10 per page gives 5.
        /// </summary>
        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int count = this.ActualCount - this.m_StartIndex;
                if (count >= this.m_RecordsPerPage)
                {
                    // A page size of -1 means no paging. Every nonnegative remainder passes the
                    // check above, so the full count is returned.
                    if (this.m_RecordsPerPage == -1)
                    {
                        return ActualCount;
                    }
                    count = this.m_RecordsPerPage;
                }
                else if (count < 0)
                {
                    // When the start lies past the end of the view, the full row count is reported
                    // instead of a negative number.
                    count = ActualCount;
                }
                return count;
            }
        }
        public object this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Converts a page-relative index to a view index: start 20 and index 3 read row
                // 23.
                index = this.m_StartIndex + index;
                if (index >= 0 && index <= this.ActualCount - 1)
                {
                    return this.m_DataView[index];
                }
                // When the shifted position falls outside the view, this reads the view at the
                // index as passed, without the page start.
                return this.m_DataView[index - this.m_StartIndex];                
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writes at the page start plus the index, with no range check here.
                this.m_DataView[m_StartIndex + index] = value;
            }
        }

        #endregion

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GoToPage(int pageNumber)
        {
            // Pages count from 1, and the number is not checked against TotalPages: page 3 at 10
            // per page sets start 20.
            this.m_StartIndex = this.m_RecordsPerPage * (pageNumber - 1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NextPage()
        {
            // Moves forward only while the next page's start is a row; with exactly 20 rows and
            // start 10 it stays on the last page.
            if ((this.m_StartIndex + this.m_RecordsPerPage) < this.ActualCount)
                this.m_StartIndex += this.m_RecordsPerPage;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PreviousPage()
        {
            // From start 0 the first page stays current. From start 10 with 10 per page, it moves
            // back to 0.
            if ((this.m_StartIndex - this.m_RecordsPerPage) >= 0)
                this.m_StartIndex -= this.m_RecordsPerPage;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FirstPage()
        {
            this.m_StartIndex = 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LastPage()
        {
            // With 25 rows at 10 per page this sets start 20; with no rows it stays at start 0.
            this.m_StartIndex = Math.Max(0, this.m_RecordsPerPage * (this.TotalPages - 1)); 
        }
        /// <summary>
        /// Changing the size leaves the start index as it is, so the start may no longer fall on a
        /// page boundary of the new size.
        /// </summary>
        public int RowsPerPage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_RecordsPerPage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_RecordsPerPage = value;
            }
        }

        #endregion

        #region ICollection Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index)
        {

        }
        /// <summary>
        /// The row count of the wrapped view, ignoring paging. TotalPages, the page clamping and
        /// Count all build on it.
        /// </summary>
        public int ActualCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((ICollection)m_DataView).Count;
            }
        }
        public bool IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((ICollection)m_DataView).IsSynchronized;
            }
        }
        public object SyncRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((ICollection)m_DataView).SyncRoot;
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Enumerates every row of the wrapped view, not only the current page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.IEnumerator GetEnumerator()
        {
            return ((IEnumerable)m_DataView).GetEnumerator();
        }

        #endregion

        #region IBindingListView Members

        /// <summary>
        /// Passes multi-column sorting to the wrapped view. The current page then shows whichever
        /// rows land at its positions after sorting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplySort(System.ComponentModel.ListSortDescriptionCollection sorts)
        {
            ((IBindingListView)m_DataView).ApplySort(sorts);
        }
        /// <summary>
        /// Reads and writes the wrapped view's filter through its binding list view interface,
        /// whatever concrete view type it is.
        /// </summary>
        public string Filter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)((IBindingListView)((IBindingListView)m_DataView)).Filter;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ((IBindingListView)m_DataView).Filter = (string)value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveFilter()
        {
            ((IBindingListView)m_DataView).RemoveFilter();
        }
        public System.ComponentModel.ListSortDescriptionCollection SortDescriptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IBindingListView)m_DataView).SortDescriptions;
            }
        }
        public bool SupportsAdvancedSorting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IBindingListView)m_DataView).SupportsAdvancedSorting;
            }
        }
        public bool SupportsFiltering
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((IBindingListView)m_DataView).SupportsFiltering;
            }
        }
        #endregion



        #region ITypedList Members

        /// <summary>
        /// Column descriptors come from the wrapped view, so a grid bound here shows the same
        /// columns as one bound to the view itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return ((ITypedList)m_DataView).GetItemProperties((PropertyDescriptor[])listAccessors);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return (string)((ITypedList)m_DataView).GetListName((PropertyDescriptor[])listAccessors);
        }

        #endregion
    }
}
