using System;
using System.IO;
using System.Linq;
using System.Xml;
using Common;
using Navigator.Common;
using Xunit;

namespace Navigator.Conversion.Tests
{
    /// <summary>CSV to ISO 15022 report files: no licence is loaded, so every sender is refused.</summary>
    public class CsvToIsoTests
    {
        internal static readonly string Header598 = string.Join(",", Enumerable.Range(1, 29).Select(n => "COLUMN_" + n.ToString("00")));
        internal static readonly string Header33 = string.Join(",", Enum.GetNames(typeof(Convertor.enumColCSV)).Take(33));

        /// <summary>A 598-layout row (29 fields) with the status and the sender (FHSebiNo) given.</summary>
        internal static string Row598(string status, string sender)
        {
            string[] f = Enumerable.Range(0, 29).Select(n => "v" + n).ToArray();
            f[(int)Convertor.enumColCSV598.Status] = status;
            f[(int)Convertor.enumColCSV598.FHSebiNo] = sender;
            f[(int)Convertor.enumColCSV598.AcceptReject] = "A";
            return string.Join(",", f);
        }

        internal static string Row33(string sender)
        {
            string[] f = Enumerable.Range(0, 33).Select(n => "v" + n).ToArray();
            f[(int)Convertor.enumColCSV.Status] = "ORDER";
            f[(int)Convertor.enumColCSV.FHSebiNo] = sender;
            f[(int)Convertor.enumColCSV.AcceptReject] = "A";
            return string.Join(",", f);
        }

        private static string Today { get { return DateTime.Now.ToString("yyyyMMdd"); } }

        [Fact]
        public void Create598FileISO_WritesUnlicensedSenderToDatedRejectsFileUnderTheHeader()
        {
            using (var tmp = new TempFolder())
            {
                Configuration.Instance.OutputFolderPath = tmp.Path + "\\out";
                string row = Row598("STATUS_A", "INF0001");
                string csv = tmp.File("deals.csv", Header598, row);
                var result = new OperationResult(true);

                Convertor.Create598FileISO(csv, tmp.Path + "\\deals.598", ref result, false);

                Assert.False(result.Success);
                Assert.Contains("Row 1 : Sender is not registered", result.Message);
                string reject = tmp.Files().Single();
                Assert.StartsWith("out/" + Today + "/deals_" + Today + "_", reject);
                Assert.Equal(new[] { Header598, row, "", "" }, File.ReadAllText(Path.Combine(tmp.Path, reject)).Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            }
        }

        [Fact]
        public void Create598FileISO_BadHeaderRejectsEveryLineOnce()
        {
            using (var tmp = new TempFolder())
            {
                Configuration.Instance.OutputFolderPath = tmp.Path + "\\out";
                string header = Header598.Replace("COLUMN_02", "X");
                string row = Row598("STATUS_A", "INF0001");
                string csv = tmp.File("deals.csv", header, row);
                var result = new OperationResult(true);

                Convertor.Create598FileISO(csv, tmp.Path + "\\deals.598", ref result, false);

                Assert.StartsWith("Invalid File Format", result.Message);
                Assert.Equal(new[] { header, header, row, "", "" }, File.ReadAllText(Path.Combine(tmp.Path, tmp.Files().Single())).Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            }
        }

        [Fact]
        public void Create598File_SkipsMandateUploadRowsAndKeepsTheFailedCsvOnUpload()
        {
            using (var tmp = new TempFolder())
            {
                Configuration.Instance.UploadFolder = tmp.Path + "\\up";
                Configuration.Instance.UploadHistoryFolder = tmp.Path + "\\hist";
                string csv = tmp.File("deals.csv", Header598, Row598("Mandate-Upload", "INF0001"));
                var result = new OperationResult(true);

                Convertor.Create598File(csv, ref result, true);

                Assert.False(result.Success);
                Assert.StartsWith("File should have atleast one data row", result.Message);
                Assert.StartsWith("hist/" + Today + "_failed/deals_" + Today + "_", tmp.Files().Single());
            }
        }

        [Fact]
        public void Create59854xFileISO_WritesUnlicensedSenderToRejectsFileNamedWithMarkers()
        {
            using (var tmp = new TempFolder())
            {
                Configuration.Instance.OutputFolderPath = tmp.Path + "\\out";
                string row = Row33("INF0001");
                string csv = tmp.File("orders.csv", Header33, row);
                var result = new OperationResult(true);

                Convertor.Create59854xFileISO(csv, tmp.Path + "\\orders.iso", ref result, false);

                Assert.False(result.Success);
                Assert.Contains("Sender is not licensed in row 1. No valid row found.", result.Message);
                string reject = tmp.Files().Single();
                // Folder, separators and date formats are hidden strings: the name is made of their markers.
                Assert.Equal("outS29798S29804S29824S29908ordersS29854S29860S29880S29886.csv", reject);
                Assert.Equal(new[] { Header33, row, "", "" }, File.ReadAllText(Path.Combine(tmp.Path, reject)).Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            }
        }

        [Fact]
        public void Create59854xFileISO_BadHeaderRejectsEveryLineOnce()
        {
            using (var tmp = new TempFolder())
            {
                Configuration.Instance.OutputFolderPath = tmp.Path + "\\out";
                string header = Header33.Replace("Broker,", "X,");
                string row = Row33("INF0001");
                string csv = tmp.File("orders.csv", header, row);
                var result = new OperationResult(true);

                Convertor.Create59854xFileISO(csv, tmp.Path + "\\orders.iso", ref result, false);

                Assert.StartsWith("Invalid CSV header.", result.Message);
                Assert.Equal(new[] { header, header, row, "", "" }, File.ReadAllText(Path.Combine(tmp.Path, tmp.Files().Single())).Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            }
        }

        [Fact]
        public void Create54xFile_StopsOnTheHiddenHeaderAndKeepsTheFailedCsvOnUpload()
        {
            using (var tmp = new TempFolder())
            {
                Configuration.Instance.OutputFolderPath = tmp.Path + "\\out";
                Configuration.Instance.UploadFolder = tmp.Path + "\\up";
                string csv = tmp.File("orders.csv", string.Join(",", Header33.Split(',').Take(30)), string.Join(",", Row33("INF0001").Split(',').Take(30)));
                var result = new OperationResult(true);

                Convertor.Create54xFile(csv, ref result, true);

                Assert.False(result.Success);
                Assert.StartsWith("S26498", result.Message);
                Assert.StartsWith("out/Failed/" + Today + "/orders_" + Today + "_", tmp.Files().Single());
            }
        }

        [Fact]
        public void Create54xFileISO_DoesNothingWithoutTheLicensedFunctions()
        {
            using (var tmp = new TempFolder())
            {
                Configuration.Instance.UploadFolder = tmp.Path + "\\up";
                string csv = tmp.File("orders.csv", Header33, Row33("INF0001"));
                var result = new OperationResult(true);

                Convertor.Create54xFileISO(csv, tmp.Path + "\\orders.iso", ref result, true);

                Assert.True(result.Success);
                Assert.Equal("", result.Message);
                Assert.Empty(tmp.Files());
            }
        }

        [Fact]
        public void ReadXML_BuildsTheTagsAMessageTypeIsWrittenWith()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<?xml version=\"1.0\"?><Root><Messages><Message type=\"IFN540\">"
                + "<Tag Type=\"Static\"><Qualifier>:16R:GENL</Qualifier></Tag>"
                + "<Tag Type=\"Content\" Separator=\"/\"><Qualifier>:36B::SETT//UNIT/</Qualifier><CSVColumn TagValue=\"7\" /><CSVColumn TagValue=\"8\" /></Tag>"
                + "<Tag Type=\"Content\"><Format>Amount</Format><CSVColumn TagValue=\"1\" /></Tag>"
                + "<Tag Type=\"Content\"><Qualifier>:70E::</Qualifier><CSVColumn TagValue=\"0\" IsNewLine=\"true\" /><CSVColumn TagValue=\"8\" Amount=\"true\" /></Tag>"
                + "</Message></Messages></Root>");

            Helper.Instance.ReadXML(doc);

            var tags = Helper.Instance.MessageTypes["IFN540"];
            string[] row = { "a", "12", "c", "d", "e", "f", "g", "100", "7.5" };
            Assert.Equal(new[] { "", "100/7.5", "12,", "a" + Environment.NewLine + "7,5<br/>" + Environment.NewLine }, tags.Select(t => t.GetValue(row)).ToArray());
            Assert.Equal(":36B::SETT//UNIT/", tags[1].Qualifier);
        }

        [Fact]
        public void CreateNewFileSet_StartsANewFileEveryFiftyRecords()
        {
            Assert.False(Convertor.CreateNewFileSet(50, 1));
            Assert.True(Convertor.CreateNewFileSet(51, 1));
            Assert.False(Convertor.CreateNewFileSet(100, 2));
        }
    }
}
