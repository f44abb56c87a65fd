/*
 * Checks how FlexGrid reports its position. It covers the current cell and the detached CurrentRow
 * after SetCurrentCell, and the value GetSelectedRowsColumnInfo reads after jumping to the last or
 * first row. It also covers HitTest at points from GridForm.At, and a null read when the table has
 * no records.
 */
using System.Windows.Forms;
using RENBEMEX.Controls;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridSelectionTests
    {
        [Fact]
        public void TheCurrentCellFollowsSelectionAndHitTestFindsTheCell()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                FlexGrid g = f.Grid;
                // Row numbers count the header as row 0, so row 2 is the second record, XYZ.
                g.SetCurrentCell(new DataGridCell(2, 1));
                Assert.Equal(2, g.CurrentCell.RowNumber);
                Assert.Equal(1, g.CurrentCell.ColumnNumber);
                Assert.Equal("XYZ", g.CurrentRow["Symbol"]);
                // CurrentRow is a detached copy of the record.
                Assert.Equal(System.Data.DataRowState.Detached, g.CurrentRow.RowState);

                g.SetLastRow = true;
                // SetLastRow selects QRS, the last record.
                Assert.Equal("QRS", g.GetSelectedRowsColumnInfo("Symbol"));
                g.SetFirstRow = true;
                // SetFirstRow selects ABC, whose Qty is 100.
                Assert.Equal(100, g.GetSelectedRowsColumnInfo("Qty"));

                // At gives a point 5 pixels inside the cell's top left, so the hit falls in row 3,
                // column 2.
                System.Drawing.Point p = f.At(3, 2);
                FlexGrid.HitTestInfo hit = g.HitTest(p.X, p.Y);
                Assert.Equal(3, hit.Row);
                Assert.Equal(2, hit.Column);
                Assert.Equal((int)C1.Win.C1FlexGrid.HitTestTypeEnum.Cell, hit.Type);
                // Row 0 is the column header row.
                Assert.Equal((int)C1.Win.C1FlexGrid.HitTestTypeEnum.ColumnHeader, g.HitTest(f.At(0, 1)).Type);
            }
        }

        [Fact]
        public void WithNoRecordsThereIsNoSelectedRowToRead()
        {
            System.Data.DataTable empty = GridForm.Orders();
            empty.Rows.Clear();
            using (GridForm f = new GridForm(empty))
            {
                f.Grid.SetLastRow = true;
                // With no records, reading any column gives null.
                Assert.Null(f.Grid.GetSelectedRowsColumnInfo("Symbol"));
            }
        }
    }
}
