/*
 * Checks how a FlexGrid writes its contents to a file: Save writes tab-separated lines and skips
 * hidden columns, and SendTo chooses the separator from an extension or refuses it. SaveContentsAs
 * is driven through its modal save dialog by timers that act once that dialog is open. Every test
 * removes its file in a finally block.
 */
using System.Collections;
using System.IO;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridExportTests
    {
        [Fact]
        public void SaveWritesTheGridAsTabSeparatedLinesWithoutHiddenColumns()
        {
            // GetTempFileName creates an empty file, so the saves below overwrite an existing
            // file.
            string file = Path.GetTempFileName();
            try
            {
                System.Data.DataTable t = GridForm.Orders();
                // The first save is expected to leave out this extra column even though no hidden
                // list has been set.
                t.Columns.Add("S14Key", typeof(int));
                using (GridForm f = new GridForm(t))
                {
                    f.Grid.Save(file, f.Grid);
                    // Each cell is followed by a tab, including the last one, and the caption line
                    // comes first.
                    Assert.Equal(new[] { "Symbol\tQty\tSide\t", "ABC\t100\tB\t", "XYZ\t250\tS\t", "QRS\t75\tB\t" }, File.ReadAllLines(file));
                    f.Grid.HiddenColumns = new ArrayList { "Qty" };
                    f.Grid.Save(file, f.Grid);
                    // With a list holding only Qty, Qty is left out and S14Key is written, so the
                    // list takes the place of the default hidden set.
                    Assert.Equal("Symbol\tSide\tS14Key\t", File.ReadAllLines(file)[0]);
                }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void SendToSavesHtmAsTabAndXmlAsCommaSeparatedTextAndRefusesOtherTypes()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (GridForm f = new GridForm(GridForm.Orders()))
                {
                    Assert.True(f.Grid.SendTo(file, ".htm"));
                    // Unlike Save, this line has no trailing tab.
                    Assert.Equal("Symbol\tQty\tSide", File.ReadAllLines(file)[0]);
                    // The upper-case extension with a trailing space is still accepted.
                    Assert.True(f.Grid.SendTo(file, ".XML "));
                    Assert.Equal("XYZ,250,S", File.ReadAllLines(file)[2]);
                    // Deleting the file first means the File.Exists check below can only pass if
                    // nothing was written.
                    File.Delete(file);
                    Assert.False(f.Grid.SendTo(file, ".pdf"));
                    Assert.False(File.Exists(file));
                }
            }
            finally { File.Delete(file); }
        }

        /// <summary>
        /// Depth-first search of the control tree for the first control whose Text matches, or null
        /// if none does.
        /// </summary>
        private static System.Windows.Forms.Control Find(System.Windows.Forms.Control parent, string text)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                if (c.Text == text) return c;
                System.Windows.Forms.Control found = Find(c, text);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void SaveContentsAsOffersTheInitialFileNameAndSavesTheChosenFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "flexgrid-export.xls");
            // Removes any file left from an earlier run, so only this save can make the read below
            // pass.
            File.Delete(file);
            try
            {
                using (GridForm f = new GridForm(GridForm.Orders()))
                {
                    bool offered = false;
                    f.Grid.InitialFileName = "orders-export";
                    // SaveContentsAs blocks in the modal dialog, so the timer runs this action
                    // from the dialog's own message loop.
                    GridForm.WhenDialogShows(dialog =>
                    {
                        System.Windows.Forms.Control name = Find(dialog, "orders-export");
                        offered = name != null;
                        name.Text = file;
                        dialog.AcceptButton.PerformClick();
                    });
                    f.Grid.SaveContentsAs();
                    Assert.True(offered);
                    Assert.Equal("ABC\t100\tB\t", File.ReadAllLines(file)[1]);

                    // A save that fails is told in a message box.
                    bool told = false;
                    System.Windows.Forms.Timer box = null;
                    GridForm.WhenDialogShows(dialog =>
                    {
                        // The folder does not exist, so the write after accepting the dialog is
                        // expected to fail.
                        Find(dialog, "orders-export").Text = Path.Combine(Path.GetTempPath(), "missing-folder", "x.xls");
                        // Armed before clicking OK, because the message box also opens modally
                        // while SaveContentsAs is still running.
                        box = GridForm.WhenDialogShows(message => { told = true; message.Close(); });
                        dialog.AcceptButton.PerformClick();
                    });
                    f.Grid.SaveContentsAs();
                    box.Dispose();
                    Assert.True(told);
                }
            }
            finally { File.Delete(file); }
        }
    }
}
