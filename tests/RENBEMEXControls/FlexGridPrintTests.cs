/*
 * Checks the grid's preview and print paths end to end. Each test builds a shown GridForm and
 * registers a callback with GridForm.WhenDialogShows before calling DoPreview or DoPrint, and that
 * callback drives the modal dialog the call opens. The callback has to be registered first because
 * the call does not return until its dialog closes.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridPrintTests
    {
        private static DataTable Rows(int count)
        {
            DataTable t = new DataTable();
            t.Columns.Add("Symbol", typeof(string));
            t.Columns.Add("Qty", typeof(int));
            // Row i holds "S" plus i and Qty i; for example, row 3 is S3, 3.
            for (int i = 0; i < count; i++) t.Rows.Add("S" + i, i);
            return t;
        }

        [Fact]
        public void ThePreviewShowsTheGridOnAsManyPagesAsItsRowsNeed()
        {
            using (GridForm f = new GridForm(Rows(150)))
            {
                int pages = 0;
                GridForm.WhenDialogShows(dialog =>
                {
                    // Printing the dialog's document through a PreviewPrintController renders the
                    // pages in memory, one PreviewPageInfo per page, with no printer involved.
                    PreviewPrintController pages2 = new PreviewPrintController();
                    PrintDocument document = ((PrintPreviewDialog)dialog).Document;
                    document.PrintController = pages2;
                    document.Print();
                    pages = pages2.GetPreviewPageInfo().Length;
                    dialog.Close();
                });
                f.Grid.DoPreview(true, true, "Title", "Heading", "");
                Assert.Equal(2, pages);
            }
        }

        [Fact]
        public void PrintingSendsTheGridToTheDefaultPrinter()
        {
            // .ci/run sets up CUPS with a cups-pdf queue; cups-pdf writes to ~/PDF.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Existing PDFs are counted so the new file can be told apart from earlier ones; a
            // missing folder counts as 0.
            int before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Length : 0;
            using (GridForm f = new GridForm(Rows(20)))
            {
                string printer = null;
                GridForm.WhenDialogShows(dialog =>
                {
                    printer = new PrinterSettings().PrinterName;
                    // Accepting the dialog prints to the default printer that new PrinterSettings
                    // names.
                    dialog.AcceptButton.PerformClick();
                });
                f.Grid.DoPrint(true, false, "Title", "Heading", "");
                Assert.False(string.IsNullOrEmpty(printer));
            }
            // The PDF appears later, so this polls up to 100 times at 100 ms (about 10 seconds)
            // until the folder holds more PDFs than before.
            for (int i = 0; i < 100 && (!Directory.Exists(folder) || Directory.GetFiles(folder, "*.pdf").Length == before); i++) Thread.Sleep(100);
            Assert.Equal(before + 1, Directory.GetFiles(folder, "*.pdf").Length);
        }
    }
}
