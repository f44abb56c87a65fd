/*
 * Checks what a FlexGrid on a shown form displays when bound to a DataTable, to a filtered and
 * sorted DataView, or rebound to a table with other columns. Each test sets data through the
 * wrapper and reads it back either from the inner C1FlexGrid exposed as Grid or from the wrapper's
 * own helpers. In the inner grid, row 0 is the caption row, so the first record sits at row 1. The
 * tests also cover table-style settings, redraw switching, unloading and the unbound state.
 */
using System.Data;
using System.Windows.Forms;
using RENBEMEX.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these forms and the static
    /// cross-thread flag are never touched by two tests at once.
    /// </summary>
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
                // Pumps pending window messages so the grid can finish laying out the new binding
                // before it is read.
                Application.DoEvents();

                // Row 0 holds the captions, then one row per record.
                Assert.Equal(4, grid.VisibleRowCount);
                Assert.Equal(2, grid.VisibleColumnCount);
                Assert.Equal("Symbol", grid.Grid[0, 0]);
                // Row 2 is the second record, XYZ, because the caption row comes first.
                Assert.Equal("XYZ", grid.Grid[2, "Symbol"]);
                Assert.Equal(250, grid.Grid[2, "Quantity"]);
                // Expected to count the table's columns from 0, so Quantity, the second of two,
                // gives 1.
                Assert.Equal(1, grid._ColNameIndex("Quantity"));

                // Row 3 is the third record, QRS, so both reads that follow are expected to see
                // that record.
                grid.SetCurrCell(3, 0);
                Assert.Equal("QRS", grid.GetSelectedRowsColumnInfo("Symbol"));
                Assert.Equal(75, grid.CurrentRow["Quantity"]);

                // The grid follows the table.
                table.Rows.Add("NEW", 5);
                // No DoEvents is needed here: the count is expected to change as soon as the row
                // is added.
                Assert.Equal(5, grid.VisibleRowCount);
            }
        }

        [Fact]
        public void ADataViewIsShownInItsOrderWithTheTableStyleApplied()
        {
            using (GridForm f = new GridForm())
            {
                int changed = 0;
                f.Grid.DataSourceChanged += delegate { changed++; };
                // The filter drops QRS because 75 is not above 80, and the sort puts 250 before
                // 100.
                f.Grid.DataSource = new DataView(GridForm.Orders(), "Qty > 80", "Qty DESC", DataViewRowState.CurrentRows);
                Assert.Equal(1, changed);
                Assert.Equal("Qty,250,100", f.Column("Qty"));
                // The filter removes rows only, so all three table columns are still counted.
                Assert.Equal(3, f.Grid.GetColumnCount());
                Assert.Equal(-1, f.Grid.GetColumnIndex("Missing"));

                f.Grid.ColumnCaption("Qty", "Quantity");
                f.Grid.DefaultTableStyle.GridColumnStyles["Qty"].Format = "N2";
                f.Grid.DefaultTableStyle.GridColumnStyles["Symbol"].Width = 40;
                f.Grid.DefaultTableStyle.AllowSorting = true;
                f.Grid.DefaultTableStyle.HideGridLine = true;
                f.Grid.BackgroundColor = System.Drawing.Color.Ivory;
                // The caption is replaced and N2 gives each quantity two decimals.
                Assert.Equal("Quantity,250.00,100.00", f.Column("Qty"));
                Assert.Equal(40, f.Grid.Grid.Cols["Symbol"].Width);
                // AllowSorting on the table style becomes single-column sorting in the inner grid.
                Assert.Equal(C1.Win.C1FlexGrid.AllowSortingEnum.SingleColumn, f.Grid.Grid.AllowSorting);
                Assert.Equal(C1.Win.C1FlexGrid.BorderStyleEnum.None, f.Grid.Grid.Styles.Normal.Border.Style);
                Assert.Equal(System.Drawing.Color.Ivory, f.Grid.DefaultTableStyle.BackColor);

                f.Grid._Redraw = false;
                Assert.False(f.Grid.Grid.Redraw);
                // Fit2Size widens a column to its longest text and turns drawing back on.
                ((DataView)f.Grid.DataSource).Table.Rows.Add("A very long symbol name indeed", 90, "B");
                f.Grid.AutoSize();
                Assert.True(f.Grid.Grid.Cols["Symbol"].Width > 150);
                Assert.True(f.Grid._Redraw);
                // Called from another thread, Fit turns drawing on from the form's thread only.
                f.Grid._Redraw = false;
                bool check = Control.CheckForIllegalCrossThreadCalls;
                // Set to true so that any direct touch of the form from the worker thread throws,
                // and the exception then comes back out of Wait.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    System.Threading.Tasks.Task fit = System.Threading.Tasks.Task.Run(() => f.Grid.Fit(null, null));
                    while (!fit.IsCompleted) Application.DoEvents();
                    fit.Wait();
                }
                finally { Control.CheckForIllegalCrossThreadCalls = check; }
                Assert.True(f.Grid._Redraw);

                f.Grid.UnloadGrid();
                // Unloading is expected to clear both the groups and the profile.
                Assert.Null(f.Grid.Groups);
                Assert.Null(f.Grid._comProfile);
            }
        }

        [Fact]
        public void RebindingATableWithOtherColumnsShowsTheNewColumns()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                DataTable other = new DataTable();
                other.Columns.Add("Account", typeof(string));
                other.Columns.Add("Balance", typeof(decimal));
                other.Rows.Add("X1", 1.5m);
                f.Grid.DataSource = other;
                // Positive widths show that the columns of the newly bound table were laid out.
                Assert.True(f.Grid.Grid.Cols["Account"].Width > 0);
                Assert.True(f.Grid.Grid.Cols["Balance"].Width > 0);
            }
        }

        [Fact]
        public void RowHeadersVisibleFalseHidesTheRowHeaderColumnAndTrueLeavesTheColumnsAlone()
        {
            using (GridForm f = new GridForm())
            {
                // The constructor sets it to false: the unbound grid's header column is hidden.
                Assert.Equal(0, f.Grid.Grid.Cols[0].Width);
                f.Grid.DataSource = GridForm.Orders();
                int width = f.Grid.Grid.Cols[0].Width;
                f.Grid.RowHeadersVisible = true;
                // Turning headers on is expected to leave the width that binding gave column 0
                // unchanged.
                Assert.Equal(width, f.Grid.Grid.Cols[0].Width);
                Assert.True(width > 0);
            }
        }

        [Fact]
        public void AnUnboundGridHasNoCurrentRowAndNoColumnCount()
        {
            using (GridForm f = new GridForm())
            {
                Assert.Null(f.Grid.CurrentRow);
                // With no data source the count is -1 rather than 0.
                Assert.Equal(-1, f.Grid.GetColumnCount());
                Assert.Null(f.Grid.SaveColumnInfo());
            }
        }
    }
}
