/*
 * Checks FlexGrid sorting: a header click sorts only when auto-sort is on, first ascending and
 * then descending, and _GridSortOn sorts a column by name or goes back to the records' order.
 * Header clicks are simulated by calling the protected mouse handlers directly.
 */
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridSortTests
    {
        [Fact]
        public void AHeaderClickSortsOnlyWithAutoSortOnAscendingAndThenDescending()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                // The point lies a few pixels inside the caption cell at row 0, column 1.
                MouseEventArgs click = GridForm.Left(f.At(0, 1));
                System.Action clickHeader = () =>
                {
                    // The press goes to the inner grid and the release goes to Dragger, so a click
                    // needs both handlers.
                    GridForm.Raise(f.Grid.Grid, "OnMouseDown", click);
                    GridForm.Raise(f.Grid.Dragger, "OnMouseUp", click);
                };
                f.Grid._AllowAutoSort = false;
                clickHeader();
                Application.DoEvents();
                // With auto-sort off, the rows stay in the records' order: 100, 250, 75.
                Assert.Equal("Qty,100,250,75", f.Column("Qty"));
                f.Grid._AllowAutoSort = true;
                clickHeader();
                // The first click sorts ascending: 75, 100, 250.
                Assert.Equal("Qty,75,100,250", f.Column("Qty"));
                Assert.Equal(SortFlags.Ascending, f.Grid.Grid.Cols["Qty"].Sort);
                clickHeader();
                Assert.Equal("Qty,250,100,75", f.Column("Qty"));
                Assert.Equal(SortFlags.Descending, f.Grid.Grid.Cols["Qty"].Sort);
            }
        }

        [Fact]
        public void GridSortOnSortsByNameAndSortIndexZeroRestoresTheRecordOrder()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                f.Grid._AllowAutoSort = true;
                // Turning auto-sort on gives free sorting in the inner grid, not single-column
                // sorting.
                Assert.Equal(AllowSortingEnum.Free, f.Grid.Grid.AllowSorting);
                // Sort index 1 on Symbol gives ABC, QRS, XYZ.
                f.Grid._GridSortOn(1, "Symbol", true);
                Assert.Equal("Symbol,ABC,QRS,XYZ", f.Column("Symbol"));
                // With sort index 2 on Qty the expected order is descending: 250, 100, 75.
                f.Grid._GridSortOn(2, "Qty", true);
                Assert.Equal("Qty,250,100,75", f.Column("Qty"));
                // An unknown name leaves the order; a sort index of 0 goes back to the records' order.
                f.Grid._GridSortOn(1, "Missing", true);
                Assert.Equal("Qty,250,100,75", f.Column("Qty"));
                f.Grid._GridSortOn(0, "Qty", true);
                // The records' order is ABC, XYZ, QRS, the order of the rows in Orders.
                Assert.Equal("Symbol,ABC,XYZ,QRS", f.Column("Symbol"));
                // Without DoSort the order is only reset.
                f.Grid._GridSortOn(2, "Qty", true);
                f.Grid._GridSortOn(1, "Symbol", false);
                Assert.Equal("Symbol,ABC,XYZ,QRS", f.Column("Symbol"));
            }
        }
    }
}
