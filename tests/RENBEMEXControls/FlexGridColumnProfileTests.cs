/*
 * Checks the column profile, whose CheckedListBox decides which grid columns are shown and in what
 * order. One test drives the dialog by registering a WhenDialogShows callback before
 * ShowColumnProfile opens it. The others call _comProfile and PopulateColumnProfile directly.
 * Shown joins the names in SelectedColumnsInfo so that both membership and order compare as one
 * string.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;
using RENBEMEX.Controls;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridColumnProfileTests
    {
        /// <summary>
        /// Each name is followed by a space, so Symbol and Side give "Symbol Side ".
        /// </summary>
        private static string Shown(FlexGrid g)
        {
            string s = "";
            foreach (FlexGridColumn c in g.SelectedColumnsInfo) s += c.Name + " ";
            return s;
        }

        [Fact]
        public void TheDefineReportDialogHidesAnUncheckedColumn()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                string items = null;
                // The callback records the item and checked counts, unchecks item 1, Qty, and
                // accepts the dialog itself.
                GridForm.WhenDialogShows(dialog =>
                {
                    CheckedListBox list = f.Grid._comProfile.chkColumns;
                    items = list.Items.Count + ":" + list.CheckedItems.Count;
                    list.SetItemChecked(1, false);
                    dialog.AcceptButton.PerformClick();
                });
                f.Grid.ShowColumnProfile();
                Assert.Equal("3:3", items);
                // An unchecked column is expected to get zero width, join HiddenColumns and drop
                // out of SelectedColumnsInfo.
                Assert.Equal(0, f.Grid.Grid.Cols["Qty"].Width);
                Assert.True(f.Grid.IsHiddenColumn("Qty"));
                Assert.Equal(new ArrayList { "Qty" }, f.Grid.HiddenColumns);
                Assert.Equal("Symbol Side ", Shown(f.Grid));
            }
        }

        [Fact]
        public void AMandatoryColumnCannotBeUnchecked()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                // After MandatoryColumns is set the list is refilled. Unchecking Qty at item 1 is
                // then expected to leave it checked.
                f.Grid._comProfile.MandatoryColumns = new[] { "Qty" };
                f.Grid.PopulateColumnProfile();
                f.Grid._comProfile.chkColumns.SetItemChecked(1, false);
                Assert.True(f.Grid._comProfile.chkColumns.GetItemChecked(1));
            }
        }

        [Fact]
        public void AllTimeHiddenAndPrefixedColumnsAreKeptOutOfView()
        {
            DataTable t = GridForm.Orders();
            // The hidden-name prefix is a hidden string: the marker S14.
            t.Columns.Add("S14Key", typeof(int));
            using (GridForm f = new GridForm())
            {
                // Set before the source is assigned, so the binding lays out Side as hidden.
                f.Grid.AllTimeHiddenColumns = new ArrayList { "Side" };
                f.Grid.DataSource = t;
                // Both the prefixed column and the all-time hidden one are expected at zero width,
                // yet Side may still be listed in the profile.
                Assert.Equal(0, f.Grid.Grid.Cols["S14Key"].Width);
                Assert.Equal(0, f.Grid.Grid.Cols["Side"].Width);
                Assert.True(f.Grid.CanListInColumnProfile("Side"));
                f.Grid.PopulateColumnProfile();
                // The table has four columns and the list three: with Side allowed, the prefixed
                // column is the one kept out.
                Assert.Equal(3, f.Grid._comProfile.chkColumns.Items.Count);
            }
        }

        [Fact]
        public void ShufflePositionMovesAColumnAndSavedInfoRestoresALayout()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                // Moves the column at the third place to the first, as the expected order shows:
                // Symbol Qty Side becomes Side Symbol Qty.
                f.Grid._comProfile.ShufflePosition(0, 2);
                Assert.Equal("Side Symbol Qty ", Shown(f.Grid));
                Assert.Equal(0, f.Grid.Grid.Cols["Side"].Index);

                // The layout is saved after the first move and changed by a second. Assigning the
                // saved array and calling UpdateGridView must bring Side back to index 0.
                FlexGridColumn[] saved = f.Grid.SaveColumnInfo();
                f.Grid._comProfile.ShufflePosition(0, 2);
                Assert.Equal("Qty Side Symbol ", Shown(f.Grid));
                f.Grid.SelectedColumnsInfo = saved;
                f.Grid.UpdateGridView();
                Assert.Equal(0, f.Grid.Grid.Cols["Side"].Index);
            }
        }
    }
}
