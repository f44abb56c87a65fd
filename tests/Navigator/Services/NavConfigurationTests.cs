using System;
using System.Data;
using System.IO;
using System.Xml;
using Common;
using Navigator.Common;
using Xunit;

namespace Tests.NavServices
{
    public class NavConfigurationTests
    {
        static readonly string[] DownloadColumns =
        {
            "SplitFolder", "Upload", "DownloadFolder", "UploadHistoryFolder", "InvalidFileFolder", "ErrorLogFolder",
            "OutputFolderPath", "OBVATOReplace", "SerialNo", "ConversionPath", "SignPath", "SigAndDataPath",
            "XLSAllFilesInOnePath", "XLSSTPFileConversion", "XLSDealConversion", "ISOFolderPath", "XLSFolderPath",
            "IsLoginDetailsSaved", "IsReadWithRemarks", "DownloadCSV", "DownloadInbox", "Download515", "Download598",
            "Download540", "Download541", "Download542", "Download543", "Download544", "Download545", "Download546",
            "Download547", "Download548", "ZipDownload", "ZipUpload"
        };

        // The settings file as the application keeps it: one Download row (plus the consolidation columns when asked).
        static string NewConfigFolder(bool consolidation)
        {
            var ds = new DataSet("NavConfig");
            DataTable t = ds.Tables.Add("Download");
            foreach (string c in DownloadColumns) t.Columns.Add(c);
            if (consolidation) { t.Columns.Add("ConfigFileMonitor"); t.Columns.Add("LastConsolidationTime"); }
            DataRow row = t.NewRow();
            foreach (DataColumn col in t.Columns) row[col] = "";
            t.Rows.Add(row);
            GenericFunctions.NavigatorConfiguration = ds;
            GenericFunctions.ApplicationPath = NavTemp.Dir();
            return GenericFunctions.ApplicationPath + @"\TaskManager.xml";
        }

        [Fact]
        public void SaveThenReadGivesTheSameValues()
        {
            string file = NewConfigFolder(false);
            Configuration c = Configuration.Instance;
            c.UploadFolder = @"C:\Nav\Upload";
            c.SplitFolder = @"C:\Nav\Split";
            c.SerialNo = " 42 ";
            c.OBVATOGateCode = "GATE1";
            c.IsLoginDetailsSaved = true;
            c.Download540 = true;
            c.Download598 = false;
            c.ZipUpload = true;
            c.Save();

            Assert.DoesNotContain("GATE1", File.ReadAllText(file));
            c.SplitFolder = "other"; c.OBVATOGateCode = "other"; c.IsLoginDetailsSaved = false;
            c.Download540 = false; c.Download598 = true; c.ZipUpload = false;
            GenericFunctions.ReadNavConfig(file);

            Assert.Equal(@"C:\Nav\Split", c.SplitFolder);
            Assert.Equal(@"C:\Nav\Upload", c.UploadFolder);
            Assert.Equal(@"C:\Nav\Upload\History", c.UploadHistoryFolder);
            Assert.Equal("42", c.SerialNo);
            Assert.Equal("GATE1", c.OBVATOGateCode);
            Assert.True(c.IsLoginDetailsSaved);
            Assert.True(c.Download540);
            Assert.False(c.Download598);
            Assert.True(c.ZipUpload);
        }

        [Fact]
        public void SaveWithoutTheDownloadTableThrowsAndWritesNothing()
        {
            string file = NewConfigFolder(false);
            GenericFunctions.NavigatorConfiguration = new DataSet();
            Assert.Throws<NullReferenceException>(() => Configuration.Instance.Save());
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void UnreadableSettingsFileIsRefusedAndLeavesTheValues()
        {
            string file = NewConfigFolder(false);
            File.WriteAllText(file, "garbage");
            Configuration.Instance.SplitFolder = "kept";
            Assert.Throws<XmlException>(() => GenericFunctions.ReadNavConfig(file));
            Assert.Equal("kept", Configuration.Instance.SplitFolder);
        }

        [Fact]
        public void ServiceSettingsAreReadFromTheEncryptedFile()
        {
            string file = Path.Combine(NavTemp.Dir(), "Service.xml");
            var doc = new XmlDocument();
            doc.LoadXml("<Service><Settings><ServiceDownloadFolder>D1</ServiceDownloadFolder><ServiceDownloadDelay>250</ServiceDownloadDelay></Settings></Service>");
            var w = new EncryptedXMLWriter(file);
            w.Write(doc);
            w.Close();
            Configuration.Instance.ServiceErrorLogFolder = "kept";

            GenericFunctions.ReadServiceConfig(file);

            Assert.Equal("D1", Configuration.Instance.ServiceDownloadFolder);
            Assert.Equal(250, Configuration.Instance.ServiceDownloadDelay);
            Assert.Equal("kept", Configuration.Instance.ServiceErrorLogFolder);
        }

        [Fact]
        public void ConsolidationTimeIsWrittenIntoTheSavedFile()
        {
            string file = NewConfigFolder(true);
            Configuration c = Configuration.Instance;
            c.UploadFolder = @"C:\Nav\Upload";
            c.Save();
            c.LastConsolidationDate = "13/12/2026";
            c.LastConsolidationTime = "10:30";

            GenericFunctions.UpdateConsolidationTimeinConfig();

            GenericFunctions.ReadNavConfig(file);
            DataRow row = GenericFunctions.NavigatorConfiguration.Tables["Download"].Rows[0];
            Assert.Equal("13/12/2026", row["ConfigFileMonitor"]);
            Assert.Equal("10:30", row["LastConsolidationTime"]);
            Assert.Equal(@"C:\Nav\Upload", c.UploadFolder);
        }

        [Fact]
        public void ConsolidationUpdateNeedsBothElements()
        {
            NewConfigFolder(false);
            Configuration.Instance.UploadFolder = @"C:\Nav\Upload";
            Configuration.Instance.Save();
            Assert.Throws<NullReferenceException>(() => GenericFunctions.UpdateConsolidationTimeinConfig());
        }

        static DataSet Items(params string[] namesAndValues)
        {
            var ds = new DataSet();
            DataTable t = ds.Tables.Add("Configuration");
            t.Columns.Add("PropName"); t.Columns.Add("PropValue");
            for (int i = 0; i < namesAndValues.Length; i += 2) t.Rows.Add(namesAndValues[i], namesAndValues[i + 1]);
            return ds;
        }

        [Fact]
        public void LoadConfigurationCopiesTheNamedSettings()
        {
            GenericFunctions.LoadConfiguration(Items("DownloadFolder", "D2", "RecieverType", "Custodian", "DownloadInbox", "true", "DIPDISCounter", "7", "SELLMsgType", "543"));
            Configuration c = Configuration.Instance;
            Assert.Equal("D2", c.DownloadFolder);
            Assert.Equal(DataTypes.RECIEVERTYPE.Custodian, c.RecieverType);
            Assert.True(c.DownloadInbox);
            Assert.Equal(7, c.DIPDISCounter);
            Assert.Equal("543", c.SELLMsgType);
        }

        [Fact]
        public void LoadConfigurationStopsAtABadValue()
        {
            Configuration.Instance.BUYMsgType = "before";
            GenericFunctions.LoadConfiguration(Items("SplitFolder", "S3", "Download515", "yes", "BUYMsgType", "541"));
            Assert.Equal("S3", Configuration.Instance.SplitFolder);
            Assert.Equal("before", Configuration.Instance.BUYMsgType);
        }

        [Fact]
        public void GetNodeValueTakesTheLastMatchAndEmptyWhenMissing()
        {
            DataSet ds = Items("SerialNo", "1", "SerialNo", "2");
            Assert.Equal("2", GenericFunctions.GetNodeValue(ds, "Configuration", "SerialNo"));
            Assert.Equal("", GenericFunctions.GetNodeValue(ds, "Configuration", "Other"));
            Assert.Equal("", GenericFunctions.GetNodeValue(ds, "Missing", "SerialNo"));
        }

        [Fact]
        public void EndingADownloadClearsAutoModeEvenWhileUploading()
        {
            Configuration c = Configuration.Instance;
            c.ChangeProcessMode(Buttons.Skip, Status.Started);
            c.ChangeProcessMode(Buttons.Upload, Status.Started);
            c.ChangeProcessMode(Buttons.Download, Status.Started);
            Assert.True(c.AutoMode && c.UploadStatus && c.DownloadStatus);
            c.ChangeProcessMode(Buttons.Download, Status.Ended);
            Assert.False(c.AutoMode);
            Assert.True(c.UploadStatus);
            Assert.False(c.DownloadStatus);
        }
    }
}
