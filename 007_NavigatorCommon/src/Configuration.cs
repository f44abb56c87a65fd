/*
 * Holds the program's settings in one shared Configuration object: folder and conversion paths,
 * download and upload schedule values, per-message download switches and run-state flags. The
 * private constructor gives the fields it sets an empty string, false, 1000 or null, and the
 * static Instance field creates that object when the type is initialized, so callers read and
 * write settings through Configuration.Instance. Many path setters ignore an empty string and keep
 * the previous value. Save copies part of the properties into the first row of the "Download"
 * table of GenericFunctions.NavigatorConfiguration and writes the whole data set through
 * EncryptedXMLWriter. ChangeProcessMode updates the download, upload and auto-mode flags as
 * buttons start and end work.
 */
using System;
using DataTypes;
using System.Xml;
using Common;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data;
using System.Management;
using CAPICOM;

using System.Runtime.CompilerServices;
using System.ServiceProcess;

namespace Navigator.Common
{
    public partial class Configuration
    {
        #region Constructor and Deconstructor

        /// <summary>
        /// Private, so code outside the class cannot create another Configuration; Instance holds
        /// the one built at type initialization. Fields whose property setter drops string.Empty,
        /// such as _connectionString or _xlsFolderPath, are assigned directly, because setting ""
        /// through the property would leave them null. Fields not named here keep the runtime
        /// default: _dipdisCounter, _msgDelay and _connectivityStatusDelay start at 0,
        /// _downloadStatus and _enableLogs at false, and _obvatoGateCode, _inboxDateTicks and
        /// _receiver at null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Configuration()
        {
            #region Download XML Variable Initialization

            // Many of these fields back setters that ignore string.Empty. Once they start empty,
            // their properties can move them to a non-empty path but never back to empty.
            _xlsFolderPath = "";
            _signPath = "";
            _isoFolderPath = ""; ;
            _outputFolderPath = string.Empty;
            _dealTradeType = string.Empty;
            _dealDateFormat = string.Empty;
            _dealFormat = string.Empty;
            _obvatoFileConvpath = "";
            _dealXLSFileConvpath = "";
            _allFilesInOnePath = "";
            _errorLogFolder = string.Empty;
            _downloadFolder = string.Empty;
            _invalidFileFolder = string.Empty;
            _outputFolderPath = string.Empty;
            _splitFolder = string.Empty;
            _uploadFolder = string.Empty;
            _uploadHistoryFolder = string.Empty;
            _conversionPath = "";
            _sigAndDataPath = "";
            _sigAndDataPath = "";
            _xlsFolderPath = "";
            _autoConsolidationFileType = string.Empty;
            _autoConsolidationType = string.Empty;
            _lastConsolidationDate = string.Empty;
            _lastConsolidationTime = string.Empty;

            #endregion
            #region Upload Delay and Receiver

            _dealTradeType = string.Empty;
            _dealDateFormat = string.Empty;
            _dealFormat = string.Empty;
            // The property and the _downloadStartTime / _downloadEndTime fields below share the
            // same storage, so both writes leave an empty string.
            DownloadStartTime = string.Empty;
            DownloadEndTime = string.Empty;
            // The delays start at 1000 rather than 0. No unit is applied in this class, so the
            // code that reads TORRELIADownloadDelay, DelayDownload and ServiceDownloadDelay
            // decides how the number is used.
            TORRELIADownloadDelay = 1000;
            _downloadEndTime = String.Empty;
            _downloadStartTime = String.Empty;

            #endregion
            #region Download Service

            // Start and end times are plain strings that nothing in this class parses or checks,
            // so they stay empty until assigned elsewhere.
            StartTimeDownload = string.Empty;
            EndTimeDownload = string.Empty;
            DelayDownload = 1000;
            ServiceDownloadStartTime = string.Empty;
            ServiceDownloadEndTime = string.Empty;
            ServiceDownloadDelay = 1000;
            ServiceErrorLogFolder = string.Empty;
            ServiceDownloadFolder = string.Empty;
            IsLoginDetailsSaved = false;
            WindowsServiceEnabled = false;
            IsReadWithRemarks = false;
            ServiceLoggedInUserCode = String.Empty;


            #endregion
            #region Login Data

            // _connectionString goes straight to the field because the ConnectionString setter
            // ignores string.Empty. The other login values use setters that accept any value.
            _connectionString = string.Empty;
            UploadStatus = false;
            ErrorLogFolder = string.Empty;
            _dipdisUpdateDate = string.Empty;
            _dipdisChar = string.Empty;

            #endregion
            #region Global Varaibles

            // The three DIPDIS strings start empty and AutoDIPDIS starts off. DIPDISCounter is not
            // set here and keeps its default of 0.
            DIPDISUpdateDate = string.Empty;
            CurrentDIPDIS = String.Empty;
            DIPDISChar = String.Empty;
            AutoDIPDIS = false;
            _currentDIPDIS = string.Empty;
            AutoMode = false;
            // All per-message download switches start off. Save writes each one as "1" or "0", so
            // a fresh object saved without changes clears every switch in the stored row.
            DownloadInbox = false;
            Download515 = false;
            Download598 = false;
            Download540 = false;
            Download541 = false;
            Download542 = false;
            Download543 = false;
            Download544 = false;
            Download545 = false;
            Download546 = false;
            Download547 = false;
            Download548 = false;
            DownloadCSV = false;
            IsLogged = false;
            // Direct field write, because ReplaceRecieverCSVPath ignores string.Empty.
            _replaceRecieverCSVPath = string.Empty;
            AutoMsgType = false;
            BUYMsgType = string.Empty;
            SELLMsgType = string.Empty;
            MACAddress = string.Empty;
            ZipDownload = false;
            ZipUpload = false;
            // Version stays null until it is assigned elsewhere, so reading its members before
            // that throws NullReferenceException.
            Version = null;
            _sigAndDataPath = "";
            // Save calls SerialNo.Trim(), so SerialNo must not be null when Save runs; starting it
            // as an empty string meets that.
            SerialNo = string.Empty;
            AutoConsolidation = false;
            AutoConsolidationType = string.Empty;
            AutoConsolidationFileType = string.Empty;
            LastConsolidationDate = string.Empty;
            LastConsolidationTime = string.Empty;

            #endregion
        }

        #endregion

        #region Global Declarations

        /// <summary>
        /// Every member of the class is an instance member, so callers reach the settings through
        /// this shared object.
        /// </summary>
        public static Configuration Instance = new Configuration();

        #endregion

        #region Download Xml Code

        /// <summary>
        /// Not set in the constructor, so it starts at the zero value of RECIEVERTYPE; Save does
        /// not write it.
        /// </summary>
        private RECIEVERTYPE _recieverType;
        public RECIEVERTYPE RecieverType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _recieverType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _recieverType = value; }
        }

        /// <summary>
        /// Like RecieverType, starts at the zero value of OUTPUTFILETYPE and is not written by
        /// Save.
        /// </summary>
        private OUTPUTFILETYPE _outputFileType;
        public OUTPUTFILETYPE OutputFileType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _outputFileType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _outputFileType = value; }
        }

        /// <summary>
        /// The setter drops string.Empty and keeps the old path, so assigning "" never clears
        /// SignPath. null is not equal to string.Empty, so null is stored. Example: after SignPath
        /// = @"C:\Sign", the assignment SignPath = "" still leaves @"C:\Sign". Save writes the
        /// value to the "SignPath" column.
        /// </summary>
        private string _signPath;
        public string SignPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _signPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _signPath = value; }
        }

        /// <summary>
        /// Starts false by field default; neither the constructor nor Save touches it.
        /// </summary>
        private bool _enableLogs;
        public bool EnableLogs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _enableLogs; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _enableLogs = value; }
        }

        /// <summary>
        /// Same empty-string rule as SignPath.
        /// </summary>
        private string _allFilesInOnePath;
        public string AllFilesInOnePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _allFilesInOnePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _allFilesInOnePath = value; }
        }

        /// <summary>
        /// OBVATOFileConvpath and DealXLSFileConvpath also ignore empty assignments.
        /// </summary>
        private string _obvatoFileConvpath;
        public string OBVATOFileConvpath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _obvatoFileConvpath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _obvatoFileConvpath = value; }
        }

        private string _dealXLSFileConvpath;
        public string DealXLSFileConvpath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dealXLSFileConvpath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _dealXLSFileConvpath = value; }
        }

        /// <summary>
        /// DealFormat, DealDateFormat and DealTradeType follow the same empty-string rule, but Save
        /// does not write them.
        /// </summary>
        private string _dealFormat;
        public string DealFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dealFormat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _dealFormat = value; }
        }

        private string _dealDateFormat;
        public string DealDateFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dealDateFormat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _dealDateFormat = value; }
        }

        private string _dealTradeType;
        public string DealTradeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dealTradeType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _dealTradeType = value; }
        }

        /// <summary>
        /// Saved under "ISOFolderPath"; empty assignments are ignored.
        /// </summary>
        private string _isoFolderPath;
        public string ISOFolderPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isoFolderPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _isoFolderPath = value; }
        }

        /// <summary>
        /// Saved under "XLSFolderPath"; empty assignments are ignored.
        /// </summary>
        private string _xlsFolderPath;
        public string XLSFolderPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _xlsFolderPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _xlsFolderPath = value; }
        }

        /// <summary>
        /// Saved under "OutputFolderPath". Once it holds a path, this property cannot clear it back
        /// to empty.
        /// </summary>
        private string _outputFolderPath;
        public string OutputFolderPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _outputFolderPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _outputFolderPath = value; }
        }

        /// <summary>
        /// Save writes this bool as is, not as the "1"/"0" text used for the download switches.
        /// </summary>
        private bool _isLoginDetailsSaved;
        public bool IsLoginDetailsSaved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isLoginDetailsSaved; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isLoginDetailsSaved = value; }
        }

        /// <summary>
        /// Stored by Save the same way as IsLoginDetailsSaved.
        /// </summary>
        private bool _isReadWithRemarks;
        public bool IsReadWithRemarks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isReadWithRemarks; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isReadWithRemarks = value; }
        }

        /// <summary>
        /// Ignores empty assignments and is not written by Save.
        /// </summary>
        private string _replaceRecieverCSVPath;
        public string ReplaceRecieverCSVPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _replaceRecieverCSVPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _replaceRecieverCSVPath = value; }
        }

        /// <summary>
        /// Saved to the "OBVATOReplace" column, not to a column named after the property.
        /// </summary>
        private string _obvatoGateCode;
        /// <summary>
        /// Has no empty-string filter and no value from the constructor, so it is null until
        /// assigned.
        /// </summary>
        public string OBVATOGateCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _obvatoGateCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _obvatoGateCode = value; }
        }

        /// <summary>
        /// Null until assigned; Save does not write it.
        /// </summary>
        private string _logOBVATOGateCode;
        public string LogOBVATOGateCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _logOBVATOGateCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _logOBVATOGateCode = value; }
        }

        #endregion

        #region Upload Xml Code

        /// <summary>
        /// Starts empty from the constructor, ignores later empty assignments and is not written by
        /// Save.
        /// </summary>
        private string _connectionString;
        public string ConnectionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _connectionString; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _connectionString = value; }
        }

        /// <summary>
        /// ConnectivityStatusDelay and MsgDelay are not set in the constructor and start at 0. Save
        /// writes neither of them.
        /// </summary>
        private int _connectivityStatusDelay;
        public int ConnectivityStatusDelay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _connectivityStatusDelay; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _connectivityStatusDelay = value; }
        }

        private int _msgDelay;
        public int MsgDelay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _msgDelay; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _msgDelay = value; }
        }

        /// <summary>
        /// Saved under "SigAndDataPath"; empty assignments are ignored.
        /// </summary>
        private string _sigAndDataPath;
        public string SigAndDataPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sigAndDataPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _sigAndDataPath = value; }
        }

        /// <summary>
        /// Saved under "ConversionPath"; empty assignments are ignored.
        /// </summary>
        private string _conversionPath;
        public string ConversionPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _conversionPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value != String.Empty) _conversionPath = value; }
        }

        #endregion

        #region Local Xml Values

        /// <summary>
        /// Kept as a string and null until assigned; Save does not write it.
        /// </summary>
        private string _inboxDateTicks;
        public string InboxDateTicks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _inboxDateTicks; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _inboxDateTicks = value; }
        }

        /// <summary>
        /// Save trims surrounding whitespace before storing, so " 123 " is saved as "123" while the
        /// property keeps the spaces.
        /// </summary>
        private string _serialNo;
        public string SerialNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _serialNo; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _serialNo = value; }
        }

        /// <summary>
        /// Saved under the "Upload" column, and Save also builds the stored upload history folder
        /// from it. It must not be null when Save runs, because Save calls Split on it.
        /// </summary>
        private string _uploadFolder;
        public string UploadFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _uploadFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _uploadFolder = value; }
        }

        /// <summary>
        /// Save writes this value and then overwrites the "UploadHistoryFolder" column with the
        /// upload folder plus "\History", so the value set here is not what ends up stored.
        /// </summary>
        private string _uploadHistoryFolder;
        public string UploadHistoryFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _uploadHistoryFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _uploadHistoryFolder = value; }
        }

        /// <summary>
        /// Saved under "DownloadFolder". Unlike the path properties above, its setter stores empty
        /// strings too.
        /// </summary>
        private string _downloadFolder;
        public string DownloadFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _downloadFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _downloadFolder = value; }
        }

        /// <summary>
        /// ServiceDownloadFolder and ServiceErrorLogFolder start empty and are not written by Save.
        /// </summary>
        private string _serviceDownloadFolder;
        public string ServiceDownloadFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _serviceDownloadFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _serviceDownloadFolder = value; }
        }

        /// <summary>
        /// Starts empty; Save does not write it.
        /// </summary>
        private string _serviceLoggedInUserCode;
        public string ServiceLoggedInUserCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _serviceLoggedInUserCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _serviceLoggedInUserCode = value; }
        }

        /// <summary>
        /// SplitFolder, InvalidFileFolder and ErrorLogFolder are saved under columns with the same
        /// names, and their setters accept empty strings.
        /// </summary>
        private string _splitFolder;
        public string SplitFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _splitFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _splitFolder = value; }
        }

        private string _invalidFileFolder;
        public string InvalidFileFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _invalidFileFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _invalidFileFolder = value; }
        }

        private string _errorLogFolder;
        public string ErrorLogFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _errorLogFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _errorLogFolder = value; }
        }

        private string _serviceErrorLogFolder;
        public string ServiceErrorLogFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _serviceErrorLogFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _serviceErrorLogFolder = value; }
        }

        /// <summary>
        /// ChangeProcessMode turns this on when Skip starts and off when Skip, Download or Upload
        /// ends. Save does not write it.
        /// </summary>
        private bool _autoMode;
        public bool AutoMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _autoMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _autoMode = value; }
        }

        /// <summary>
        /// ChangeProcessMode sets this true when an upload starts and false when it ends.
        /// </summary>
        private bool _uploadStatus;
        public bool UploadStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _uploadStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _uploadStatus = value; }
        }

        /// <summary>
        /// Not set in the constructor, so it starts false. ChangeProcessMode turns it on and off
        /// for downloads.
        /// </summary>
        private bool _downloadStatus;
        public bool DownloadStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _downloadStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _downloadStatus = value; }
        }

        /// <summary>
        /// DownloadInbox and each numbered Download flag below are saved by Save as "1" or "0" in a
        /// column named like the property.
        /// </summary>
        private bool _downloadInbox;
        public bool DownloadInbox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _downloadInbox; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _downloadInbox = value; }
        }

        private bool _download515;
        public bool Download515
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download515; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download515 = value; }
        }

        private bool _download598;
        public bool Download598
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download598; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download598 = value; }
        }

        private bool _download540;
        public bool Download540
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download540; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download540 = value; }
        }

        private bool _download541;
        public bool Download541
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download541; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download541 = value; }
        }

        private bool _download542;
        public bool Download542
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download542; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download542 = value; }
        }

        private bool _download543;
        public bool Download543
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download543; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download543 = value; }
        }

        private bool _download544;
        public bool Download544
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download544; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download544 = value; }
        }

        private bool _download545;
        public bool Download545
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download545; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download545 = value; }
        }

        private bool _download546;
        public bool Download546
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download546; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download546 = value; }
        }

        private bool _download547;
        public bool Download547
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download547; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download547 = value; }
        }

        private bool _download548;
        public bool Download548
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _download548; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _download548 = value; }
        }

        /// <summary>
        /// Saved as "1" or "0" under "DownloadCSV"; it is the first switch Save writes.
        /// </summary>
        private bool _downloadCSV;
        public bool DownloadCSV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _downloadCSV; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _downloadCSV = value; }
        }

        /// <summary>
        /// Starts false and is not written by Save.
        /// </summary>
        private bool _isLogged;
        public bool IsLogged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isLogged; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isLogged = value; }
        }

        /// <summary>
        /// ZipDownload and ZipUpload are saved as "1" or "0", like the download switches.
        /// </summary>
        private bool _zipDownload;
        public bool ZipDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _zipDownload; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _zipDownload = value; }
        }

        private bool _zipUpload;
        public bool ZipUpload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _zipUpload; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _zipUpload = value; }
        }

        /// <summary>
        /// Null until assigned, because the constructor leaves it out; Save does not write it.
        /// </summary>
        private string _receiver;
        public string Receiver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _receiver; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _receiver = value; }
        }

        /// <summary>
        /// Plain strings with no format check; Save does not write them.
        /// </summary>
        private string _downloadStartTime;
        public string DownloadStartTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _downloadStartTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _downloadStartTime = value; }
        }

        private string _downloadEndTime;
        public string DownloadEndTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _downloadEndTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _downloadEndTime = value; }
        }

        /// <summary>
        /// Starts at 1000 from the constructor and is not saved.
        /// </summary>
        private int _torreliaDownloadDelay;
        public int TORRELIADownloadDelay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _torreliaDownloadDelay; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _torreliaDownloadDelay = value; }
        }

        /// <summary>
        /// StartTimeDownload, EndTimeDownload and DelayDownload start as empty, empty and 1000.
        /// Save writes none of them.
        /// </summary>
        private string _startTimeDownload;
        public string StartTimeDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _startTimeDownload; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _startTimeDownload = value; }
        }

        private string _endTimeDownload;
        public string EndTimeDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _endTimeDownload; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _endTimeDownload = value; }
        }

        private int _delayDownload;
        public int DelayDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _delayDownload; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _delayDownload = value; }
        }

        /// <summary>
        /// The service schedule values start the same way as the ones above, two empty strings and
        /// a delay of 1000. Save does not write them.
        /// </summary>
        private string _serviceDownloadStartTime;
        public string ServiceDownloadStartTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _serviceDownloadStartTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _serviceDownloadStartTime = value; }
        }

        private string _serviceDownloadEndTime;
        public string ServiceDownloadEndTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _serviceDownloadEndTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _serviceDownloadEndTime = value; }
        }

        private int _serviceDownloadDelay;
        public int ServiceDownloadDelay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _serviceDownloadDelay; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _serviceDownloadDelay = value; }
        }

        /// <summary>
        /// Starts false; not written by Save.
        /// </summary>
        private bool _windowsServiceEnabled;
        public bool WindowsServiceEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _windowsServiceEnabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _windowsServiceEnabled = value; }
        }

        /// <summary>
        /// The DIPDIS strings start empty and are not written by Save.
        /// </summary>
        private string _dipdisUpdateDate;
        public string DIPDISUpdateDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dipdisUpdateDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dipdisUpdateDate = value; }
        }

        private string _dipdisChar;
        public string DIPDISChar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dipdisChar; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dipdisChar = value; }
        }

        /// <summary>
        /// Left out of the constructor, so it starts at 0.
        /// </summary>
        private int _dipdisCounter;
        public int DIPDISCounter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dipdisCounter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dipdisCounter = value; }
        }

        private string _currentDIPDIS;
        public string CurrentDIPDIS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _currentDIPDIS; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _currentDIPDIS = value; }
        }

        private bool _autoDIPDIS;
        public bool AutoDIPDIS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _autoDIPDIS; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _autoDIPDIS = value; }
        }

        /// <summary>
        /// AutoMsgType starts false, and BUYMsgType and SELLMsgType start empty. Save writes none
        /// of them.
        /// </summary>
        private bool _autoMsgType;
        public bool AutoMsgType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _autoMsgType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _autoMsgType = value; }
        }

        private string _buyMsgType;
        public string BUYMsgType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _buyMsgType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _buyMsgType = value; }
        }

        private string _sellMsgType;
        public string SELLMsgType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sellMsgType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _sellMsgType = value; }
        }

        /// <summary>
        /// Starts empty and is not written by Save.
        /// </summary>
        private string _macAddress;
        public string MACAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _macAddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _macAddress = value; }
        }

        /// <summary>
        /// Starts null from the constructor.
        /// </summary>
        private Version _version;
        public Version Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _version = value; }
        }

        /// <summary>
        /// The consolidation settings start false or empty, and Save writes none of them.
        /// </summary>
        private bool _autoConsolidation;
        public bool AutoConsolidation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _autoConsolidation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _autoConsolidation = value; }
        }

        private string _autoConsolidationType;
        public string AutoConsolidationType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _autoConsolidationType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _autoConsolidationType = value; }
        }

        private string _autoConsolidationFileType;
        public string AutoConsolidationFileType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _autoConsolidationFileType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _autoConsolidationFileType = value; }
        }

        private string _lastConsolidationDate;
        public string LastConsolidationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _lastConsolidationDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _lastConsolidationDate = value; }
        }

        private string _lastConsolidationTime;
        public string LastConsolidationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _lastConsolidationTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _lastConsolidationTime = value; }
        }

        #endregion

        #region Xmls

        /// <summary>
        /// Copies part of the settings into row 0 of the "Download" table. It then serializes the
        /// data set and writes it to TaskManager.xml under GenericFunctions.ApplicationPath. The
        /// row is changed in place, so the in-memory data set holds the new values even if the file
        /// write fails. Properties not assigned below, such as ConnectionString, DealFormat and the
        /// DIPDIS values, are not written by this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            try
            {
                // Needs a "Download" table with at least one row. If the table is missing, Tables
                // returns null and the Rows access throws. If the table is empty, Rows[0] throws.
                // Every column name assigned below must also exist in the table. Each of these
                // failures ends in the catch.
                DataRow dr = (DataRow)GenericFunctions.NavigatorConfiguration.Tables["Download"].Rows[0];

                #region Download Values

                // Column names do not always match property names: UploadFolder goes to "Upload",
                // and the "Upload" value is read back below to build the history path.
                dr["SplitFolder"] = SplitFolder;
                dr["Upload"] = UploadFolder;
                dr["DownloadFolder"] = DownloadFolder;
                dr["UploadHistoryFolder"] = UploadHistoryFolder;
                dr["InvalidFileFolder"] = InvalidFileFolder;
                dr["ErrorLogFolder"] = ErrorLogFolder;
                dr["OutputFolderPath"] = OutputFolderPath;
                // OBVATOGateCode is stored under the "OBVATOReplace" column.
                dr["OBVATOReplace"] = OBVATOGateCode;

                string[] _ServerUploadFolder;

                // Splitting on backslashes only picks a branch, and both branches store the
                // "Upload" value plus "\History". Split on a non-null string returns at least one
                // element, so one branch always runs and the "UploadHistoryFolder" value set above
                // is always replaced.
                _ServerUploadFolder = UploadFolder.Split('\\');

                // Example: "C:\Nav\Up" splits to three elements ending in "Up" and stores
                // "C:\Nav\Up\History". "C:\Nav\Up\" ends in an empty element, takes the second
                // branch and stores "C:\Nav\Up\\History".
                if (_ServerUploadFolder.Length > 1 && _ServerUploadFolder[_ServerUploadFolder.Length - 1] != string.Empty)
                    dr["UploadHistoryFolder"] = dr["Upload"] + @"\History";
                else if (_ServerUploadFolder.Length > 0)
                    dr["UploadHistoryFolder"] = dr["Upload"] + @"\History";

                // Trim is called on the property, so a null SerialNo throws here and control moves
                // to the catch.
                dr["SerialNo"] = SerialNo.Trim();
                dr["ConversionPath"] = ConversionPath;
                dr["SignPath"] = SignPath;
                dr["SigAndDataPath"] = SigAndDataPath;
                // These three paths use column names that differ from their properties:
                // AllFilesInOnePath, OBVATOFileConvpath and DealXLSFileConvpath map to
                // "XLSAllFilesInOnePath", "XLSSTPFileConversion" and "XLSDealConversion".
                dr["XLSAllFilesInOnePath"] = AllFilesInOnePath;
                dr["XLSSTPFileConversion"] = OBVATOFileConvpath;
                dr["XLSDealConversion"] = DealXLSFileConvpath;
                dr["ISOFolderPath"] = ISOFolderPath;
                dr["XLSFolderPath"] = XLSFolderPath;
                // These two are stored as bool values rather than "1"/"0" text, so both encodings
                // sit in the same row.
                dr["IsLoginDetailsSaved"] = IsLoginDetailsSaved;
                dr["IsReadWithRemarks"] = IsReadWithRemarks;

                // Each switch is turned into the text "1" or "0", so the stored column holds text,
                // not a bool.
                if (DownloadCSV)
                    dr["DownloadCSV"] = "1";
                else
                    dr["DownloadCSV"] = "0";

                if (DownloadInbox)
                    dr["DownloadInbox"] = "1";
                else
                    dr["DownloadInbox"] = "0";

                if (Download515)
                    dr["Download515"] = "1";
                else
                    dr["Download515"] = "0";

                if (Download598)
                    dr["Download598"] = "1";
                else
                    dr["Download598"] = "0";

                if (Download540)
                    dr["Download540"] = "1";
                else
                    dr["Download540"] = "0";

                if (Download541)
                    dr["Download541"] = "1";
                else
                    dr["Download541"] = "0";

                if (Download542)
                    dr["Download542"] = "1";
                else
                    dr["Download542"] = "0";

                if (Download543)
                    dr["Download543"] = "1";
                else
                    dr["Download543"] = "0";

                if (Download544)
                    dr["Download544"] = "1";
                else
                    dr["Download544"] = "0";

                if (Download545)
                    dr["Download545"] = "1";
                else
                    dr["Download545"] = "0";

                if (Download546)
                    dr["Download546"] = "1";
                else
                    dr["Download546"] = "0";

                if (Download547)
                    dr["Download547"] = "1";
                else
                    dr["Download547"] = "0";

                if (Download548)
                    dr["Download548"] = "1";
                else
                    dr["Download548"] = "0";

                if (ZipDownload)
                    dr["ZipDownload"] = "1";
                else
                    dr["ZipDownload"] = "0";

                if (ZipUpload)
                    dr["ZipUpload"] = "1";
                else
                    dr["ZipUpload"] = "0";

                #endregion

                XmlDocument document;

                // TaskManager.xml is placed directly under GenericFunctions.ApplicationPath.
                EncryptedXMLWriter w = new EncryptedXMLWriter(GenericFunctions.ApplicationPath + @"\TaskManager.xml");
                document = new XmlDocument();
                // Clearing XmlResolver stops the XmlDocument from resolving external resources,
                // such as DTDs, while the text is loaded.
                document.XmlResolver = null;
                // GetXml serializes every table of the data set, not only the "Download" row, so
                // the document passed to the writer holds the whole configuration data set.
                document.InnerXml = dr.Table.DataSet.GetXml();
                w.Write(document);
                w.Close();
            }
            catch (Exception e)
            { 
                // The exception goes back to the caller and nothing is logged here. The DataRow
                // keeps any values already copied before the failure.
                throw e;
            }

        }

        #endregion

        #region Common

        /// <summary>
        /// Tracks which of the download and upload runs are active and whether auto mode is on.
        /// Only Started and Ended are acted on; any other status, or any button other than
        /// Download, Upload or Skip, returns without changing state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeProcessMode(Buttons button, Status status)
        {
            if (button == Buttons.Download)
            {
                if (status == Status.Started)
                {
                    DownloadStatus = true;
                    return;
                }
                // Ending a download clears DownloadStatus first, so the check below is always true
                // and AutoMode is always turned off, even while UploadStatus is still true.
                // Example: with DownloadStatus, UploadStatus and AutoMode all true, Download/Ended
                // leaves them false, true and false.
                if (status == Status.Ended)
                {
                    DownloadStatus = false;
                    if (!DownloadStatus || !UploadStatus)
                        AutoMode = false;

                    return;
                }
                return;
            }
            // Upload mirrors the Download branch. Ended clears UploadStatus and, by the same order
            // of steps, always clears AutoMode while leaving DownloadStatus as it was.
            if (button == Buttons.Upload)
            {
                if (status == Status.Started)
                {
                    UploadStatus = true;
                    return;
                }
                if (status == Status.Ended)
                {
                    UploadStatus = false;
                    if (!DownloadStatus || !UploadStatus)
                        AutoMode = false;

                    return;
                }
                return;
            }
            // Skip controls AutoMode alone and never changes DownloadStatus or UploadStatus.
            if (button == Buttons.Skip)
            {
                if (status == Status.Started)
                {
                    AutoMode = true;
                    return;
                }
                if (status == Status.Ended)
                {
                    AutoMode = false;
                    return;
                }

                return;
            }
        }

        #endregion        

    }
}
