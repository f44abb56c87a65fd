using System.Data;
using System.Windows.Forms;
using RENBEMEX.Controls;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridBindingTests
    {
        [Fact]
        public void FlexGridOnAFormShowsTheRowsOfABoundDataTable()
        {
            DataTable table = new DataTable("Orders");
            table.Columns.Add("Symbol", typeof(string));
            table.Columns.Add("Quantity", typeof(int));
            table.Rows.Add("ABC", 100);
            table.Rows.Add("XYZ", 250);
            table.Rows.Add("QRS", 75);

            using (Form form = new Form())
            {
                FlexGrid grid = new FlexGrid();
                grid.Dock = DockStyle.Fill;
                form.Controls.Add(grid);
                form.Show();

                grid.DataSource = table;
                Application.DoEvents();

                // Row 0 holds the captions, then one row per record.
                Assert.Equal(4, grid.VisibleRowCount);
                Assert.Equal(2, grid.VisibleColumnCount);
                Assert.Equal("Symbol", grid.Grid[0, 0]);
                Assert.Equal("XYZ", grid.Grid[2, "Symbol"]);
                Assert.Equal(250, grid.Grid[2, "Quantity"]);
                Assert.Equal(1, grid._ColNameIndex("Quantity"));

                grid.SetCurrCell(3, 0);
                Assert.Equal("QRS", grid.GetSelectedRowsColumnInfo("Symbol"));
                Assert.Equal(75, grid.CurrentRow["Quantity"]);

                // The grid follows the table.
                table.Rows.Add("NEW", 5);
                Assert.Equal(5, grid.VisibleRowCount);
            }
        }
    }
}
