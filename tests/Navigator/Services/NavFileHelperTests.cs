using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using Navigator.Common;
using Xunit;

namespace Tests.NavServices
{
    public class NavFileHelperTests
    {
        [Fact]
        public void WriteFileDataMakesTheFolderAndReadFileDataGivesTheTextBack()
        {
            string file = Path.Combine(NavTemp.Dir(), "new", "msg.txt");
            Assert.True(GenericFunctions.WriteFileData(file, "{1:F01X}\r\n:20:REF"));
            Assert.Equal("{1:F01X}\r\n:20:REF", GenericFunctions.ReadFileData(file));
            Assert.Throws<FileNotFoundException>(() => GenericFunctions.ReadFileData(file + ".missing"));
        }

        [Fact]
        public void ByteWritersReportABadRangeAsFalse()
        {
            string file = Path.Combine(NavTemp.Dir(), "out.bin");
            byte[] bytes = Encoding.ASCII.GetBytes("abcdef");
            Assert.True(GenericFunctions.WriteFileContent(file, bytes, 1, 3));
            Assert.Equal("bcd", File.ReadAllText(file));
            Assert.False(GenericFunctions.WriteFileContent(file, bytes, 4, 3));
            Assert.False(GenericFunctions.WriteFileData(file, bytes, 0, 9));
        }

        [Fact]
        public void CopyFileContentStartsAFileThenAppends()
        {
            string file = Path.Combine(NavTemp.Dir(), "out.txt");
            File.WriteAllText(file, "old");
            byte[] bytes = Encoding.ASCII.GetBytes("abc");
            Assert.True(GenericFunctions.CopyFileContent(file, bytes, 0, 3, true));
            Assert.True(GenericFunctions.CopyFileContent(file, bytes, 1, 2, false));
            Assert.Equal("abcbc", File.ReadAllText(file));
        }

        [Fact]
        public void ObvatoFileWriteMakesTheFolderAndReplacesTheFile()
        {
            string file = Path.Combine(NavTemp.Dir(), "gate", "journal.txt");
            Assert.True(GenericFunctions.OBVATOFileWrite(file, "first", "k"));
            Assert.True(GenericFunctions.OBVATOFileWrite(file, "second", "k"));
            Assert.Equal("second", File.ReadAllText(file));
        }

        [Fact]
        public void DataTableToCsvWritesTheHeaderOnlyWhenCreatingTheFile()
        {
            string file = Path.Combine(NavTemp.Dir(), "out.csv");
            var dt = new DataTable();
            dt.Columns.Add("ISIN"); dt.Columns.Add("Qty");
            dt.Rows.Add("INE001", "10");
            Assert.True(GenericFunctions.WriteDataTabletoCSV(dt, file));
            Assert.True(GenericFunctions.WriteDataTabletoCSV(dt, file));
            Assert.Equal(new[] { "ISIN,Qty", "INE001,10", "INE001,10" }, File.ReadAllLines(file));
        }

        [Fact]
        public void MoveFileWritesToTheDestinationAndRemovesTheSource()
        {
            string dir = NavTemp.Dir();
            string source = Path.Combine(dir, "a.iso");
            File.WriteAllText(source, "ISO");
            Directory.CreateDirectory(Path.Combine(dir, "Upload"));
            GenericFunctions.Instance.MoveFile(Path.Combine(dir, "Upload"), source);
            Assert.False(File.Exists(source));
            Assert.Equal("ISO", File.ReadAllText(Path.Combine(dir, "Upload", "a.iso")));
        }

        [Fact]
        public void MoveFileWithANewNameNeedsTheProcessedFolder()
        {
            string dir = NavTemp.Dir();
            string source = Path.Combine(dir, "a.csv");
            File.WriteAllText(source, "row");
            Assert.Throws<DirectoryNotFoundException>(() => GenericFunctions.MoveFile(dir, source, "b.csv"));
            Assert.True(File.Exists(source));
            Directory.CreateDirectory(Path.Combine(dir, "Processed"));
            GenericFunctions.MoveFile(dir, source, "b.csv");
            Assert.False(File.Exists(source));
            Assert.Equal("row", File.ReadAllText(Path.Combine(dir, "Processed", "b.csv")));
        }

        [Fact]
        public void ElementValuesByNode()
        {
            const string xml = "<NAVLicense><header><role>2</role><cutOffTime>14:00<x/></cutOffTime></header></NAVLicense>";
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            Assert.Equal("2", GenericFunctions.GetElementValueByNode("/NAVLicense/header/role", xml));
            Assert.Equal("", GenericFunctions.GetElementValueByNode("/NAVLicense/header/none", xml));
            Assert.Equal("14:00", GenericFunctions.GetElementValueByNode("/NAVLicense/header/cutOffTime", doc));
            Assert.Equal("", GenericFunctions.GetElementValueByNode("/NAVLicense/header/none", doc));
            doc.LoadXml("<a><b>42</b><b><c/>7</b></a>");
            Assert.Equal("42", GenericFunctions.GetElementValueByNode("/a/b", doc, 0));
            Assert.Equal("", GenericFunctions.GetElementValueByNode("/a/b", doc, 1));
        }

        [Fact]
        public void TextHelpers()
        {
            Assert.Equal("abc", GenericFunctions.GetCSVFileName(@"C:\dl\report-abc.csv"));
            Assert.Equal("", GenericFunctions.GetCSVFileName("report.csv"));
            Assert.Equal("541", GenericFunctions.GetMessageType("{1:F01541}{2:I541}{4::20:REF-}"));
            Assert.Equal("", GenericFunctions.GetMessageType(":20:REF"));
            Assert.Equal("a|b|c", GenericFunctions.RemoveBlankEntries("a|||b||c"));
            Assert.Matches(@"^out/in__\d\d_\d\d_\d{4}_\d\d_\d\d_\d\d$", GenericFunctions.GetFileNameWithTimeStamp("out/in.csv"));
        }

        [Fact]
        public void ANewFileSetStartsEveryFiftyRecords()
        {
            Assert.False(GenericFunctions.CreateNewFileSet(50, 1));
            Assert.True(GenericFunctions.CreateNewFileSet(51, 1));
            Assert.False(GenericFunctions.CreateNewFileSet(51, 2));
        }

        [Fact]
        public void CsvRowKeysMatchOnExchangeContractAndDate()
        {
            var files = new Dictionary<CSVRowKey, string> { { new CSVRowKey("NSE", "NIFTY", "13/12/2026"), "h1" } };
            Assert.True(files.ContainsKey(new CSVRowKey("NSE", "NIFTY", "13/12/2026")));
            Assert.False(files.ContainsKey(new CSVRowKey("NSE", "nifty", "13/12/2026")));
        }

        // The schema path is an appSettings key, so the caller runs in a domain with its own configuration file.
        [Fact]
        public void The548SchemaIsReadFromTheConfiguredPath()
        {
            string dir = NavTemp.Dir();
            string schema = Path.Combine(dir, "548.xsd");
            var ds = new DataSet("Iso548");
            ds.Tables.Add("Sequence").Columns.Add("Reference");
            ds.WriteXmlSchema(schema);
            string config = Path.Combine(dir, "app.config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"547IsoSchema\" value=\"" + schema + "\" /></appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("iso548", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                domain.DoCallBack(ReadSchema);
                Assert.Equal("Sequence:Reference", domain.GetData("schema"));
            }
            finally { AppDomain.Unload(domain); }
            Assert.Throws<ArgumentNullException>(() => GenericFunctions.Get548ISOSchema());
        }

        static void ReadSchema()
        {
            DataTable t = GenericFunctions.Get548ISOSchema().Tables[0];
            AppDomain.CurrentDomain.SetData("schema", t.TableName + ":" + t.Columns[0].ColumnName);
        }
    }
}
