/*
 * Runs the Excel-to-CSV jobs as far as their OLE DB provider error. It also tests the two writers
 * used around them: the deal conversion log, which writes one file per message, and
 * GenericFunctions.WriteDataTabletoCSV. Files go to TempFolder paths, and the needed
 * Configuration.Instance folders are set in each test.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Common;
using Navigator.Common;
using Xunit;

namespace Navigator.Conversion.Tests
{
    /// <summary>Excel is read through OLE DB's Excel provider, which Mono lacks: the jobs stop at Open.</summary>
    public class ExcelToCsvTests
    {
        private static readonly string NL = Environment.NewLine;

        [Fact]
        public void XLStoCSVFileConverter_NamesTheCsvBesideTheBookAndStopsAtTheProvider()
        {
            using (var tmp = new TempFolder())
            {
                string book = tmp.File("book.xlsx", "not a workbook");
                string csv;

                // The out parameter is set before the open fails, and the failure leaves no file
                // behind.
                IOperationResult result = Convertor.XLStoCSVFileConverter(book, out csv);

                Assert.False(result.Success);
                // The CSV path keeps the workbook's folder and name with a .csv extension, joined
                // with a backslash, so the expected text mixes separators.
                Assert.Equal(tmp.Path + "/in\\book.csv", csv);
                Assert.Equal("OleDb is not implemented.", result.ErrorMsg);
                Assert.Empty(tmp.Files());
            }
        }

        [Fact]
        public void DealXLStoCSVFileConverter_StopsAtTheProvider()
        {
            using (var tmp = new TempFolder())
            {
                Configuration.Instance.DealFormat = "MELDENO";
                // With DealFormat set, the deal job fails at the provider with the same text in
                // Message, and no file is written.
                IOperationResult result = Convertor.DealXLStoCSVFileConverter(tmp.File("deals.xlsx", "x"), tmp.Path + "\\deals.csv", true, 1);

                Assert.False(result.Success);
                Assert.Equal("OleDb is not implemented.", result.Message);
                Assert.Empty(tmp.Files());
            }
        }

        [Fact]
        public void WriteDealXLStoCSVLog_WritesEachMessageToItsOwnLogPerOutboxAndDay()
        {
            using (var tmp = new TempFolder())
            {
                Configuration.Instance.ErrorLogFolder = tmp.Path + "\\logs";
                Configuration.Instance.OBVATOFileConvpath = tmp.Path + "\\outbox";

                // Each call writes its own log, named with a new GUID, under logs/<outbox folder
                // name>/<dd_MM_yyyy>/.
                Convertor.WriteDealXLStoCSVLog("Account number not matched in row 2");
                Convertor.WriteDealXLStoCSVLog("Invalid deal date in row 3");

                string[] logs = tmp.Files();
                Assert.Equal(2, logs.Length);
                Assert.All(logs, log => Assert.Matches("^logs/outbox/" + DateTime.Now.ToString("dd_MM_yyyy") + "/DealXlstoCsv_[0-9a-f-]{36}_outbox\\.log$", log));
                // Substring(29) skips the timestamp and the " : " separator (26 plus 3
                // characters), so the two logs sort by their message text.
                string[] texts = logs.Select(log => File.ReadAllText(Path.Combine(tmp.Path, log))).OrderBy(text => text.Substring(29)).ToArray();
                // The timestamp has six fractional digits after a colon, and each line ends with
                // CRLF.
                Assert.Matches("^\\d{4}-\\d{2}-\\d{2} \\d{2}:\\d{2}:\\d{2}:\\d{6} : Account number not matched in row 2\r\n$", texts[0]);
                Assert.EndsWith(" : Invalid deal date in row 3\r\n", texts[1]);
            }
        }

        [Fact]
        public void WriteDataTabletoCSV_WritesTheHeaderOnceAndAppendsRows()
        {
            using (var tmp = new TempFolder())
            {
                var table = new DataTable();
                table.Columns.Add("DealNo");
                table.Columns.Add("Qty", typeof(int));
                table.Rows.Add("D1", 10);
                string csv = tmp.Path + "\\deals.csv";

                // The first call writes the header and the row. The second call appends only the
                // row, so the header appears once.
                Assert.True(GenericFunctions.WriteDataTabletoCSV(table, csv));
                Assert.True(GenericFunctions.WriteDataTabletoCSV(table, csv));

                Assert.Equal("DealNo,Qty" + NL + "D1,10" + NL + "D1,10" + NL, File.ReadAllText(tmp.Path + "/deals.csv"));
            }
        }
    }
}
