/*
 * Checks the text CopyContentsToClipBoard puts on the clipboard: a caption line, then one line per
 * row, with every cell followed by a tab. Copied clears the clipboard and starts the copy. It then
 * polls up to 50 times, 20 ms apart with messages pumped, until text appears, and replaces line
 * breaks with bars so a whole copy compares as one string.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridClipboardTests
    {
        /// <summary>
        /// Two of the three trades have a null date, so the output for an empty date is covered.
        /// </summary>
        private static DataTable Trades()
        {
            DataTable t = new DataTable();
            t.Columns.Add("Symbol", typeof(string));
            t.Columns.Add("When", typeof(DateTime));
            t.Columns.Add("Qty", typeof(int));
            t.Rows.Add("ABC", new DateTime(2020, 1, 2), 5);
            t.Rows.Add("XYZ", DBNull.Value, 7);
            t.Rows.Add("QRS", DBNull.Value, 1);
            return t;
        }

        /// <summary>The copy runs on its own thread; waits for its text on the clipboard.</summary>
        private static string Copied(GridForm f)
        {
            // Clearing first means ContainsText only turns true once this copy's text has arrived.
            Clipboard.Clear();
            f.Grid.CopyContentsToClipBoard();
            for (int i = 0; i < 50 && !Clipboard.ContainsText(); i++) { Application.DoEvents(); Thread.Sleep(20); }
            return Clipboard.GetText().Replace(Environment.NewLine, "|");
        }

        [Fact]
        public void TheRowsOfADataViewAreCopiedAsTabSeparatedTextWithEmptyDates()
        {
            // The filter keeps Qty 5 and 7, sorted descending, so XYZ comes before ABC and QRS is
            // left out.
            using (GridForm f = new GridForm(new DataView(Trades(), "Qty > 2", "Qty DESC", DataViewRowState.CurrentRows)))
            {
                // A set date is expected as its long date string in the current culture, and a
                // null date as an empty cell.
                string date = new DateTime(2020, 1, 2).ToLongDateString();
                Assert.Equal("Symbol\tWhen\tQty\t|XYZ\t\t7\t|ABC\t" + date + "\t5\t|", Copied(f));
            }
        }

        [Fact]
        public void HiddenColumnsAreLeftOutAndDatesTakeTheHiddenFormat()
        {
            using (GridForm f = new GridForm(Trades()))
            {
                f.Grid.HiddenColumns = new ArrayList { "Qty" };
                // The date format is a hidden string, so a date shows as its marker.
                Assert.Equal("Symbol\tWhen\t|ABC\tS554\t|XYZ\t\t|QRS\t\t|", Copied(f));
                // With CopyHiddenColumn on, Qty is copied again despite being listed in
                // HiddenColumns.
                f.Grid.CopyHiddenColumn = true;
                Assert.StartsWith("Symbol\tWhen\tQty\t|", Copied(f));
            }
        }

        [Fact]
        public void ASourceThatIsNoTableIsCopiedAsTheGridShowsIt()
        {
            // The view is given 2 over three Orders rows and, as the expected text shows, yields
            // only ABC and XYZ. The copy keeps Side and leaves out the hidden Qty.
            using (GridForm f = new GridForm(new ControlLibrary.CustomDataView(GridForm.Orders(), 2)))
            {
                f.Grid.HiddenColumns = new ArrayList { "Qty" };
                Assert.Equal("Symbol\tSide\t|ABC\tB\t|XYZ\tS\t|", Copied(f));
            }
        }
    }
}
