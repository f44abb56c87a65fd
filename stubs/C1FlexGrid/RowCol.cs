// Stand-in for ComponentOne C1FlexGrid's rows and columns (RowCol, Row, Column, their collections,
// Node, GridTree, CellRange, HitTestInfo), written from what the callers read and set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Win.C1FlexGrid
{
    public abstract class RowCol
    {
        internal C1FlexGridBase Grid;
        internal bool visible = true;

        internal RowCol(C1FlexGridBase grid) { Grid = grid; }

        internal abstract IList Owner { get; }

        /// <summary>Position in its collection; -1 once removed.</summary>
        public int Index { get { return Owner.IndexOf(this); } }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Grid.LayoutChanged(); }
        }
    }

    public class Row : RowCol
    {
        internal readonly Hashtable Values = new Hashtable();
        internal readonly int Order;
        internal Node NodeInfo;
        private static int nextOrder;

        internal Row(C1FlexGridBase grid, object dataSource) : base(grid)
        {
            DataSource = dataSource;
            Order = nextOrder++;
        }

        internal override IList Owner { get { return Grid.Rows.Items; } }

        /// <summary>The bound record shown in the row; null for fixed, unbound and node rows.</summary>
        public object DataSource { get; internal set; }

        public bool IsNode { get { return NodeInfo != null; } }

        public Node Node { get { return NodeInfo; } }

        /// <summary>Height on screen: zero when hidden.</summary>
        public int HeightDisplay { get { return Visible ? Grid.Rows.DefaultSize : 0; } }
    }

    public class Column : RowCol
    {
        private int width;
        private string caption = string.Empty;
        private SortFlags sort;
        private CellStyle style;
        internal PropertyDescriptor Property;

        internal Column(C1FlexGridBase grid, int width) : base(grid)
        {
            this.width = width;
            Name = string.Empty;
        }

        internal override IList Owner { get { return Grid.Cols.Items; } }

        public string Name { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; Grid.Invalidate(); }
        }

        public Type DataType { get; set; }

        /// <summary>Width in pixels; zero hides the column.</summary>
        public int Width
        {
            get { return width; }
            set { width = Math.Max(0, value); Grid.LayoutChanged(); }
        }

        /// <summary>Width on screen; this stand-in keeps no default width, so it is Width while visible.</summary>
        public int WidthDisplay { get { return Visible ? width : 0; } }

        public SortFlags Sort
        {
            get { return sort; }
            set { sort = value; Grid.Invalidate(); }
        }

        /// <summary>Format string that GetDataDisplay applies to the column's values.</summary>
        public string Format { get; set; }

        public TextAlignEnum TextAlign { get; set; }

        /// <summary>The column's own style, based on the grid's Normal style.</summary>
        public CellStyle Style
        {
            get { return style ?? (style = Grid.Styles.Add("Column" + GetHashCode(), Grid.Styles.Normal)); }
        }

        internal bool HasStyle { get { return style != null; } }
    }

    public abstract class RowColCollection : IEnumerable
    {
        internal readonly C1FlexGridBase Grid;
        private int fixedCount;

        internal RowColCollection(C1FlexGridBase grid) { Grid = grid; }

        internal abstract IList Items { get; }

        public int Count { get { return Items.Count; } }

        /// <summary>Number of leading rows or columns that stay in place (headers).</summary>
        public int Fixed
        {
            get { return Math.Min(fixedCount, Count); }
            set { fixedCount = Math.Max(0, value); Grid.LayoutChanged(); }
        }

        /// <summary>Moves one item; the ones between shift by one and all indexes follow.</summary>
        public void Move(int indexOld, int indexNew)
        {
            if (indexOld == indexNew) return;
            object item = Items[indexOld];
            Items.RemoveAt(indexOld);
            Items.Insert(Math.Min(indexNew, Items.Count), item);
            Grid.LayoutChanged();
            Grid.RaiseGridChanged(this is ColumnCollection ? GridChangedTypeEnum.ColMoved : GridChangedTypeEnum.RowMoved, indexOld, indexNew);
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class RowCollection : RowColCollection
    {
        internal readonly List<Row> List = new List<Row>();
        private int defaultSize = 17;

        internal RowCollection(C1FlexGridBase grid) : base(grid) { }

        internal override IList Items { get { return List; } }

        public Row this[int index] { get { return List[index]; } }

        /// <summary>Height of every row in pixels.</summary>
        public int DefaultSize
        {
            get { return defaultSize; }
            set { defaultSize = Math.Max(1, value); Grid.LayoutChanged(); }
        }
    }

    public class ColumnCollection : RowColCollection
    {
        internal readonly List<Column> List = new List<Column>();

        internal ColumnCollection(C1FlexGridBase grid) : base(grid) { }

        internal override IList Items { get { return List; } }

        public Column this[int index] { get { return List[index]; } }

        /// <summary>The column of that name, or null when there is none.</summary>
        public Column this[string name]
        {
            get { return List.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public bool Contains(string name) { return this[name] != null; }
    }

    /// <summary>The outline node of a subtotal row.</summary>
    public class Node
    {
        private readonly Row row;
        private bool expanded = true;

        internal Node(Row row, int level) { this.row = row; Level = level; }

        public int Level { get; private set; }

        /// <summary>Collapsing hides the rows below the node down to the next node of the same or a higher level.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                C1FlexGridBase g = row.Grid;
                int step = g.SubtotalPosition == SubtotalPositionEnum.AboveData ? 1 : -1;
                int inner = -1;
                for (int r = row.Index + step; r >= g.Rows.Fixed && r < g.Rows.Count; r += step)
                {
                    Row x = g.Rows[r];
                    if (x.IsNode && x.Node.Level <= Level) break;
                    if (x.IsNode && inner >= 0 && x.Node.Level <= inner) inner = -1;
                    x.Visible = value && inner < 0;
                    if (x.IsNode && inner < 0 && !x.Node.Expanded) inner = x.Node.Level;
                }
            }
        }
    }

    public class GridTree
    {
        private readonly C1FlexGridBase grid;
        private TreeStyleFlags style = TreeStyleFlags.Symbols;
        private int column = -1;

        internal GridTree(C1FlexGridBase grid) { this.grid = grid; Indent = 12; }

        public TreeStyleFlags Style
        {
            get { return style; }
            set { style = value; grid.Invalidate(); }
        }

        /// <summary>Column that shows the outline; -1 means the first scrollable column.</summary>
        public int Column
        {
            get { return column; }
            set { column = value; grid.Invalidate(); }
        }

        /// <summary>Pixels of indent per outline level.</summary>
        public int Indent { get; set; }

        internal int ShownColumn { get { return column >= 0 ? column : grid.Cols.Fixed; } }
    }

    public struct CellRange
    {
        public int r1, c1, r2, c2;
        internal C1FlexGridBase Grid;

        /// <summary>The value of the top left cell.</summary>
        public object Data
        {
            get { return Grid == null || r1 < 0 || c1 < 0 ? null : Grid[r1, c1]; }
        }
    }

    public class HitTestInfo
    {
        internal HitTestInfo(HitTestTypeEnum type, int row, int column, int x, int y)
        {
            Type = type; Row = row; Column = column; X = x; Y = y;
        }

        public HitTestTypeEnum Type { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
    }
}
