/*
 * Checks grouping. A column becomes a group either by dragging its header onto the strip above the
 * grid or through ShowGrouping; rows then gather under node rows, optionally with subtotals and a
 * grand total. DragHeaderToGroupStrip drives the drag with a real cursor position and raised mouse
 * events. Nodes lists each node row by level, its caption in the tree column and its Qty text.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridGroupingTests
    {
        /// <summary>Presses on a header, moves the pointer to the group strip and lets go.</summary>
        private static void DragHeaderToGroupStrip(GridForm f, string column)
        {
            Control inner = f.Grid.Grid;
            Point p = f.At(0, f.Grid.Grid.Cols[column].Index);
            // The Dragger events below carry Point.Empty, so the cursor position is what places
            // the drop at (20, 5) of the FlexGrid.
            Cursor.Position = inner.PointToScreen(p);
            GridForm.Raise(inner, "OnMouseDown", GridForm.Left(p));
            Cursor.Position = f.Grid.PointToScreen(new Point(20, 5));
            GridForm.Raise(f.Grid.Dragger, "OnMouseMove", GridForm.Left(Point.Empty));
            GridForm.Raise(f.Grid.Dragger, "OnMouseUp", GridForm.Left(Point.Empty));
        }

        /// <summary>
        /// Each entry reads "level:caption:qty ", with the Qty part empty on a node row without a
        /// total.
        /// </summary>
        private static string Nodes(GridForm f)
        {
            string s = "";
            foreach (C1.Win.C1FlexGrid.Row r in f.Grid.Grid.Rows)
                if (r.IsNode) s += r.Node.Level + ":" + f.Grid.Grid.GetDataDisplay(r.Index, f.Grid.Grid.Tree.Column) + ":" + f.Grid.Grid.GetDataDisplay(r.Index, f.Grid.Grid.Cols["Qty"].Index) + " ";
            return s;
        }

        [Fact]
        public void DraggingAHeaderToTheGroupStripGroupsTheRowsUnderNodeRows()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                f.Grid.ShowGroups = true;
                DragHeaderToGroupStrip(f, "Side");
                Assert.Single(f.Grid.Groups);
                Assert.Equal("Side", ((C1.Win.C1FlexGrid.Column)f.Grid.Groups[0]).Name);
                // Each group opens with a node row whose Side cell is empty: B's two records, then
                // S's one.
                Assert.Equal("Side,,B,B,,S", f.Column("Side"));
                // Both groups are at level 1, and their Qty stays empty without subtotals.
                Assert.Equal("1:B: 1:S: ", Nodes(f));
                // Without HideGroupColumn the grouped column stays visible. The grid moves down to
                // make room for the strip.
                Assert.True(f.Grid.Grid.Cols["Side"].Visible);
                Assert.True(f.Grid.Grid.Top > 0);
            }
        }

        [Fact]
        public void HideGroupColumnHidesTheGroupedColumn()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                f.Grid.ShowGroups = true;
                f.Grid.HideGroupColumn = true;
                DragHeaderToGroupStrip(f, "Side");
                Assert.False(f.Grid.Grid.Cols["Side"].Visible);
                // The node captions move to the first shown column.
                Assert.Equal(f.Grid.Grid.Cols["Symbol"].Index, f.Grid.Grid.Tree.Column);
            }
        }

        [Fact]
        public void WithoutDragDropAHeaderPressStartsNoDrag()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                f.Grid.AllowDragDrop = false;
                GridForm.Raise(f.Grid.Grid, "OnMouseDown", GridForm.Left(f.At(0, 1)));
                Assert.False(f.Grid.Dragger.Visible);
            }
        }

        [Fact]
        public void ShowGroupingWithSubtotalsAndAGrandTotal()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                f.Grid.ShowGroups = true;
                // The grouped column is hidden here although HideGroupColumn was never set.
                f.Grid.ShowGrouping("Side");
                Assert.Single(f.Grid.Groups);
                Assert.False(f.Grid.Grid.Cols["Side"].Visible);
                // The node captions stay in view, in the first column after the group column.
                Assert.Equal(f.Grid.Grid.Cols["Symbol"].Index, f.Grid.Grid.Tree.Column);
                int qty = f.Grid.GetColumnIndex("Qty");
                f.Grid.SetSubTotalPosition(0);
                // The arguments are the group column, the total column and a caption in which {0}
                // takes the group value, giving "Sum B".
                f.Grid.SetSubTotal(f.Grid.GetColumnIndex("Side"), qty, "Sum {0}");
                f.Grid.SetGrandTotal(qty, "All");
                // B gives 100 + 75 = 175 and S gives 250; the grand total, 425, sits at level 0.
                Assert.Equal("1:B: 1:Sum B:175 1:S: 1:Sum S:250 0:All:425 ", Nodes(f));
            }
        }

        [Fact]
        public void SubtotalPositionOnePutsTheTotalsAboveTheirRows()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                // ShowGroups is not set here, and grouping still happens.
                f.Grid.ShowGrouping("Side");
                f.Grid.SetSubTotalPosition(1);
                f.Grid.SetSubTotal(f.Grid.GetColumnIndex("Side"), f.Grid.GetColumnIndex("Qty"), "Sum {0}");
                Assert.Equal("1:B: 1:Sum B:175 1:S: 1:Sum S:250 ", Nodes(f));
                // With position 1, each subtotal row comes straight after its group's node row:
                // empty, 175, 100, 75, then empty, 250, 250.
                Assert.Equal("Qty,,175,100,75,,250,250", f.Column("Qty"));
            }
        }

        [Fact]
        public void SetDragDropColumnPutsEveryGroupedColumnBackAmongTheColumns()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                f.Grid.ShowGroups = true;
                DragHeaderToGroupStrip(f, "Side");
                // A second group, on Qty and made by ShowGrouping, joins the dragged one.
                f.Grid.ShowGrouping("Qty");
                Assert.Equal(2, f.Grid.Groups.Count);
                // Expected to clear both groups, show both columns again and leave no node rows.
                f.Grid.SetDragDropColumn();
                Assert.Empty(f.Grid.Groups);
                Assert.True(f.Grid.Grid.Cols["Side"].Visible);
                Assert.True(f.Grid.Grid.Cols["Qty"].Visible);
                Assert.Equal("", Nodes(f));
            }
        }
    }
}
