using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ControlLibrary;
using Xunit;

namespace Tests
{
    public class GridControlTests
    {
        private class GridHost : Form
        {
            public readonly GridControl Grid = new GridControl { Dock = DockStyle.Fill };
            public int Changes;

            public GridHost(Action<GridControl> before, DataTable table)
            {
                Controls.Add(Grid);
                Grid.GridChanged += (s, e) => Changes++;
                Show();
                if (before != null) before(Grid);
                Grid.DataSource = table;
                Changes = 0;
            }

            public C1FlexGrid Flex { get { return Grid.FlexDataGrid.Grid; } }

            public object First(int col) { return Flex[1, col]; }

            public ToolStripItem Item(string name) { return GridKit.Get<ToolStripItem>(Grid, name); }
        }

        [Fact]
        public void GridControlPagesSortsAndFiltersABoundTable()
        {
            using (GridHost f = new GridHost(null, GridKit.Table(25)))
            {
                Assert.Equal(new object[] { 25, 10, 11, "Id", "Name", 0 }, new object[] { f.Grid.RecordCount, f.Grid.Count, f.Flex.Rows.Count, f.Flex[0, 0], f.Flex[0, 1], f.First(0) });
                PageNavigator nav = GridKit.Get<PageNavigator>(f.Grid, "pageNavigator");
                GridKit.Click(GridKit.Get<Control>(nav, "btnNext"));
                Assert.Equal(new object[] { 10, 1 }, new object[] { f.First(0), f.Changes });

                // The sort orders the whole view: page 2 of 24..0 starts at 14.
                f.Grid.Sort("Id", SortFlags.Descending);
                Assert.Equal(14, f.First(0));
                f.Grid.ResetPage();
                f.Grid.UpdateGridView();
                Assert.Equal(24, f.First(0));

                f.Grid.AppendRowFilter = "Id < 15";
                Assert.Equal(new object[] { 15, 14, 5 }, new object[] { f.Grid.RecordCount, f.First(0), f.Changes });
                f.Close();
            }
        }

        [Fact]
        public void DefaultSortAppliesOnBindingAndSortTogglesOrFindsByCaption()
        {
            DataTable table = GridKit.Table(25);
            Action<GridControl> defaults = g =>
            {
                g.EligibleForDefaultSort = true;
                g.ColumnNameForDefaultsort = "Id";
                g.DefaultSortFlag = SortFlags.Descending;
            };
            using (GridHost f = new GridHost(defaults, table))
            {
                Assert.Equal(24, f.First(0));
                f.Flex.Cols[1].Caption = "Customer";
                f.Grid.Sort(0);
                Assert.Equal(0, f.First(0));
                f.Grid.Sort(0);
                Assert.Equal(24, f.First(0));
                f.Grid.Sort("Customer", SortFlags.Descending);
                Assert.Equal("N6", f.First(1));
                f.Grid.Sort("Missing", SortFlags.Ascending);
                f.Grid.Sort("", SortFlags.Ascending);
                Assert.Equal("N6", f.First(1));
                f.Close();
            }
        }

        [Fact]
        public void TheRightClickMenuCopiesTogglesSortAndGridLinesAndRestoresTheDefault()
        {
            Action<GridControl> defaults = g =>
            {
                g.EligibleForDefaultSort = true;
                g.ColumnNameForDefaultsort = "Id";
                g.DefaultSortFlag = SortFlags.Ascending;
            };
            using (GridHost f = new GridHost(defaults, GridKit.Table(3)))
            {
                ContextMenuStrip menu = f.Grid.ContextMenuStrip;
                string captions = "";
                foreach (ToolStripItem i in menu.Items) captions += i.Text + " ";
                Assert.Equal(" S928 S1002 S1094 S1194 S1258 S1334 S1414 ", captions);

                Clipboard.Clear();
                f.Item("sortDescendingMenuItem").PerformClick();
                for (int i = 0; i < 50 && !Clipboard.ContainsText(); i++) { Application.DoEvents(); Thread.Sleep(20); }
                Assert.Equal("Id\tName\t|0\tN0\t|1\tN1\t|2\tN2\t|", Clipboard.GetText().Replace(Environment.NewLine, "|"));

                f.Item("filterMenuItem").PerformClick();
                Assert.Equal(2, f.First(0));
                f.Item("clearFilterMenuItem").PerformClick();
                Assert.Equal(0, f.First(0));

                CellBorder border = f.Flex.Styles.Normal.Border;
                BorderDirEnum lines = border.Direction;
                f.Item("tsmiToggleGrids").PerformClick();
                Assert.Equal(lines ^ BorderDirEnum.Horizontal, border.Direction);
                f.Item("tsmiToggleGrids").PerformClick();
                Assert.Equal(lines, border.Direction);

                Column id = f.Flex.Cols[0];
                id.Width = 1;
                f.Item("showAllMenuItem").PerformClick();
                Assert.True(id.Width > 1);
                f.Close();
            }
        }

        [Fact]
        public void TheMenuOffersItsItemsOnAFocusedGridAndStaysShutWhileAColumnIsDragged()
        {
            using (GridHost f = new GridHost(null, GridKit.Table(3)))
            {
                ContextMenuStrip menu = f.Grid.ContextMenuStrip;
                Func<string> enabled = () =>
                {
                    string s = "";
                    foreach (string i in new[] { "sortDescendingMenuItem", "sortAscendingMenuItem", "clearSortMenuItem", "filterMenuItem", "clearFilterMenuItem", "tsmiToggleGrids" })
                        s += f.Item(i).Enabled ? "1" : "0";
                    return s;
                };
                // The user's right click: a right button release on the control's window.
                Action rightClick = () => GridKit.Call(typeof(Control), f.Grid, "WndProc", Message.Create(f.Grid.Handle, 0x205, IntPtr.Zero, (IntPtr)((5 << 16) | 5)));
                f.Activate();
                f.Flex.Focus();
                rightClick();
                Assert.Equal(new object[] { true, "111111", f.Grid }, new object[] { menu.Visible, enabled(), menu.SourceControl });
                menu.Close();
                // With no data cell selected, sorting by the selection is not offered.
                f.Flex.Select(-1, -1);
                rightClick();
                Assert.Equal("100011", enabled());
                menu.Close();

                f.Grid.FlexDataGrid.Dragger.Visible = true;
                rightClick();
                Assert.False(menu.Visible);
                f.Close();
            }
        }

        [Fact]
        public void FilterBySelectionStopsAtItsHiddenOperator()
        {
            using (GridHost f = new GridHost(null, GridKit.Table(3)))
            {
                f.Flex.Select(2, 0);
                SyntaxErrorException e = Assert.Throws<SyntaxErrorException>(() => f.Item("sortAscendingMenuItem").PerformClick());
                Assert.Contains("S242", e.Message);
                Assert.Equal(new[] { 0, 3 }, new[] { f.Grid.RowFilterStackCount, f.Grid.RecordCount });
                f.Close();
            }
        }

        [Fact]
        public void TheExportWritesTheWholeFilteredViewAndAFailedOneResetsTheCursor()
        {
            string path = Path.Combine(Path.GetTempPath(), "grid-tests-" + Guid.NewGuid().ToString("N") + ".txt");
            DataTable table = GridKit.Table(12);
            table.Rows[1]["Name"] = DBNull.Value;
            using (GridHost f = new GridHost(null, table))
            {
                f.Grid.AppendRowFilter = "Id < 2 OR Id > 10";
                // The dialog refuses its hidden filter text, and the refusal is swallowed: no file.
                f.Grid.InitialFileName = path;
                f.Grid.SaveContentsAs();
                Assert.False(File.Exists(path));

                GridKit.Call(typeof(GridControl), f.Grid, "SaveContentsInBackground", path);
                Assert.Equal("IdS466NameS46|0S466N0S466|1S466S466|11S466N4S466|", File.ReadAllText(path).Replace(Environment.NewLine, "|"));
                File.Delete(path);

                // A view whose columns stand in another order is written in the grid's order.
                DataTable other = new DataTable();
                other.Columns.Add("Name");
                other.Columns.Add("Id", typeof(int));
                other.Rows.Add("X", 1);
                GridKit.Call(typeof(GridControl), f.Grid, "ExportDataViewToFile", path, new CustomDataView(other, 10));
                Assert.Equal("IdS488NameS488|1S488XS488|", File.ReadAllText(path).Replace(Environment.NewLine, "|"));
                File.Delete(path);

                GridKit.Call(typeof(GridControl), f.Grid, "SaveContentsInBackground", Path.Combine(path, "none", "x.txt"));
                Assert.Equal(Cursors.Default, f.Flex.Cursor);
                f.Close();
            }
        }
    }
}
