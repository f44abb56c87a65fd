using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace RENBEMEX.Controls
{
    public partial class FlexGrid : PictureBox, ISupportInitialize
    {
        // The grouped columns the node rows were last built for.
        private ArrayList groupedColumns = new ArrayList();

        /// <summary>
        /// The .NET component licence check.
        /// </summary>
        private void InitializeLicense()
        {
            LicenseManager.Validate(typeof(FlexGrid), this);
        }

        /// <summary>
        /// Sizes the group strip above the grid and, when the groups have changed (another list,
        /// or groupsCollapsed set), groups the rows again: the grouped columns move to the front in group
        /// order, the rows are sorted on them and each group level gets its subtotal node rows.
        /// </summary>
        internal void UpdateLayout()
        {
            if (_flex == null || groupList == null || internalFlag)
                return;

            internalFlag = true;
            try
            {
                // The strip holds the staircase of group boxes; with no groups it keeps one row for
                // the hint text.
                int stripHeight = 0;
                if (fja5rYiHX)
                    stripHeight = GetColumnRect(groupList.Count - 1).Bottom + DefaultSpacing;
                SetControlHeight(_flex, Math.Max(0, ClientRectangle.Height - stripHeight));

                if (groupsCollapsed || !ArrayListsEqual(groupList, groupedColumns))
                {
                    groupsCollapsed = false;
                    _flex.Redraw = false;
                    ApplySubtotal(_flex, AggregateEnum.Clear);

                    // Columns of an earlier binding are no longer in the grid.
                    for (int i = groupList.Count - 1; i >= 0; i--)
                        if (((Column)groupList[i]).Index < 0)
                            groupList.RemoveAt(i);
                    groupedColumns = (ArrayList)groupList.Clone();

                    if (groupList.Count > 0)
                    {
                        int first = _flex.Cols.Fixed;
                        for (int i = 0; i < groupList.Count; i++)
                        {
                            Column column = (Column)groupList[i];
                            MoveRowCol(_flex.Cols, column.Index, first + i);
                            column.Visible = !allowReorder;
                            if ((GetColumnSortFlags(column) & (SortFlags.Ascending | SortFlags.Descending)) == 0)
                                SetColumnSortFlags(column, SortFlags.Ascending);
                        }
                        SortGridRange(_flex, SortFlags.UseColSort, first, first + groupList.Count - 1);
                        // The node captions go to the first column after the group columns, which
                        // stays shown when they are hidden (HideGroupColumn, ShowGrouping).
                        SetTreeColumn(_flex.Tree, Math.Min(_flex.Cols.Count - 1, first + groupList.Count));
                        // Level 0 is left for the grand total; group i is level i + 1.
                        for (int i = 0; i < groupList.Count; i++)
                            ApplySubtotalToRange(_flex, AggregateEnum.None, i + 1, first, first + i, -1, "{0}");
                    }
                    _flex.Redraw = true;
                }
            }
            finally
            {
                internalFlag = false;
            }
            Invalidate();
        }

        private static bool ArrayListsEqual(ArrayList first, ArrayList second)
        {
            if (first.Count != second.Count)
                return false;
            for (int i = 0; i < first.Count; i++)
                if (!ReferenceEquals(first[i], second[i]))
                    return false;
            return true;
        }

        /// <summary>
        /// Node rows take the group-row style; a collapsed node gets a black line along its bottom.
        /// </summary>
        private void OnOwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (_flex == null || e.Row < 0 || e.Row >= _flex.Rows.Count)
                return;

            Row row = _flex.Rows[e.Row];
            if (!IsRowNode(row))
                return;

            if (i78Dbc3Bt != null)
                SetOwnerDrawCellStyle(e, i78Dbc3Bt);

            if (IsNodeExpanded(GetRowNode(row)))
                return;

            DrawOwnerCell(e);
            using (Pen pen = new Pen(GetBlackColor()))
                DrawPenLine(e.Graphics, pen, e.Bounds.Left, e.Bounds.Bottom - 1, e.Bounds.Right - 1, e.Bounds.Bottom - 1);
        }

        /// <summary>
        /// A reloaded list comes back without node rows, so the groups are built again.
        /// </summary>
        private void OnGridChanged(object sender, GridChangedEventArgs e)
        {
            if (e.GridChangedType != GridChangedTypeEnum.GridChanged || groupList == null || groupList.Count == 0)
                return;

            groupsCollapsed = true;
            UpdateLayout();
        }

        /// <summary>
        /// A header-click sort keeps its direction on the column, so the group boxes show it.
        /// </summary>
        private void OnAfterSort(object sender, SortColEventArgs e)
        {
            SetColumnSortFlags(_flex.Cols[e.Col], e.Order);
            Invalidate();
        }
    }
}
