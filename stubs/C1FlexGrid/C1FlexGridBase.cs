// Stand-in for ComponentOne C1FlexGrid (C1FlexGridBase, C1FlexGrid): the data side of the grid,
// written from its callers. It binds a DataTable, DataView or IBindingList+ITypedList (row 0 holds
// the captions, one row per record) and follows ListChanged; it holds unbound cells, sorts,
// adds subtotal node rows, finds rows and saves the grid as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase : Util.BaseControls.ScrollableControl, ISupportInitialize
    {
        private const int DefaultColWidth = 75;
        private readonly ColumnCollection cols;
        private readonly RowCollection rows;
        private readonly CellStyleCollection styles;
        private readonly GridTree tree;
        private object dataSource;
        private IList list;
        private bool redraw = true;
        private int initCount;
        /// <summary>True while cells are painted: a style changed by owner-draw then queues no new paint.</summary>
        internal bool painting;

        public event GridChangedEventHandler GridChanged;
        public event SortColEventHandler AfterSort;

        public C1FlexGridBase()
        {
            cols = new ColumnCollection(this);
            rows = new RowCollection(this);
            styles = new CellStyleCollection(this);
            tree = new GridTree(this);
            cols.List.Add(new Column(this, DefaultColWidth));
            rows.List.Add(new Row(this, null));
            cols.Fixed = 1;
            rows.Fixed = 1;
            AllowEditing = true;
            AllowSorting = AllowSortingEnum.SingleColumn;
            AutoResize = true;
            ShowSort = true;
            KeyActionEnter = KeyActionEnum.MoveDown;
            HighLight = HighLightEnum.Always;
            FocusRect = FocusRectEnum.Light;
        }

        public ColumnCollection Cols { get { return cols; } }
        public RowCollection Rows { get { return rows; } }
        public CellStyleCollection Styles { get { return styles; } }
        public GridTree Tree { get { return tree; } }

        public bool AllowEditing { get; set; }
        /// <summary>
        /// AllowMerging is only used by painting here, where any mode other than None lets a node
        /// row's text run over the empty cells to its right. C1FlexGrid's merge modes also merge
        /// adjacent data cells that hold equal values.
        /// </summary>
        public AllowMergingEnum AllowMerging { get; set; }
        public AllowSortingEnum AllowSorting { get; set; }
        public AutoSearchEnum AutoSearch { get; set; }
        public DrawModeEnum DrawMode { get; set; }
        public KeyActionEnum KeyActionEnter { get; set; }
        public KeyActionEnum KeyActionTab { get; set; }
        public SelectionModeEnum SelectionMode { get; set; }
        public SubtotalPositionEnum SubtotalPosition { get; set; }
        public bool ShowCursor { get; set; }
        public bool ShowSort { get; set; }
        public FocusRectEnum FocusRect { get; set; }
        public HighLightEnum HighLight { get; set; }

        /// <summary>When true, binding sizes the bound columns to their captions and values.</summary>
        public bool AutoResize { get; set; }

        /// <summary>Layout text kept as given.</summary>
        public string ColumnInfo { get; set; }

        /// <summary>Style text kept as given.</summary>
        public string StyleInfo { get; set; }

        /// <summary>False stops painting until it is set back to true.</summary>
        public bool Redraw
        {
            get { return redraw; }
            set { redraw = value; if (value) LayoutChanged(); }
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            LayoutChanged();
        }

        internal void LayoutChanged()
        {
            if (rows == null || cols == null || !redraw || initCount > 0) return;
            UpdateScrollBars();
            Invalidate();
        }

        internal void RaiseGridChanged(GridChangedTypeEnum type, int r1, int c1)
        {
            if (GridChanged != null) GridChanged(this, new GridChangedEventArgs(type, r1, c1));
        }

        #region Binding

        /// <summary>The bound DataTable, DataView or IBindingList; null unbinds.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                IBindingList old = list as IBindingList;
                if (old != null) old.ListChanged -= OnListChanged;
                dataSource = value;
                IListSource source = value as IListSource;
                list = (source != null ? source.GetList() : value) as IList;
                IBindingList bound = list as IBindingList;
                if (bound != null) bound.ListChanged += OnListChanged;
                BindColumns();
                BindRows();
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                Invalidate();
                return;
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                BindColumns();
            BindRows();
        }

        /// <summary>Keeps the fixed columns and adds one column per field of the list.</summary>
        private void BindColumns()
        {
            cols.List.RemoveRange(cols.Fixed, cols.Count - cols.Fixed);
            if (list == null) return;
            ITypedList typed = list as ITypedList;
            PropertyDescriptorCollection props = typed != null ? typed.GetItemProperties(null)
                : list.Count > 0 ? TypeDescriptor.GetProperties(list[0]) : PropertyDescriptorCollection.Empty;
            DataView view = list as DataView;
            foreach (PropertyDescriptor p in props)
            {
                // child lists (relations) are no columns
                if (typeof(IList).IsAssignableFrom(p.PropertyType)) continue;
                Column c = new Column(this, DefaultColWidth);
                c.Name = p.Name;
                c.DataType = p.PropertyType;
                c.Property = p;
                c.Caption = view != null && view.Table != null && view.Table.Columns.Contains(p.Name) ? view.Table.Columns[p.Name].Caption : p.DisplayName;
                cols.List.Add(c);
            }
        }

        /// <summary>Keeps the fixed rows and adds one row per record.</summary>
        private void BindRows()
        {
            rows.List.RemoveRange(rows.Fixed, rows.Count - rows.Fixed);
            // by index, as a paged list shows only its Count items
            for (int i = 0; list != null && i < list.Count; i++)
                rows.List.Add(new Row(this, list[i]));
            if (AutoResize && list != null) AutoSizeCols();
            if (row >= rows.Count || row < rows.Fixed) row = rowSel = rows.Count > rows.Fixed ? rows.Fixed : -1;
            if (col >= cols.Count || col < 0) col = colSel = cols.Count > cols.Fixed ? cols.Fixed : -1;
            rowSel = Math.Min(rowSel, rows.Count - 1);
            colSel = Math.Min(colSel, cols.Count - 1);
            LayoutChanged();
            RaiseGridChanged(GridChangedTypeEnum.GridChanged, -1, -1);
        }

        private void AutoSizeCols()
        {
            int last = Math.Min(rows.Count, rows.Fixed + 100);
            foreach (Column c in cols.List)
            {
                if (c.Property == null) continue;
                int w = TextRenderer.MeasureText(c.Caption, styles.Fixed.Font).Width;
                for (int r = rows.Fixed; r < last; r++)
                    w = Math.Max(w, TextRenderer.MeasureText(GetDisplay(rows[r], c), styles.Normal.Font).Width);
                c.Width = w + 8;
            }
        }

        #endregion

        #region Cells

        public object this[int row, int col]
        {
            get { return GetData(row, col); }
            set { SetData(row, col, value); }
        }

        public object this[int row, string colName]
        {
            get { return GetData(row, ColumnIndex(colName)); }
            set { SetData(row, ColumnIndex(colName), value); }
        }

        private int ColumnIndex(string name)
        {
            Column c = cols[name];
            if (c == null) throw new ArgumentException("Column not found: " + name);
            return c.Index;
        }

        public object GetData(int row, int col)
        {
            return GetValue(rows[row], cols[col]);
        }

        internal object GetValue(Row r, Column c)
        {
            if (r.Index == 0 && rows.Fixed > 0) return c.Caption;
            if (r.DataSource != null && c.Property != null)
            {
                object v = c.Property.GetValue(r.DataSource);
                return v is DBNull ? null : v;
            }
            return r.Values[c];
        }

        /// <summary>Stores a value; in a bound cell it is converted to the field's type and written to the record.</summary>
        public void SetData(int row, int col, object value)
        {
            Row r = rows[row];
            Column c = cols[col];
            if (row == 0 && rows.Fixed > 0)
                c.Caption = Convert.ToString(value);
            else if (r.DataSource != null && c.Property != null)
            {
                object v = ConvertTo(value, c.Property.PropertyType);
                if (v == null && r.DataSource is DataRowView) v = DBNull.Value;
                IEditableObject edit = r.DataSource as IEditableObject;
                if (edit != null) edit.BeginEdit();
                c.Property.SetValue(r.DataSource, v);
                if (edit != null) edit.EndEdit();
            }
            else
                r.Values[c] = value;
            Invalidate();
            RaiseGridChanged(GridChangedTypeEnum.CellChanged, row, col);
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull || type.IsInstanceOfType(value)) return value;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            string s = value as string;
            if (s != null)
                return s.Length == 0 ? null : TypeDescriptor.GetConverter(t).ConvertFromString(null, CultureInfo.CurrentCulture, s);
            return Convert.ChangeType(value, t, CultureInfo.CurrentCulture);
        }

        /// <summary>The cell's value as shown: formatted with the column's Format.</summary>
        public string GetDataDisplay(int row, int col)
        {
            return GetDisplay(rows[row], cols[col]);
        }

        internal string GetDisplay(Row r, Column c)
        {
            object v = GetValue(r, c);
            if (v == null) return string.Empty;
            IFormattable f = v as IFormattable;
            if (f != null && !string.IsNullOrEmpty(c.Format) && r.Index >= rows.Fixed) return f.ToString(c.Format, CultureInfo.CurrentCulture);
            return v.ToString();
        }

        #endregion

        #region Sort, subtotal, find, save

        private int sortCol = -1;
        private SortFlags sortOrder;

        public void Sort(SortFlags flags, int col)
        {
            Sort(flags, col, col);
        }

        /// <summary>
        /// Sorts the data rows on the columns col1..col2; rows between two node rows are sorted
        /// among themselves. None restores the order of the records.
        /// </summary>
        public void Sort(SortFlags flags, int col1, int col2)
        {
            int lo = Math.Min(col1, col2), hi = Math.Max(col1, col2);
            if (lo < 0 || hi >= cols.Count) return;
            // Bound to a sortable list without node rows, one column sorts the list itself, so the
            // order holds when the rows are read again (a paged list sorts all its pages).
            IBindingList sortable = list as IBindingList;
            SortFlags own = (flags & SortFlags.UseColSort) != 0 ? cols[lo].Sort : flags;
            if (lo == hi && sortable != null && sortable.SupportsSorting && cols[lo].Property != null && !rows.List.Exists(r => r.IsNode))
            {
                // the rows are read again in the new order; the column widths stay
                bool autoResize = AutoResize;
                AutoResize = false;
                if ((own & (SortFlags.Ascending | SortFlags.Descending)) == 0) sortable.RemoveSort();
                else sortable.ApplySort(cols[lo].Property, (own & SortFlags.Descending) != 0 ? ListSortDirection.Descending : ListSortDirection.Ascending);
                AutoResize = autoResize;
                sortCol = lo;
                sortOrder = own;
                Invalidate();
                return;
            }
            Comparer<Row> comparer = Comparer<Row>.Create(delegate (Row a, Row b)
            {
                for (int c = lo; c <= hi; c++)
                {
                    SortFlags f = (flags & SortFlags.UseColSort) != 0 ? cols[c].Sort : flags;
                    if ((f & (SortFlags.Ascending | SortFlags.Descending)) == 0) continue;
                    int r = CompareValues(GetValue(a, cols[c]), GetValue(b, cols[c]), (f & SortFlags.IgnoreCase) != 0);
                    if (r != 0) return (f & SortFlags.Descending) != 0 ? -r : r;
                }
                return a.Order.CompareTo(b.Order);
            });
            int start = rows.Fixed;
            for (int i = rows.Fixed; i <= rows.Count; i++)
            {
                if (i < rows.Count && !rows[i].IsNode) continue;
                if (i - start > 1) rows.List.Sort(start, i - start, comparer);
                start = i + 1;
            }
            sortCol = lo;
            sortOrder = (flags & SortFlags.UseColSort) != 0 ? cols[lo].Sort : flags;
            Invalidate();
        }

        private static int CompareValues(object a, object b, bool ignoreCase)
        {
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a is string || b is string || a.GetType() != b.GetType() || !(a is IComparable))
                return string.Compare(a.ToString(), b.ToString(), ignoreCase, CultureInfo.CurrentCulture);
            return ((IComparable)a).CompareTo(b);
        }

        /// <summary>Only Clear is taken alone: it removes every node row.</summary>
        public void Subtotal(AggregateEnum function)
        {
            if (function != AggregateEnum.Clear) { Subtotal(function, 0, -1, -1, -1, null); return; }
            rows.List.RemoveAll(r => r.IsNode);
            foreach (Row r in rows.List) r.visible = true;
            LayoutChanged();
        }

        public void Subtotal(AggregateEnum function, int level, int groupOn, int totalOn, string caption)
        {
            Subtotal(function, level, groupOn, groupOn, totalOn, caption);
        }

        /// <summary>
        /// Adds a node row of the given level for each run of data rows whose values in the columns
        /// groupFrom..groupTo agree (one run for all rows when groupFrom is -1). The node row holds
        /// the caption ({0} is the group's value) in the tree column and the aggregate of totalOn.
        /// </summary>
        public void Subtotal(AggregateEnum function, int level, int groupFrom, int groupTo, int totalOn, string caption)
        {
            if (function == AggregateEnum.Clear) { Subtotal(function); return; }
            List<List<Row>> groups = new List<List<Row>>();
            string lastKey = null;
            for (int i = rows.Fixed; i < rows.Count; i++)
            {
                Row r = rows[i];
                if (r.IsNode) continue;
                string key = string.Empty;
                for (int c = groupFrom; c >= 0 && c <= groupTo; c++) key += GetDisplay(r, cols[c]) + "\u0001";
                if (groups.Count == 0 || key != lastKey) groups.Add(new List<Row>());
                groups[groups.Count - 1].Add(r);
                lastKey = key;
            }
            foreach (List<Row> g in groups)
            {
                Row node = new Row(this, null);
                node.NodeInfo = new Node(node, level);
                string value = groupTo >= 0 ? GetDisplay(g[0], cols[groupTo]) : string.Empty;
                if (tree.ShownColumn < cols.Count)
                    node.Values[cols[tree.ShownColumn]] = caption == null ? value : caption.Replace("{0}", value);
                if (totalOn >= 0 && totalOn < cols.Count && function != AggregateEnum.None)
                    node.Values[cols[totalOn]] = Aggregate(function, g, cols[totalOn]);
                // a node goes outside the nodes of deeper levels next to its group
                int at;
                if (SubtotalPosition == SubtotalPositionEnum.AboveData)
                    for (at = rows.List.IndexOf(g[0]); at - 1 >= rows.Fixed && rows[at - 1].IsNode && rows[at - 1].Node.Level > level; at--) { }
                else
                    for (at = rows.List.IndexOf(g[g.Count - 1]) + 1; at < rows.Count && rows[at].IsNode && rows[at].Node.Level > level; at++) { }
                rows.List.Insert(at, node);
            }
            LayoutChanged();
        }

        private object Aggregate(AggregateEnum function, List<Row> group, Column c)
        {
            decimal sum = 0, min = decimal.MaxValue, max = decimal.MinValue;
            int count = 0;
            foreach (Row r in group)
            {
                object v = GetValue(r, c);
                if (v == null) continue;
                count++;
                decimal d;
                if (!(v is IConvertible) || !decimal.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) continue;
                sum += d;
                min = Math.Min(min, d);
                max = Math.Max(max, d);
            }
            switch (function)
            {
                case AggregateEnum.Count: return count;
                case AggregateEnum.Average: return count == 0 ? (object)null : sum / count;
                case AggregateEnum.Max: return count == 0 ? (object)null : max;
                case AggregateEnum.Min: return count == 0 ? (object)null : min;
                default: return sum;
            }
        }

        /// <summary>First data row from rowStart whose text in col matches (a prefix unless fullMatch); -1 if none.</summary>
        public int FindRow(string strFind, int rowStart, int col, bool caseSensitive, bool fullMatch, bool wrap)
        {
            int first = rows.Fixed, count = rows.Count - first;
            if (count <= 0 || col < 0 || col >= cols.Count || strFind == null) return -1;
            StringComparison cmp = caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            int start = Math.Max(rowStart, first);
            for (int k = 0; k < count; k++)
            {
                int r = start + k;
                if (r >= rows.Count)
                {
                    if (!wrap) break;
                    r -= count;
                }
                string text = GetDataDisplay(r, col);
                if (fullMatch ? string.Equals(text, strFind, cmp) : text.StartsWith(strFind, cmp)) return r;
            }
            return -1;
        }

        /// <summary>Writes the shown texts as tab or comma separated lines.</summary>
        public void SaveGrid(string fileName, FileFormatEnum format, bool saveFixedCells)
        {
            // Any format other than TextTab gives comma-separated text in this stub. C1FlexGrid's
            // SaveGrid can also write Excel files.
            string sep = format == FileFormatEnum.TextTab ? "\t" : ",";
            using (StreamWriter w = new StreamWriter(fileName))
            {
                for (int r = saveFixedCells ? 0 : rows.Fixed; r < rows.Count; r++)
                {
                    List<string> line = new List<string>();
                    for (int c = saveFixedCells ? 0 : cols.Fixed; c < cols.Count; c++)
                    {
                        string t = GetDataDisplay(r, c);
                        if (t.IndexOf(sep) >= 0 || t.IndexOf('"') >= 0 || t.IndexOf('\n') >= 0) t = "\"" + t.Replace("\"", "\"\"") + "\"";
                        line.Add(t);
                    }
                    w.WriteLine(string.Join(sep, line.ToArray()));
                }
            }
        }

        #endregion
    }

    public class C1FlexGrid : C1FlexGridBase
    {
    }
}
