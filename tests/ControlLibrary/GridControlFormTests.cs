/*
 * Shows a GridControl on an interactive base form and checks that a bound table or DataView
 * appears in the underlying flex grid, where row 0 holds the column captions. GridForm docks the
 * grid in the form's control panel and sets ShowMessageBoxOnCLosing to false before the test
 * closes the form.
 */
using System.Data;
using System.Windows.Forms;
using BaseForms;
using C1.Win.C1FlexGrid;
using ControlLibrary;
using Xunit;

namespace Tests
{
    public class GridControlFormTests
    {
        private class GridForm : BaseFormInteractive
        {
            public readonly GridControl Grid = new GridControl();

            public GridForm()
            {
                Grid.Dock = DockStyle.Fill;
                panelControls.Controls.Add(Grid);
                ShowMessageBoxOnCLosing = false;
            }
        }

        [Fact]
        public void GridControlOnInteractiveFormShowsTheBoundRows()
        {
            DataTable table = new DataTable("Orders");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Qty", typeof(int));
            table.Rows.Add("Alpha", 1);
            table.Rows.Add("Beta", 2);
            table.Rows.Add("Gamma", 3);

            using (GridForm form = new GridForm())
            {
                form.Show();
                form.Grid.DataSource = table;
                // Pending messages are processed so the grid reflects the new source before it is
                // read.
                Application.DoEvents();

                C1FlexGrid grid = form.Grid.FlexDataGrid.Grid;
                Assert.Equal(3, form.Grid.RecordCount);
                // The grid has four rows: the caption row plus three data rows. RecordCount counts
                // only the data rows.
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal(new object[] { "Name", "Qty" }, new object[] { grid[0, 0], grid[0, 1] });
                Assert.Equal(new object[] { "Alpha", 1, "Beta", 2, "Gamma", 3 },
                    new object[] { grid[1, 0], grid[1, 1], grid[2, 0], grid[2, 1], grid[3, 0], grid[3, 1] });

                // A DataView is paged as it stands, with its own filter.
                form.Grid.DataSource = new DataView(table, "Qty > 1", "Qty DESC", DataViewRowState.CurrentRows);
                Application.DoEvents();
                // The view's filter keeps Beta and Gamma, and its descending sort puts Gamma
                // first. RecordCount follows the view at 2, and the grid has 3 rows.
                Assert.Equal(new object[] { 2, 3, "Gamma", "Beta" }, new object[] { form.Grid.RecordCount, grid.Rows.Count, grid[1, 0], grid[2, 0] });
                form.Close();
            }
        }
    }
}
