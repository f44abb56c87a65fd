// Stand-in for ComponentOne C1FlexGrid (C1FlexGridBase): the screen side of the grid, written from
// its callers: selection, cell rectangles, hit test, painting with owner-draw, column resizing,
// sorting by header click, outline nodes, keys, auto search and the cell editor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        private int row = -1, col = -1, rowSel = -1, colSel = -1, mouseRow = -1;
        private int resizeCol = -1, resizeOffset;
        private Cursor cursorBeforeResize;
        private TextBox editor;
        private int editRow, editCol;
        private string searchText = string.Empty;
        private DateTime lastSearchKey;

        public event BeforeMouseDownEventHandler BeforeMouseDown;
        public event RowColEventHandler AfterResizeColumn;
        public event OwnerDrawCellEventHandler OwnerDrawCell;
        public event ValidateEditEventHandler ValidateEdit;

        #region Selection and geometry

        public int Row { get { return row; } set { Select(value, col); } }
        public int Col { get { return col; } set { Select(row, value); } }
        public int RowSel { get { return rowSel; } }
        public int ColSel { get { return colSel; } }

        /// <summary>Row under the mouse, -1 when none.</summary>
        public int MouseRow { get { return mouseRow; } }

        /// <summary>The active cell editor, null while no cell is edited.</summary>
        public Control Editor { get { return editor; } }

        public CellRange Selection
        {
            get
            {
                CellRange r = new CellRange();
                r.Grid = this;
                r.r1 = Math.Min(row, rowSel); r.r2 = Math.Max(row, rowSel);
                r.c1 = Math.Min(col, colSel); r.c2 = Math.Max(col, colSel);
                if (SelectionMode == SelectionModeEnum.Row || SelectionMode == SelectionModeEnum.RowRange) { r.c1 = cols.Fixed; r.c2 = cols.Count - 1; }
                return r;
            }
        }

        public void Select(int row, int col)
        {
            SelectRange(row, col, row, col);
        }

        public void Select(CellRange range)
        {
            SelectRange(range.r1, range.c1, range.r2, range.c2);
        }

        private void SelectRange(int r1, int c1, int r2, int c2)
        {
            row = Math.Min(r1, rows.Count - 1); col = Math.Min(c1, cols.Count - 1);
            rowSel = Math.Min(r2, rows.Count - 1); colSel = Math.Min(c2, cols.Count - 1);
            if (row >= 0 && col >= 0) ShowCell(row, col);
            Invalidate();
        }

        private int ColWidth(int c) { return cols[c].Visible ? cols[c].Width : 0; }

        protected override Size ScrollableSize { get { return new Size(Sum(cols.Fixed, cols.Count, true), Sum(rows.Fixed, rows.Count, false)); } }

        protected override Size FixedSize { get { return new Size(Sum(0, cols.Fixed, true), Sum(0, rows.Fixed, false)); } }

        private int Sum(int from, int to, bool columns)
        {
            int s = 0;
            for (int i = from; i < to; i++) s += columns ? ColWidth(i) : rows[i].HeightDisplay;
            return s;
        }

        private int ColLeft(int c)
        {
            return ViewRectangle.X + Sum(0, c, true) + (c >= cols.Fixed ? ScrollPosition.X : 0);
        }

        private int RowTop(int r)
        {
            return ViewRectangle.Y + Sum(0, r, false) + (r >= rows.Fixed ? ScrollPosition.Y : 0);
        }

        /// <summary>The cell's rectangle in client coordinates; clip cuts it to the visible area.</summary>
        public Rectangle GetCellRect(int row, int col, bool clip)
        {
            Rectangle r = new Rectangle(ColLeft(col), RowTop(row), ColWidth(col), rows[row].HeightDisplay);
            return clip ? Rectangle.Intersect(r, ViewRectangle) : r;
        }

        /// <summary>Scrolls so that the cell is in view.</summary>
        public void ShowCell(int row, int col)
        {
            if (row < 0 || col < 0 || row >= rows.Count || col >= cols.Count) return;
            Rectangle v = ViewRectangle;
            Size f = FixedSize;
            Rectangle c = GetCellRect(row, col, false);
            Point p = ScrollPosition;
            int left = v.X + f.Width, top = v.Y + f.Height;
            if (col >= cols.Fixed)
            {
                if (c.X < left) p.X += left - c.X;
                else if (c.Right > v.Right) p.X -= Math.Min(c.Right - v.Right, c.X - left);
            }
            if (row >= rows.Fixed)
            {
                if (c.Y < top) p.Y += top - c.Y;
                else if (c.Bottom > v.Bottom) p.Y -= Math.Min(c.Bottom - v.Bottom, c.Y - top);
            }
            ScrollPosition = p;
        }

        private int IndexAt(int pos, bool columns)
        {
            Rectangle v = ViewRectangle;
            int fixedCount = columns ? cols.Fixed : rows.Fixed, count = columns ? cols.Count : rows.Count;
            int start = columns ? v.X : v.Y, fixedEnd = start + (columns ? FixedSize.Width : FixedSize.Height);
            bool inFixed = pos < fixedEnd;
            int p = start + (inFixed ? 0 : Sum(0, fixedCount, columns) + (columns ? ScrollPosition.X : ScrollPosition.Y));
            for (int i = inFixed ? 0 : fixedCount; i < (inFixed ? fixedCount : count); i++)
            {
                int size = columns ? ColWidth(i) : rows[i].HeightDisplay;
                if (pos >= p && pos < p + size) return i;
                p += size;
            }
            return -1;
        }

        public HitTestInfo HitTest(int x, int y)
        {
            int r = ViewRectangle.Contains(x, y) ? IndexAt(y, false) : -1;
            int c = ViewRectangle.Contains(x, y) ? IndexAt(x, true) : -1;
            HitTestTypeEnum type = HitTestTypeEnum.None;
            if (r >= 0 && c >= 0)
            {
                if (r < rows.Fixed)
                    type = x >= GetCellRect(r, c, false).Right - 3 ? HitTestTypeEnum.ColumnResize : HitTestTypeEnum.ColumnHeader;
                else
                    type = c < cols.Fixed ? HitTestTypeEnum.RowHeader : HitTestTypeEnum.Cell;
            }
            return new HitTestInfo(type, r, c, x, y);
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            if (redraw && initCount == 0)
            {
                Graphics g = e.Graphics;
                Rectangle v = ViewRectangle;
                Size f = FixedSize;
                using (SolidBrush b = new SolidBrush(styles.EmptyArea.BackColor)) g.FillRectangle(b, v);
                painting = true;
                try
                {
                    PaintArea(g, new Rectangle(v.X + f.Width, v.Y + f.Height, v.Width - f.Width, v.Height - f.Height), rows.Fixed, rows.Count, cols.Fixed, cols.Count);
                    PaintArea(g, new Rectangle(v.X + f.Width, v.Y, v.Width - f.Width, f.Height), 0, rows.Fixed, cols.Fixed, cols.Count);
                    PaintArea(g, new Rectangle(v.X, v.Y + f.Height, f.Width, v.Height - f.Height), rows.Fixed, rows.Count, 0, cols.Fixed);
                    PaintArea(g, new Rectangle(v.X, v.Y, f.Width, f.Height), 0, rows.Fixed, 0, cols.Fixed);
                }
                finally { painting = false; }
            }
            base.OnPaint(e);
        }

        private void PaintArea(Graphics g, Rectangle area, int r0, int r1, int c0, int c1)
        {
            if (area.Width <= 0 || area.Height <= 0 || r0 >= r1 || c0 >= c1) return;
            Region old = g.Clip;
            g.SetClip(area);
            int y = RowTop(r0);
            for (int r = r0; r < r1 && y < area.Bottom; r++)
            {
                int h = rows[r].HeightDisplay;
                if (h > 0 && y + h > area.Top)
                {
                    int x = ColLeft(c0);
                    for (int c = c0; c < c1 && x < area.Right; c++)
                    {
                        int w = ColWidth(c), span = 0;
                        if (w == 0) continue;
                        // node rows run their text over the empty cells to their right
                        while (rows[r].IsNode && AllowMerging != AllowMergingEnum.None && c + span + 1 < c1 && GetDisplay(rows[r], cols[c + span + 1]).Length == 0)
                            w += ColWidth(c + ++span);
                        if (x + w > area.Left) DrawOneCell(g, r, c, new Rectangle(x, y, w, h));
                        x += w;
                        c += span;
                    }
                }
                y += h;
            }
            g.Clip = old;
        }

        private void DrawOneCell(Graphics g, int r, int c, Rectangle bounds)
        {
            CellStyle style = StyleFor(r, c);
            string text = GetDisplay(rows[r], cols[c]);
            DrawCellFlags rest = DrawCellFlags.All;
            if (DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null)
            {
                OwnerDrawCellEventArgs e = new OwnerDrawCellEventArgs(this, g, r, c, style, bounds, text);
                OwnerDrawCell(this, e);
                if (e.Handled) return;
                style = e.Style ?? style;
                text = e.Text;
                rest &= ~e.Drawn;
            }
            if (rest != 0) PaintCell(g, r, c, bounds, style, text, rest);
            if (r == row && c == col && FocusRect != FocusRectEnum.None && Focused)
            {
                Rectangle f = bounds;
                f.Width -= 1; f.Height -= 1;
                using (Pen p = new Pen(style.ForeColor, FocusRect == FocusRectEnum.Heavy ? 2 : 1)) g.DrawRectangle(p, f);
            }
        }

        private CellStyle StyleFor(int r, int c)
        {
            if (r < rows.Fixed || c < cols.Fixed) return styles.Fixed;
            if (rows[r].IsNode) return styles.Subtotal;
            CellRange s = Selection;
            bool highlight = HighLight == HighLightEnum.Always || (HighLight == HighLightEnum.WithFocus && ContainsFocus);
            if (highlight && r >= s.r1 && r <= s.r2 && c >= s.c1 && c <= s.c2 && s.r1 >= rows.Fixed) return styles.Highlight;
            return cols[c].HasStyle ? cols[c].Style : styles.Normal;
        }

        /// <summary>Paints the chosen parts of one cell with the given style and text.</summary>
        internal void PaintCell(Graphics g, int r, int c, Rectangle bounds, CellStyle style, string text, DrawCellFlags flags)
        {
            if ((flags & DrawCellFlags.Background) != 0)
                using (SolidBrush b = new SolidBrush(style.BackColor)) g.FillRectangle(b, bounds);
            if ((flags & DrawCellFlags.Content) != 0)
            {
                Rectangle t = bounds;
                t.Inflate(-2, 0);
                Row rw = rows[r];
                if (rw.IsNode && c == tree.ShownColumn)
                {
                    int indent = tree.Indent * rw.Node.Level;
                    if ((tree.Style & TreeStyleFlags.Symbols) != 0)
                    {
                        Rectangle box = new Rectangle(t.X + indent + 1, t.Y + (t.Height - 9) / 2, 8, 8);
                        g.DrawRectangle(SystemPens.ControlDark, box);
                        g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                        if (!rw.Node.Expanded) g.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
                        indent += 12;
                    }
                    t.X += indent; t.Width -= indent;
                }
                if (r < rows.Fixed && ShowSort && c == sortCol && (sortOrder & (SortFlags.Ascending | SortFlags.Descending)) != 0 && t.Width > 12)
                {
                    int x = t.Right - 8, y = t.Y + t.Height / 2;
                    Point[] glyph = (sortOrder & SortFlags.Ascending) != 0
                        ? new[] { new Point(x - 4, y + 2), new Point(x + 4, y + 2), new Point(x, y - 3) }
                        : new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) };
                    g.FillPolygon(SystemBrushes.ControlDark, glyph);
                    t.Width -= 12;
                }
                if (ShowCursor && c < cols.Fixed && r == row && r >= rows.Fixed && bounds.Width > 6)
                    g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(bounds.X + 2, bounds.Y + 3), new Point(bounds.X + 2, bounds.Bottom - 3), new Point(bounds.X + 6, bounds.Y + bounds.Height / 2) });
                if (!string.IsNullOrEmpty(text))
                    using (SolidBrush b = new SolidBrush(style.ForeColor))
                    using (StringFormat sf = FormatFor(r, c, style))
                        g.DrawString(text, style.Font, b, t, sf);
            }
            if ((flags & DrawCellFlags.Border) != 0 && style.Border.Style != BorderStyleEnum.None)
                using (Pen p = new Pen(style.Border.Color))
                {
                    if (style.Border.Direction != BorderDirEnum.Vertical) g.DrawLine(p, bounds.X, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                    if (style.Border.Direction != BorderDirEnum.Horizontal) g.DrawLine(p, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom - 1);
                }
        }

        private StringFormat FormatFor(int r, int c, CellStyle style)
        {
            TextAlignEnum a = r >= rows.Fixed && cols[c].TextAlign != TextAlignEnum.General ? cols[c].TextAlign : style.TextAlign;
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            if (!style.WordWrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
            if (a == TextAlignEnum.General)
            {
                object v = r >= rows.Fixed ? GetValue(rows[r], cols[c]) : null;
                sf.Alignment = v is ValueType && !(v is bool) && !(v is DateTime) ? StringAlignment.Far : StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                return sf;
            }
            int i = (int)a - 1;
            sf.Alignment = (StringAlignment)(i / 3);
            sf.LineAlignment = (StringAlignment)(i % 3);
            return sf;
        }

        #endregion

        #region Input

        protected override void OnMouseDown(MouseEventArgs e)
        {
            FinishEditing(false);
            if (!Focused) Focus();
            BeforeMouseDownEventArgs before = new BeforeMouseDownEventArgs(e);
            if (BeforeMouseDown != null) BeforeMouseDown(this, before);
            if (!before.Cancel && e.Button == MouseButtons.Left)
            {
                HitTestInfo h = HitTest(e.X, e.Y);
                if (h.Type == HitTestTypeEnum.ColumnResize)
                {
                    resizeCol = h.Column;
                    resizeOffset = e.X - cols[h.Column].Width;
                }
                else if (h.Type == HitTestTypeEnum.ColumnHeader && AllowSorting != AllowSortingEnum.None && h.Column >= cols.Fixed)
                {
                    SortColEventArgs a = new SortColEventArgs(h.Column, sortCol == h.Column && (sortOrder & SortFlags.Ascending) != 0 ? SortFlags.Descending : SortFlags.Ascending);
                    Sort(a.Order, h.Column);
                    if (AfterSort != null) AfterSort(this, a);
                }
                else if (h.Type == HitTestTypeEnum.Cell || h.Type == HitTestTypeEnum.RowHeader)
                {
                    Row r = rows[h.Row];
                    if (r.IsNode && h.Column == tree.ShownColumn && e.X < GetCellRect(h.Row, h.Column, false).X + tree.Indent * r.Node.Level + 14)
                        r.Node.Expanded = !r.Node.Expanded;
                    else if ((ModifierKeys & Keys.Shift) != 0 && row >= 0)
                    {
                        rowSel = h.Row; colSel = Math.Max(h.Column, cols.Fixed);
                        Invalidate();
                    }
                    else
                        Select(h.Row, Math.Max(h.Column, cols.Fixed));
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (resizeCol >= 0)
                cols[resizeCol].Width = Math.Max(1, e.X - resizeOffset);
            else
            {
                HitTestInfo h = HitTest(e.X, e.Y);
                mouseRow = h.Row;
                if (h.Type == HitTestTypeEnum.ColumnResize && Cursor != Cursors.VSplit) { cursorBeforeResize = Cursor; Cursor = Cursors.VSplit; }
                else if (h.Type != HitTestTypeEnum.ColumnResize && Cursor == Cursors.VSplit && cursorBeforeResize != null) Cursor = cursorBeforeResize;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (resizeCol >= 0)
            {
                int c = resizeCol;
                resizeCol = -1;
                if (AfterResizeColumn != null) AfterResizeColumn(this, new RowColEventArgs(-1, c));
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseRow = -1;
            base.OnMouseLeave(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            if (row >= rows.Fixed && col >= cols.Fixed && !rows[row].IsNode) StartEditing(row, col);
            base.OnDoubleClick(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
                    return true;
                case Keys.Enter: return KeyActionEnter != KeyActionEnum.None;
                case Keys.Tab: return KeyActionTab != KeyActionEnum.None;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || row < 0) return;
            int page = Math.Max(1, (ViewRectangle.Height - FixedSize.Height) / rows.DefaultSize);
            switch (e.KeyCode)
            {
                case Keys.Up: MoveCursor(-1, 0); break;
                case Keys.Down: MoveCursor(1, 0); break;
                case Keys.Left: MoveCursor(0, -1); break;
                case Keys.Right: MoveCursor(0, 1); break;
                case Keys.PageUp: MoveCursor(-page, 0); break;
                case Keys.PageDown: MoveCursor(page, 0); break;
                case Keys.Home: MoveCursor(-rows.Count, 0); break;
                case Keys.End: MoveCursor(rows.Count, 0); break;
                case Keys.Enter: KeyAction(KeyActionEnter); break;
                case Keys.Tab: KeyAction(KeyActionTab); break;
                case Keys.F2: StartEditing(row, col); break;
                default: return;
            }
            e.Handled = true;
        }

        private void KeyAction(KeyActionEnum action)
        {
            if (action == KeyActionEnum.MoveDown) MoveCursor(1, 0);
            else if (action == KeyActionEnum.MoveAcross) MoveCursor(0, 1);
        }

        private void MoveCursor(int dr, int dc)
        {
            int r = row, c = col;
            for (int step = Math.Sign(dr), n = Math.Abs(dr); n > 0; n--)
            {
                int next = r + step;
                while (next >= rows.Fixed && next < rows.Count && !rows[next].Visible) next += step;
                if (next < rows.Fixed || next >= rows.Count) break;
                r = next;
            }
            if (dc != 0)
            {
                int next = c + dc;
                while (next >= cols.Fixed && next < cols.Count && ColWidth(next) == 0) next += dc;
                if (next >= cols.Fixed && next < cols.Count) c = next;
            }
            Select(r, c);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Typed characters here only drive the auto search and never open the cell editor. In
            // C1FlexGrid, typing a character into a cell starts editing when AllowEditing is true.
            if (e.Handled || AutoSearch == AutoSearchEnum.None || char.IsControl(e.KeyChar) || col < 0) return;
            if ((DateTime.Now - lastSearchKey).TotalSeconds > 1) searchText = string.Empty;
            lastSearchKey = DateTime.Now;
            searchText += e.KeyChar;
            int found = FindRow(searchText, AutoSearch == AutoSearchEnum.FromTop ? rows.Fixed : row, col, false, false, true);
            if (found >= 0) Select(found, col);
            e.Handled = true;
        }

        private void StartEditing(int r, int c)
        {
            if (!AllowEditing || r < rows.Fixed || c < cols.Fixed) return;
            FinishEditing(false);
            ShowCell(r, c);
            editRow = r;
            editCol = c;
            // This stub always opens a plain borderless TextBox as the cell editor. C1FlexGrid can
            // also open other editors, such as a drop-down list for a column with a ComboList or
            // DataMap.
            editor = new TextBox();
            editor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            editor.Bounds = GetCellRect(r, c, true);
            editor.Font = StyleFor(r, c).Font;
            editor.Text = GetDataDisplay(r, c);
            editor.KeyDown += delegate (object s, KeyEventArgs k)
            {
                if (k.KeyCode == Keys.Enter || k.KeyCode == Keys.Escape) { FinishEditing(k.KeyCode == Keys.Escape); k.Handled = true; }
            };
            editor.Leave += delegate { FinishEditing(false); };
            Controls.Add(editor);
            editor.Focus();
        }

        /// <summary>Ends editing: ValidateEdit may cancel, otherwise the text is stored in the cell.</summary>
        private void FinishEditing(bool cancel)
        {
            if (editor == null) return;
            if (!cancel)
            {
                ValidateEditEventArgs a = new ValidateEditEventArgs(editRow, editCol);
                if (ValidateEdit != null) ValidateEdit(this, a);
                if (a.Cancel) return;
                try { this[editRow, editCol] = editor.Text; }
                catch (Exception) { }
            }
            TextBox ed = editor;
            editor = null;
            Controls.Remove(ed);
            ed.Dispose();
            Focus();
        }

        #endregion
    }
}
