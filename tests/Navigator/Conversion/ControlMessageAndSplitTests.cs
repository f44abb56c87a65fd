using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common;
using Navigator.Common;
using Xunit;

namespace Navigator.Conversion.Tests
{
    public class ControlMessageAndSplitTests
    {
        private static readonly string NL = Environment.NewLine;
        private static readonly string ClientInfo = Path.Combine(Path.GetTempPath(), "client_info_test.txt");

        public ControlMessageAndSplitTests()
        {
            Convertor.ClientInfoFile = ClientInfo;
        }

        [Fact]
        public void CreateFile_GroupsLinesByCodeReportAndReferenceAfterMappingTheCode()
        {
            File.WriteAllText(ClientInfo, "7#9" + NL + "6#8");
            try
            {
                var result = new OperationResult(true);
                string text = Convertor.CreateFile(string.Join(NL, "a,b,c,5,R1,x,y,REF1", "a,b,c,7,R2,x,y,REF2", "a,b,c,5,R1,z,y,REF1"), "IFN540", ref result);

                Assert.Equal("a,b,c,05,R1,x,y,REF1" + NL + "a,b,c,05,R1,z,y,REF1" + NL + "a,b,c,09,R2,x,y,REF2" + NL, text);
                Assert.True(result.Success);
            }
            finally
            {
                File.Delete(ClientInfo);
            }
        }

        [Fact]
        public void CreateFile_RejectsTheBatchOnADateThatIsNoNumber()
        {
            File.WriteAllText(ClientInfo, "7#9");
            try
            {
                var result = new OperationResult(true);
                Assert.Equal("", Convertor.CreateFile(string.Join(NL, "a,b,c,5,R1,x,y,REF1", "a,b,c,5x,R1,x,y,REF1"), "IFN540", ref result));
                Assert.False(result.Success);
                Assert.Equal("Invalid date in line 2." + NL, result.Message);

                // A line too short to group fails the batch in both overloads.
                result = new OperationResult(true);
                Assert.Equal("", Convertor.CreateFile("a,b,c,5", "IFN540", ref result));
                Assert.False(result.Success);
                Assert.Contains("outside the bounds", result.Message);
                result = new OperationResult(true);
                var invalid = new StringBuilder();
                Assert.Equal("", Convertor.CreateFile("a,b,c,5", "IFN598", ref result, ref invalid));
                Assert.False(result.Success);
            }
            finally
            {
                File.Delete(ClientInfo);
            }
        }

        [Fact]
        public void CreateFile_Form598SetsAsideLinesWithoutADateInField14()
        {
            File.WriteAllText(ClientInfo, "5#4" + NL + "7#9");
            try
            {
                string good = "a,b,c,5,R1,x,y,REF1,8,9,10,11,12,13,3";
                string bad = "a,b,c,6,R1,x,y,REF1,8,9,10,11,12,13,xx";
                var result = new OperationResult(true);
                var invalid = new StringBuilder();

                string text = Convertor.CreateFile(string.Join(NL, good, bad), "IFN598", ref result, ref invalid);

                Assert.Equal("a,b,c,4,R1,x,y,REF1,8,9,10,11,12,13,03" + NL, text);
                Assert.Equal(bad + NL, invalid.ToString());
                Assert.Equal("Invalid date in line 2." + NL, result.Message);
            }
            finally
            {
                File.Delete(ClientInfo);
            }
        }

        [Fact]
        public void CreateFile_FailsWithoutTheClientCodeFile()
        {
            var result = new OperationResult(true);
            Assert.Equal("", Convertor.CreateFile("a,b,c,5,R1,x,y,REF1", "IFN540", ref result));
            Assert.False(result.Success);
            Assert.Contains("client_info_test.txt", result.Message);
        }

        private static string Message(string type, string sender, string party, string body)
        {
            return "{1:" + type + "}" + sender + "}" + party + "}" + NL + "{5:SCH1" + NL + body + NL;
        }

        [Fact]
        public void SpilFiles_RefusesAnUnlicensedSender()
        {
            var ex = Assert.Throws<Exception>(() => Convertor.SpilFiles(Message("IFN548", "SND1", "PTY1", ":16R:GENL"), true));
            Assert.Equal("Unable to spilt the file.Sender BIC Code is not configured in the system.!", ex.Message);
        }

        [Fact]
        public void OBVATOFileConverter_WritesEachSenderAndPartyGroupToItsFile()
        {
            using (var tmp = new TempFolder())
            {
                string data = tmp.File("batch.txt", Message("IFN540", "SND1", "PTY1", ":16R:A") + Message("IFN541", "SND1", "PTY2", ":16R:B") + Message("IFN540", "SND1", "PTY1", ":16R:C"));

                IOperationResult result = Convertor.OBVATOFileConverter(data, tmp.Path + "\\out", true, 3);

                Assert.True(result.Success);
                string hour = DateTime.Now.ToString("yyyyMMddHH");
                Assert.Equal(new[] { "out/" + hour + "iPTY1IFN540_SND1_PTY1_OBVATO_3_1.txt", "out/" + hour + "iPTY2IFN541_SND1_PTY2_OBVATO_3_2.txt" }, tmp.Files());
                Assert.Equal("IFN540}SND1}PTY1}" + NL + "{5:SCH1" + NL + ":16R:A" + NL + "-}" + NL + "IFN540}SND1}PTY1}" + NL + "{5:SCH1" + NL + ":16R:C" + NL + "-}" + NL,
                    File.ReadAllText(Path.Combine(tmp.Path, tmp.Files()[0])));
            }
        }

        [Fact]
        public void OBVATOFileConverter_WritesEachBatchOfFiftyToAFileOfItsOwn()
        {
            using (var tmp = new TempFolder())
            {
                string data = tmp.File("batch.txt", string.Concat(Enumerable.Range(1, 60).Select(i => Message("IFN540", "SND1", "PTY1", ":20:R" + i))));

                Assert.True(Convertor.OBVATOFileConverter(data, tmp.Path + "\\out", true, 3).Success);

                string[] files = tmp.Files();
                Assert.Equal(2, files.Length);
                string written = string.Concat(files.Select(f => File.ReadAllText(Path.Combine(tmp.Path, f))));
                Assert.All(Enumerable.Range(1, 60), i => Assert.Contains(":20:R" + i + NL, written));
            }
        }

        [Fact]
        public void OBVATOFileConverter_ReportsAMessageTypeOutsideTheList()
        {
            using (var tmp = new TempFolder())
            {
                string data = tmp.File("batch.txt", Message("MT999", "SND1", "PTY1", ":16R:A"));
                IOperationResult result = Convertor.OBVATOFileConverter(data, tmp.Path + "\\out", true, 1);
                Assert.False(result.Success);
                Assert.StartsWith("File has some junk characters", result.ErrorMsg);
                Assert.Empty(tmp.Files());
            }
        }

        [Fact]
        public void ConsolidateMultipleFilesIntoSingleFile_JoinsTheFilesContents()
        {
            using (var tmp = new TempFolder())
            {
                string[] files = { tmp.File("a.txt", "AAA"), tmp.File("b.txt", "BBB") };

                IOperationResult result = Convertor.ConsolidateMultipleFilesIntoSingleFile(files, tmp.Path + "\\out\\all.txt");

                Assert.True(result.Success);
                Assert.Equal(NL + "AAA" + NL + "BBB", File.ReadAllText(tmp.Path + "/out/all.txt"));
            }
        }

        [Fact]
        public void ConsolidateMultipleFilesIntoSingleFile_ReportsAFileItCannotReadAndWritesTheRest()
        {
            using (var tmp = new TempFolder())
            {
                string[] files = { tmp.Path + "\\missing.txt", tmp.File("b.txt", "BBB") };

                IOperationResult result = Convertor.ConsolidateMultipleFilesIntoSingleFile(files, tmp.Path + "\\all.txt");

                Assert.False(result.Success);
                Assert.Contains("missing.txt", result.ErrorMsg);
                Assert.Equal(NL + "BBB", File.ReadAllText(tmp.Path + "/all.txt"));
            }
        }

        [Fact]
        public void RemoveEmptySequence_DropsEverySeparator()
        {
            Assert.Equal("ab", GenericFunctions.RemoveEmptySequence(" a||b| "));
        }

        [Fact]
        public void ConsolidateDataAndSignature_CutsAtTheClosingMarkerAndRefusesFilesWithoutIt()
        {
            using (var tmp = new TempFolder())
            {
                string output = tmp.Path + "\\out.txt";
                IOperationResult ok = Convertor.ConsolidateDataAndSignature(tmp.File("a.txt", "<HTML>data</HTML>signature"), output, true, false);
                IOperationResult noMarker = Convertor.ConsolidateDataAndSignature(tmp.File("b.txt", "data"), output, false, true);

                Assert.True(ok.Success);
                Assert.Equal("<HTML>data</HTML>", File.ReadAllText(tmp.Path + "/out.txt"));
                Assert.False(noMarker.Success);
                Assert.Equal(1, noMarker.ErrorCode);
                Assert.Equal("File creation failed for ZIP or GZip.", noMarker.ErrorMsg);
            }
        }

        [Fact]
        public void SplitMessages_WritesFiftyMessagesPerFileAndRegistersEachFile()
        {
            using (var tmp = new TempFolder())
            {
                var messages = Enumerable.Range(1, 51).Select(n => new MessageBase { FileContent = "m" + n }).ToList();

                GenericFunctions.SplitMessages(tmp.Path + "\\split.iso", messages, "orders.csv");

                Assert.Equal(new[] { "split.iso", "splitpart1.iso" }, tmp.Files());
                Assert.Equal(string.Concat(Enumerable.Range(1, 50).Select(n => "m" + n + "FENDENIA_MARKER!")), File.ReadAllText(tmp.Path + "/split.iso"));
                Assert.Equal("m51FENDENIA_MARKER!", File.ReadAllText(tmp.Path + "/splitpart1.iso"));
                Assert.Equal("orders.csv", CSVDetailHash.Instance.CSVDetailsHash["splitpart1.iso"]);
                CSVDetailHash.Instance.CSVDetailsHash.Remove("split.iso");
                CSVDetailHash.Instance.CSVDetailsHash.Remove("splitpart1.iso");
            }
        }
    }
}
