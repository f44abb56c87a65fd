/*
 * Covers Convertor's header checks for the claim, membership and consignment layouts, the
 * rejection-code reader, and DIPDIS numbering. DIPDIS numbers are built from the date, a letter
 * and a counter taken from Configuration.Instance. The DIPDIS tests set the update date, the
 * counter and related settings on the shared configuration before each call. The last test also
 * points GenericFunctions.ApplicationPath at a TempFolder, where the encrypted counter file is
 * saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common;
using Navigator.Common;
using Xunit;

namespace Navigator.Conversion.Tests
{
    public class ValidationAndNumberingTests
    {
        private static readonly string NL = Environment.NewLine;

        [Fact]
        public void IsValidCSVHeader_TellsClaimAndMembershipLayoutsByColumnCountAndName()
        {
            using (var tmp = new TempFolder())
            {
                // The claim header has 31 columns starting with Service From Date, and the
                // membership header has 30 starting with Member Code. Checking either file against
                // another layout gives false.
                string claim = tmp.File("claim.csv", "Service From Date" + new string(',', 30), "x");
                string member = tmp.File("member.csv", "Member Code" + new string(',', 29));

                Assert.True(Convertor.IsValidCSVHeader(claim, "Claim"));
                Assert.True(Convertor.IsValidCSVHeader(member, "Membership"));
                Assert.False(Convertor.IsValidCSVHeader(member, "Claim"));
                Assert.False(Convertor.IsValidCSVHeader(claim, "IFN540"));
            }
        }

        /// <summary>
        /// Thirty-four column names; the fields named C&lt;n&gt; fill positions whose names the
        /// tests never change.
        /// </summary>
        private static readonly string ConsignmentHeader = string.Join(",", new[] { "CONID", "CONDTE", "CONTIM", "CUSACC", "CUSNAM", "CUSSTR", "C6", "CUSSUB", "CUSPOST", "C9", "CUSREF", "C11", "CUSINST", "C13", "C14", "C15", "C16", "CUSEMAIL", "AD1NAME", "C19", "AD1STRT", "C21", "C22", "C23", "AD1SURB", "AD1POST", "AD1PHON", "C27", "C28", "C29", "AD1EMAIL", "SRVTYP", "SRVVER", "SRVREG" });

        private static string Consignment(string id, string name)
        {
            string[] f = Enumerable.Repeat("v", 34).ToArray();
            // Sets the ID, an empty account, the name, date and time values at indexes 6 and 7,
            // and the value at index 33, leaving v in every other field.
            f[0] = id; f[3] = ""; f[4] = name; f[6] = "20240105"; f[7] = "10:30:00"; f[33] = "REG 1";
            return string.Join(",", f);
        }

        [Fact]
        public void IsValidCSVHeader_SplitsConsignmentLinesIntoValidAndInvalid()
        {
            string good = Consignment("1001", "Name");
            string bad = Consignment("1002", "AVeryLongCustomerName");
            var valid = new StringBuilder();
            var invalid = new StringBuilder();
            var result = new OperationResult(true);

            // This overload takes the file text itself. Lines that pass go to valid and lines that
            // fail go to invalid, each followed by a newline, and each failure adds a log entry
            // naming its line and column.
            bool ok = Convertor.IsValidCSVHeader(string.Join(NL, ConsignmentHeader, good, bad), "ConsignmentListRedBin", false, ref valid, ref invalid, ref result);

            Assert.True(ok);
            Assert.Equal(good + NL, valid.ToString());
            Assert.Equal(bad + NL, invalid.ToString());
            Assert.Equal("Line 3: column 5 must be a string of maximum length 13" + NL, result.Log.Last());
        }

        [Fact]
        public void IsValidCSVHeader_PutsTheWholeFileAsideOnAWrongHeader()
        {
            string text = ConsignmentHeader.Replace("CUSNAM", "NAME") + NL + Consignment("1001", "Name");
            var valid = new StringBuilder();
            var invalid = new StringBuilder();
            var result = new OperationResult(true);

            // A wrong header name moves the entire text, header included, into invalid unchanged
            // and returns false.
            Assert.False(Convertor.IsValidCSVHeader(text, "ConsignmentListRedBin", false, ref valid, ref invalid, ref result));
            Assert.Equal(text, invalid.ToString());
            Assert.Equal("", valid.ToString());
        }

        [Fact]
        public void GetAllRejectionCodes_ReadsTheCodesBesideTheExecutable()
        {
            // The codes file is read from Application.StartupPath. Each line gives its text before
            // " - ", and the final line break yields an extra empty entry.
            string file = Application.StartupPath + "\\CSEUCICRejections_Codes.txt";
            File.WriteAllText(file, "R01 - Wrong quantity\r\nR02 - Wrong price\r\n");
            try
            {
                Assert.Equal(new[] { "R01", "R02", "" }, Convertor.GetAllRejectionCodes());
            }
            finally
            {
                File.Delete(file);
            }
            // Once the file is gone, reading the codes raises FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => Convertor.GetAllRejectionCodes());
        }

        private static string Today { get { return DateTime.Now.ToString("yyyyMMdd"); } }

        [Fact]
        public void SaveDIPDIS_NumbersByDateLetterAndCounterAndRestartsOnANewDay()
        {
            string number;
            bool expired;
            Configuration.Instance.DIPDISUpdateDate = Today;
            // With the stored date equal to today, the counter advances from 41 to 42 and is
            // padded to seven digits after the date and the letter.
            Convertor.SaveDIPDIS(out number, false, "D", 41, out expired);
            Assert.Equal(Today + "D0000042", number);

            // An older stored date restarts numbering at 1, whatever the counter holds.
            Configuration.Instance.DIPDISUpdateDate = "19990101";
            Convertor.SaveDIPDIS(out number, false, "D", 41, out expired);
            Assert.Equal(Today + "D0000001", number);
            Assert.False(expired);
        }

        [Fact]
        public void SaveDIPDIS_ExpiresPastSevenDigits()
        {
            string number;
            bool expired;
            Configuration.Instance.DIPDISUpdateDate = Today;
            // 9999999 cannot advance within seven digits, so expired is set and the number comes
            // back empty.
            Convertor.SaveDIPDIS(out number, false, "D", 9999999, out expired);
            Assert.True(expired);
            Assert.Equal("", number);
        }

        [Fact]
        public void SetDIPDIS_FillsAnEmptyNumberAndSavesTheCounterEncrypted()
        {
            string applicationPath = GenericFunctions.ApplicationPath;
            using (var tmp = new TempFolder())
            {
                GenericFunctions.ApplicationPath = tmp.Path;
                Configuration.Instance.AutoDIPDIS = true;
                Configuration.Instance.DIPDISChar = "X";
                Configuration.Instance.DIPDISCounter = 6;
                Configuration.Instance.DIPDISUpdateDate = Today;
                string[] f = Enumerable.Range(0, 33).Select(n => "v" + n).ToArray();
                f[(int)Convertor.enumColCSV.DIPDISNo] = "";

                // SetDIPDIS fills the empty DIPDISNo field with today's date, X and 0000007,
                // leaves the other fields as they were, and raises the counter to 7.
                string row = Convertor.SetDIPDIS(string.Join(",", f));

                f[(int)Convertor.enumColCSV.DIPDISNo] = Today + "X0000007";
                Assert.Equal(string.Join(",", f), row);
                Assert.Equal(7, Configuration.Instance.DIPDISCounter);
                string file = tmp.Path + "\\OBVATOOffline.xml";
                // The saved XML contains no readable number. EncryptedXMLReader decodes its first
                // entry, and as ASCII text that entry shows the new counter and number.
                Assert.DoesNotContain("X0000007", File.ReadAllText(file));
                string saved = Encoding.ASCII.GetString((byte[])new EncryptedXMLReader(file).Read()[0]);
                Assert.Contains("<CurrentCounter>7</CurrentCounter><DIPDISNumberMessage>" + Today + "X0000007</DIPDISNumberMessage>", saved);
                // Restores the shared settings changed above, so later tests see the earlier
                // values.
                Configuration.Instance.AutoDIPDIS = false;
                GenericFunctions.ApplicationPath = applicationPath;
            }
        }
    }
}
