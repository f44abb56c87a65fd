/*
 * Keeps Navigator's offline counter data in one static data set shared across the process. Each
 * Configuration object carries its own validation switches and the paths for upload and file jobs.
 * The data set is built and seeded by the field initializer before the class is first used.
 */
using System.Data;

namespace Navigator.Common
{
    /// <summary>
    /// Settings Navigator's validations and file jobs read that the download settings do not hold.
    /// </summary>
    public partial class Configuration
    {
        /// <summary>
        /// The offline data (table dtCounter: CounterDate, CurrentCounter, DIPDISNumberMessage) that
        /// SaveDIPDIS updates and writes, encrypted, to OBVATOOfflinePath.
        /// </summary>
        public static DataSet m_dsoffline = CreateOfflineData();

        /// <summary>
        /// Built anew on each read from ApplicationPath, so it follows any later change to that
        /// path.
        /// </summary>
        public static string OBVATOOfflinePath
        {
            get { return GenericFunctions.ApplicationPath + @"\OBVATOOffline.xml"; }
        }

        private static DataSet CreateOfflineData()
        {
            DataSet offline = new DataSet("Offline");
            DataTable counter = offline.Tables.Add("dtCounter");
            counter.Columns.Add("CounterDate");
            counter.Columns.Add("CurrentCounter");
            counter.Columns.Add("DIPDISNumberMessage");
            // Seeds one row (no date, counter "0", no message number) so Rows[0] exists from the
            // start; the columns were added without a type, so they hold strings.
            counter.Rows.Add(string.Empty, "0", string.Empty);
            return offline;
        }

        public bool AllowBlankMessageType { get; set; }
        public bool AllowBlankDIPDIS { get; set; }
        public bool bValidateMessageType { get; set; }
        public bool bValidateDIPDISNo { get; set; }
        public bool ValidateOnSave { get; set; }
        public bool ValidateOnUpload { get; set; }
        public string strExceptionLogFile { get; set; }
        public bool IsForACompletePortfolio { get; set; }
        public string PortfolioName { get; set; }
        public string SelfAccountNumber { get; set; }
        public string UploadFileColumnsCSV { get; set; }
        /// <summary>
        /// These six property names match column names in DataDictionaryConstants.
        /// EmailTriggerEnable and FilesNotTobeMove stay strings, so any parsing is up to whoever
        /// reads them.
        /// </summary>
        public string FolderName { get; set; }
        public string FolderPath { get; set; }
        public string FileExtention { get; set; }
        public string FileConfigPath { get; set; }
        public string EmailTriggerEnable { get; set; }
        public string FilesNotTobeMove { get; set; }
    }
}
