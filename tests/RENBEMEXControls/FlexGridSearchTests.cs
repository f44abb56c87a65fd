/*
 * Checks the grid's type-ahead search. With AllowSearch on, key-ups sent through GridForm.Raise
 * move the current row to the first record whose search column starts with the typed letters. With
 * it off, keys leave the current row where it is.
 */
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridSearchTests
    {
        [Fact]
        public void TypingLettersMovesToTheFirstRowWhoseSearchColumnStartsWithThem()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                f.Grid.ColSearchName = "Symbol";
                f.Grid.AllowSearch = true;
                // Reading the setting leaves the search on.
                Assert.True(f.Grid.AllowSearch);
                // Orders lists ABC, XYZ, QRS in that order, so Q lands on QRS.
                GridForm.Raise(f.Grid.Grid, "OnKeyUp", new KeyEventArgs(Keys.Q));
                Assert.Equal("QRS", f.Grid.CurrentRow["Symbol"]);
                // The typed text is now "QR", which QRS still matches, so the row does not move.
                GridForm.Raise(f.Grid.Grid, "OnKeyUp", new KeyEventArgs(Keys.R));
                Assert.Equal("QRS", f.Grid.CurrentRow["Symbol"]);
                // "QRX" matches nothing: the row stays and the typed text starts again.
                GridForm.Raise(f.Grid.Grid, "OnKeyUp", new KeyEventArgs(Keys.X));
                // After the restart, this second X stands alone and matches XYZ.
                GridForm.Raise(f.Grid.Grid, "OnKeyUp", new KeyEventArgs(Keys.X));
                Assert.Equal("XYZ", f.Grid.CurrentRow["Symbol"]);
            }
        }

        [Fact]
        public void WithoutASearchColumnTheGridSearchesFromTheTopAndOffMeansOff()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                f.Grid.AllowSearch = true;
                // With no ColSearchName set, turning search on sets the grid's own AutoSearch to
                // FromTop.
                Assert.Equal(C1.Win.C1FlexGrid.AutoSearchEnum.FromTop, f.Grid.Grid.AutoSearch);
                f.Grid.ColSearchName = "Symbol";
                f.Grid.AllowSearch = false;
                Assert.False(f.Grid.AllowSearch);
                GridForm.Raise(f.Grid.Grid, "OnKeyUp", new KeyEventArgs(Keys.Q));
                // Search is off, so the first record, ABC, stays current.
                Assert.Equal("ABC", f.Grid.CurrentRow["Symbol"]);
            }
        }
    }
}
