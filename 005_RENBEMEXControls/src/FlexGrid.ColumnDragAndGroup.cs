/*
 * Handles dragging column headers between the grid and a group area above it, and sorting or
 * grouping columns when they are dropped or clicked. ComputeDropIndicator turns the mouse position
 * into a drop index, a target area (dragActive) and a marker rectangle. ApplyColumnSort then uses
 * those fields to move, group or ungroup the column, so the indicator must be computed before a
 * drop is applied. GetColumnRect lays out the grouped columns held in groupList, and the painting
 * helpers draw their headers and sort icons.
 */
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace RENBEMEX.Controls {
    public partial class FlexGrid : PictureBox, System.ComponentModel.ISupportInitialize
    {
        #region User Properties
        /// <summary>
        /// Write-only; the value goes straight into lastEditText.
        /// </summary>
        public string SearchString
        {
            set { lastEditText = value; }
        }

        #endregion

        internal void ComputeDropIndicator()
        {
            // Mouse position in this control's coordinates, so it can be compared with the inner
            // grid's Top and with the group boxes.
            Point mouse = PointToClient(MousePosition);
            currentRect = Rectangle.Empty;
            dropColumnIndex = -1;

            // Points at or below the grid's top edge target a column position in the grid; points
            // above it target the group area.
            if (mouse.Y >= _flex.Top)
            {
                // If no column midpoint lies right of the mouse, the drop goes after the last
                // column.
                int index = _flex.Cols.Count;
                for (int col = _flex.Cols.Fixed; col < _flex.Cols.Count; col++)
                {
                    Rectangle cell = _flex.GetCellRect(0, col, false);
                    if (cell.X + cell.Width / 2 > mouse.X)
                    {
                        index = col;
                        break;
                    }
                }

                dragActive = false;
                dropColumnIndex = index;

                if (index >= _flex.Cols.Count)
                {
                    // Past the last column, the marker sits on that column's right edge.
                    currentRect = _flex.GetCellRect(0, index - 1, false);
                    currentRect.X = currentRect.Right;
                }
                else
                {
                    currentRect = _flex.GetCellRect(0, index, false);
                }
                // Inflate on a zero-width rect gives an 8-pixel-wide bar, 10 pixels taller than
                // the header. Offset shifts it from grid coordinates into this control's
                // coordinates.
                currentRect.Width = 0;
                currentRect.Inflate(4, 5);
                currentRect.Offset(0, _flex.Top);
            }
            else
            {
                int index = groupList.Count;
                for (int i = 0; i < groupList.Count; i++)
                {
                    Rectangle box = GetColumnRect(i);
                    if (box.X + box.Width / 2 > mouse.X)
                    {
                        index = i;
                        break;
                    }
                }

                dragActive = true;
                dropColumnIndex = index;

                if (index >= groupList.Count)
                {
                    currentRect = GetColumnRect(groupList.Count - 1);
                    currentRect.X = currentRect.Right;
                }
                else
                {
                    currentRect = GetColumnRect(index);
                    // Moves the marker into the 8-pixel gap before the box.
                    currentRect.X -= 8;
                }

                // Between two boxes, the marker grows upward by half a row so it spans the step
                // down from the previous box.
                if (index > 0 && index < groupList.Count)
                {
                    currentRect.Y -= currentRect.Height / 2;
                    currentRect.Height += currentRect.Height / 2;
                }
                currentRect.Width = 8;
            }

            // Repaints only when the marker has moved.
            if (currentRect == lastDropRectangle)
                return;

            Invalidate();
            lastDropRectangle = currentRect;
        }

        public void SetDragDropColumn()
        {
            // With no group list there is nothing to restore.
            if (groupList == null)
                return;

            // Each grouped column is dropped back in the grid area where it stands, whatever the
            // last drag marked; every drop shortens the list, so it is walked from the end.
            dragActive = false;
            dropColumnIndex = -1;
            for (int i = groupList.Count - 1; i >= 0; i--)
                ApplyColumnSort((Column)groupList[i], true);
        }

        internal void ApplyColumnSort(Column column, bool dropped)
        {
            // Marshals to the UI thread, because the grid and the group list are changed here.
            if (InvokeRequired)
            {
                Invoke(new ColumnActionHandler(ApplyColumnSort), new object[] { column, dropped });
                return;
            }

            if (dropped)
            {
                // A drop goes into the grid unless it is in the group area and columnLocked is
                // set.
                if (!dragActive || !columnLocked)
                {
                    int from = column.Index;
                    // With no drop place yet (-1) the column stays where it is.
                    int to = dropColumnIndex < 0 ? from : dropColumnIndex;
                    // Moving right, removing the column from its old slot shifts later slots left
                    // by one. For example, from=2 with dropColumnIndex=5 gives to=4.
                    if (to > from)
                        to--;
                    _flex.Cols.Move(from, to);
                    column.Visible = true;
                    _flex.Cols.Fixed = 0;
                    if (groupList.Contains(column))
                        groupList.Remove(column);
                }
                else
                {
                    _flex.Sort(SortFlags.Ascending, column.Index);
                    column.Visible = !allowReorder;
                    // Inserting first and then removing any other copy lets an already grouped
                    // column be moved within the group list.
                    groupList.Insert(dropColumnIndex, column);
                    for (int i = 0; i < groupList.Count; i++)
                    {
                        if (i != dropColumnIndex && ReferenceEquals(groupList[i], column))
                        {
                            groupList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else
            {
                // The auto-sort switch decides first: off, a header click changes nothing.
                SortColEventArgs args = new SortColEventArgs(column.Index, SortFlags.UseColSort);
                OnBeforeSortColumn(_flex, args);
                if (args.Order == SortFlags.None)
                    return;
                // Toggles the sort: an ascending flag becomes Descending, and anything else
                // becomes Ascending.
                column.Sort = (column.Sort & SortFlags.Ascending) != 0 ? SortFlags.Descending : SortFlags.Ascending;
                if (!groupList.Contains(column))
                {
                    // With groups present on a bound grid, a click on an ungrouped column does not
                    // sort.
                    if (groupList.Count != 0 && _flex.DataSource != null)
                        return;
                    _flex.Sort(column.Sort, column.Index);
                    return;
                }
            }

            // Grouped or dropped columns rebuild the layout with groups collapsed.
            groupsCollapsed = true;
            UpdateLayout();
        }

        public void AddToGroup(ArrayList columns)
        {
            int count = columns.Count;
            for (int i = 0; i <= count - 1; i++)
            {
                int col = System.Convert.ToInt32(columns[i]);
                // Inserting at i keeps the given order at the front of the list. Entries are
                // converted with Convert.ToInt32, and duplicates are not checked.
                groupList.Insert(i, _flex.Cols[col]);
            }
        }

        internal Rectangle GetColumnRect(int index)
        {
            // Boxes form a staircase: each starts 8 pixels after the previous box's width, and
            // half a row lower. With a row size of 20 and widths 50 and 60, index 2 is at X=134,
            // Y=28. An index outside the list gives width 0.
            Rectangle rect = new Rectangle(8, 8, 0, _flex.Rows.DefaultSize);
            if (index > -1 && index < groupList.Count)
                rect.Width = GetColumnWidth((Column)groupList[index]);

            for (int i = 0; i < index; i++)
            {
                rect.X += GetColumnWidth((Column)groupList[i]) + 8;
                rect.Y += rect.Height / 2;
            }
            return rect;
        }

        internal void DrawCenteredImage(Graphics g, Image image, Rectangle rect)
        {
            Size size = image.Size;
            // Centres by half the size difference: a 16x16 image in a 20x20 rect is offset by 2,2.
            // A larger image gets a negative offset and overflows the rect.
            rect.Offset((rect.Width - size.Width) / 2, (rect.Height - size.Height) / 2);
            rect.Size = size;
            g.DrawImage(image, rect);
        }

        internal Bitmap LoadEmbeddedBitmap(string name, Color transparentColor)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The name is extended with a suffix from the string table and matched against the end
            // of each resource name. The first match in the assembly's list wins.
            name = name + HiddenStrings.StringTable.GetString(468);

            string resourceName = null;
            foreach (string candidate in assembly.GetManifestResourceNames())
            {
                if (candidate.EndsWith(name))
                {
                    resourceName = candidate;
                    break;
                }
            }

            Bitmap bitmap = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            // Pixels of transparentColor become transparent.
            bitmap.MakeTransparent(transparentColor);
            return bitmap;
        }

        internal void PaintCellContent(Graphics g, Rectangle rect, Column column)
        {
            fieldDragger.DrawDragHeader(g, rect, column.Caption, false);
            if (!_flex.ShowSort)
                return;

            Bitmap icon;
            if ((column.Sort & SortFlags.Ascending) != 0)
                icon = descendingIcon;
            else if ((column.Sort & SortFlags.Descending) != 0)
                icon = ascendingIcon;
            else
                icon = null;

            if (icon == null)
                return;

            // The icon goes in a square at the right end of the header, with its side equal to the
            // header height.
            rect.X = rect.Right - rect.Height;
            rect.Width = rect.Height;
            DrawCenteredImage(g, icon, rect);
        }

        private void OnSearchStringChanged(string text)
        {
        }
    }
}
