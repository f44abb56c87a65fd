using System;
using System.Data;
using System.IO;
using System.Text;
using LogLevel = NLog.LogLevel;

namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        /// <summary>The input and output extensions GetFileNameWithTimeStamp swaps.</summary>
        private const string SourceExtnsion = ".csv";
        private const string TargetExtension = ".txt";

        /// <summary>
        /// The interface settings with the given id, read from "&lt;id&gt;.xml" in the application
        /// folder; empty when there is no such file.
        /// </summary>
        public static DataSet GetInterfaceDetails(string interfaceId)
        {
            DataSet details = new DataSet(interfaceId);
            string path = ApplicationPath + "\\" + interfaceId + ".xml";
            if (ApplicationPath != null && File.Exists(path))
            {
                details.ReadXml(path);
            }
            return details;
        }

        /// <summary>
        /// Makes a log entry one line: backslashes, carriage returns and line feeds are escaped.
        /// SNLReverse undoes it.
        /// </summary>
        public static string SNLReplace(string content)
        {
            return content.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        public static string SNLReverse(string content)
        {
            StringBuilder result = new StringBuilder(content.Length);
            for (int i = 0; i < content.Length; i++)
            {
                if (content[i] == '\\' && i + 1 < content.Length)
                {
                    char next = content[++i];
                    result.Append(next == 'r' ? '\r' : next == 'n' ? '\n' : next);
                }
                else
                {
                    result.Append(content[i]);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Copies the Download row of NavigatorConfiguration into Configuration.Instance: the
        /// inverse of Configuration.Save, so a save then a read gives the same values.
        /// </summary>
        private static void FillValues()
        {
            DataRow dr = NavigatorConfiguration.Tables["Download"].Rows[0];
            Configuration c = Configuration.Instance;
            c.SplitFolder = Text(dr, "SplitFolder");
            c.UploadFolder = Text(dr, "Upload");
            c.DownloadFolder = Text(dr, "DownloadFolder");
            c.UploadHistoryFolder = Text(dr, "UploadHistoryFolder");
            c.InvalidFileFolder = Text(dr, "InvalidFileFolder");
            c.ErrorLogFolder = Text(dr, "ErrorLogFolder");
            c.OutputFolderPath = Text(dr, "OutputFolderPath");
            c.OBVATOGateCode = Text(dr, "OBVATOReplace");
            c.SerialNo = Text(dr, "SerialNo");
            c.ConversionPath = Text(dr, "ConversionPath");
            c.SignPath = Text(dr, "SignPath");
            c.SigAndDataPath = Text(dr, "SigAndDataPath");
            c.AllFilesInOnePath = Text(dr, "XLSAllFilesInOnePath");
            c.OBVATOFileConvpath = Text(dr, "XLSSTPFileConversion");
            c.DealXLSFileConvpath = Text(dr, "XLSDealConversion");
            c.ISOFolderPath = Text(dr, "ISOFolderPath");
            c.XLSFolderPath = Text(dr, "XLSFolderPath");
            c.IsLoginDetailsSaved = Text(dr, "IsLoginDetailsSaved").Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
            c.IsReadWithRemarks = Text(dr, "IsReadWithRemarks").Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
            c.DownloadCSV = Text(dr, "DownloadCSV") == "1";
            c.DownloadInbox = Text(dr, "DownloadInbox") == "1";
            c.Download515 = Text(dr, "Download515") == "1";
            c.Download598 = Text(dr, "Download598") == "1";
            c.Download540 = Text(dr, "Download540") == "1";
            c.Download541 = Text(dr, "Download541") == "1";
            c.Download542 = Text(dr, "Download542") == "1";
            c.Download543 = Text(dr, "Download543") == "1";
            c.Download544 = Text(dr, "Download544") == "1";
            c.Download545 = Text(dr, "Download545") == "1";
            c.Download546 = Text(dr, "Download546") == "1";
            c.Download547 = Text(dr, "Download547") == "1";
            c.Download548 = Text(dr, "Download548") == "1";
            c.ZipDownload = Text(dr, "ZipDownload") == "1";
            c.ZipUpload = Text(dr, "ZipUpload") == "1";
        }

        /// <summary>
        /// Copies the first row of ServiceConfiguration into the service settings of
        /// Configuration.Instance; a column the file lacks leaves its setting as it was.
        /// </summary>
        private static void FillServiceValues()
        {
            if (ServiceConfiguration.Tables.Count == 0 || ServiceConfiguration.Tables[0].Rows.Count == 0)
                return;
            DataRow dr = ServiceConfiguration.Tables[0].Rows[0];
            Configuration c = Configuration.Instance;
            if (dr.Table.Columns.Contains("ServiceDownloadFolder")) c.ServiceDownloadFolder = Text(dr, "ServiceDownloadFolder");
            if (dr.Table.Columns.Contains("ServiceErrorLogFolder")) c.ServiceErrorLogFolder = Text(dr, "ServiceErrorLogFolder");
            if (dr.Table.Columns.Contains("ServiceLoggedInUserCode")) c.ServiceLoggedInUserCode = Text(dr, "ServiceLoggedInUserCode");
            if (dr.Table.Columns.Contains("ServiceDownloadStartTime")) c.ServiceDownloadStartTime = Text(dr, "ServiceDownloadStartTime");
            if (dr.Table.Columns.Contains("ServiceDownloadEndTime")) c.ServiceDownloadEndTime = Text(dr, "ServiceDownloadEndTime");
            if (dr.Table.Columns.Contains("ServiceDownloadDelay")) c.ServiceDownloadDelay = Convert.ToInt32(dr["ServiceDownloadDelay"]);
        }

        private static string Text(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? Convert.ToString(row[column]) : string.Empty;
        }

        /// <summary>Logs a failure to read a setting, naming the setting.</summary>
        public static void WriteEventLogEntry(Exception ex, string property)
        {
            NLogLogger.WriteLog(LogLevel.Error, "GenericFunctions: " + property + ": " + ex.ToString());
        }
    }

    /// <summary>
    /// The settings data set the service's configuration is read from.
    /// </summary>
    public static class ConfigDataSet
    {
        public static DataSet Instance = new DataSet("ConfigDataSet");
    }

    /// <summary>
    /// Names of the service settings table, its columns and the process table's columns.
    /// </summary>
    public static class DataDictionaryConstants
    {
        public const string ServiceConfigPropertyTable = "ServiceConfigProperty";
        public const string FolderName = "FolderName";
        public const string FolderPath = "FolderPath";
        public const string FileExtention = "FileExtention";
        public const string FileConfigPath = "FileConfigPath";
        public const string LogFilePath = "LogFilePath";
        public const string EmailTriggerEnable = "EmailTriggerEnable";
        public const string FilesNotTobeMove = "FilesNotTobeMove";
        public const string FileBaseName = "FileBaseName";
        public const string HasError = "HasError";
        public const string ErrorCount = "ErrorCount";
        public const string TotalRecordCount = "TotalRecordCount";
        public const string SignatureOnFile = "SignatureOnFile";
    }

    /// <summary>
    /// Whether a service's data flow is on; SplitMessages writes only while it is.
    /// </summary>
    public static class ServiceHandler
    {
        public static bool isDataFlowing = true;
    }
}
