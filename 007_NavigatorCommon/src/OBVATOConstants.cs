/*
 * Gathers the shared text and numbers the Navigator code reads instead of inline literals:
 * configuration file and key names, user-facing messages and numeric error codes, date and time
 * formats, file patterns, and ISO 15022 field prefixes for 548 and equity messages. Most values
 * are compile-time constants, but the IFN message-type names and three CSV-related fields are
 * mutable statics that every reader in the process shares. The nested tag classes hold static
 * readonly strings, the enums name log kinds and ordered CSV columns, and the struct carries one
 * consolidation row.
 */
using System;

namespace Navigator.Common
{
    /// <summary>
    /// Constant Variables defined in this class
    /// </summary>

    public partial class OBVATOConstants
    {
        #region Constants
        public const string STR_DERIVATIVES_SEGMENT_TYPE = "2";
        /// <summary>
        /// The key text equals the SegmentType member name in both enums below, so calling ToString
        /// on enum515ColCSV.SegmentType or enum598ColCSV.SegmentType yields this same string.
        /// </summary>
        public const string STR_SEGMENT_TYPE = "SegmentType";
        public const string STR_DERIVATIVES_NAVIGATOR = "Derivatives Navigator";
        public const string STR_CONNECT_TO_SERVER = "Connect To Server";
        public const string STR_CHANGE_PASSWORD = "Change Password";
        public const string STR_SERVICE_MANAGER = "Service Manager";
        public const string STR_SERVICE_NAME = "OBVATOGate Navigator";
        public const string STR_DISCONNECT_FROM_SERVER = "Logout";
        /// <summary>
        /// These names begin with a backslash so they can be appended straight to a folder path
        /// without a trailing separator, e.g. "dir" + "\OBVATOConfig.xml" gives
        /// "dir\OBVATOConfig.xml". Passed to Path.Combine instead, the leading backslash counts as
        /// rooted and the folder part is dropped.
        /// </summary>
        public const string g_strNavigator_OBVATOConfig_File_Name = @"\OBVATOConfig.xml";
        public const string g_strNavigator_ServiceConfig_File_Name = @"\ServiceConfig.xml"; 
        public const string g_strNavigator_OBVATOLicense_File_Name = @"\license.lic";
        public const string g_strNavigator_Rejection_Code_File_Name = @"\RejectionCodeFile.txt";
        /// <summary>
        /// The node path uses backslashes, not the forward slashes XPath expects, so it must be
        /// split or converted by whatever code walks the XML.
        /// </summary>
        public const string g_strNavigator_Config_Node =   @"Configuration\NavigatorConfig";
        /// <summary>
        /// Table names are compared as exact text, so "NavigatorConfig" and "ServiceConfig" must
        /// match the names the configuration data carries.
        /// </summary>
        public const string g_strNavigator_Table_Name = "NavigatorConfig";
        public const string g_strService_Table_Name = "ServiceConfig";
        public const string g_strNavigator_Tag_UploadPath = "UploadPath";
        public const string g_strNavigator_Tag_OutputFolderPath = "OutputFolderPath";
        /// <summary>
        /// Key text is used exactly as written, spelling included, and XML element names are
        /// case-sensitive, so "ReplaceRecieverCSVPath" cannot be corrected without also changing
        /// every stored configuration file.
        /// </summary>
        public const string g_strNavigator_Tag_ReplaceRecieverCSVPath = "ReplaceRecieverCSVPath";
        public const string g_strNavigator_Tag_ConnectionString = "ConnectionString";
        public const string g_strNavigator_Tag_SaveLoginDetails = "SaveLoginDetails";
        public const string g_strNavigator_Tag_ReadWithRemarks = "ReadWithRemarks";
        public const string g_strNavigator_Tag_OBVATOPassword = "OBVATOPassword";
        public const string g_strNavigator_Tag_OBVATOGateCode = "OBVATOGateCode";
        public const string g_strNavigator_Tag_SplitPath = "SplitPath";
        public const string g_strNavigator_Tag_DownloadPath = "DownloadPath";
        /// <summary>
        /// Has the same text as g_strNavigator_Tag_DownloadPath, so the navigator and service
        /// download paths are read from and written to a key with one name.
        /// </summary>
        public const string g_strNavigator_Tag_Service_DownloadPath = "DownloadPath";
        /// <summary>
        /// Same key text as g_strNavigator_Tag_OBVATOGateCode, so the service-side logged-in user code
        /// is stored under "OBVATOGateCode".
        /// </summary>
        public const string g_strNavigator_Tag_Service_LoggedInUserCode = "OBVATOGateCode";
        public const string g_strNavigator_Tag_UploadHistoryPath = "UploadHistoryPath";
        /// <summary>
        /// The value is "InValidFilePath" with a capital V; because XML names are case-sensitive, a
        /// key spelled "InvalidFilePath" would be a different key.
        /// </summary>
        public const string g_strNavigator_Tag_InvalidFilePath = "InValidFilePath";
        public const string g_strNavigator_Tag_ExecutionMode = "ExecutionMode";
        public const string g_strNavigator_Tag_HelpURL = "HelpURL";
        public const string g_strNavigator_Tag_UploadStatusURL = "UploadStatusURL";
        public const string g_strNavigator_Tag_ConvertCSVToISO = "ConvertCSVToISO";
        public const string g_strNavigator_Tag_Receiver = "Receiver";
        public const string g_strNavigator_Tag_ErrorLogPath = "ErrorLogPath";
        /// <summary>
        /// Same text as g_strNavigator_Tag_ErrorLogPath, so both settings share the "ErrorLogPath"
        /// key name.
        /// </summary>
        public const string g_strNavigator_Tag_Service_ErrorLogPath = "ErrorLogPath";
        public const string g_strNavigator_Tag_ProxyType = "ProxyType";
        public const string g_strNavigator_Tag_ProxyIPAddress = "ProxyIPAddress";
        public const string g_strNavigator_Tag_ProxyUserName = "ProxyUserName";
        public const string g_strNavigator_Tag_ProxyPassword = "ProxyPassword";
        public const string g_strNavigator_Tag_ProxyPort = "ProxyPort";
        /// <summary>
        /// The constant name ends in Time but the key text is just "ProcessDelay".
        /// </summary>
        public const string g_strNavigator_Tag_ProcessDelayTime = "ProcessDelay";
        public const string g_strNavigator_Tag_DownloadInbox = "DownloadInbox";
        /// <summary>
        /// These eleven Download* keys pair by number with the eleven STR_IFN names below (515, 598
        /// and 540 through 548).
        /// </summary>
        public const string g_strNavigator_Tag_Download515 = "Download515";
        public const string g_strNavigator_Tag_Download598 = "Download598";
        public const string g_strNavigator_Tag_Download540 = "Download540";
        public const string g_strNavigator_Tag_Download541 = "Download541";
        public const string g_strNavigator_Tag_Download542 = "Download542";
        public const string g_strNavigator_Tag_Download543 = "Download543";
        public const string g_strNavigator_Tag_Download544 = "Download544";
        public const string g_strNavigator_Tag_Download545 = "Download545";
        public const string g_strNavigator_Tag_Download546 = "Download546";
        public const string g_strNavigator_Tag_Download547 = "Download547";
        public const string g_strNavigator_Tag_Download548 = "Download548";
        /// <summary>
        /// The key text puts Zip first ("ZipDownload", "ZipUpload"), the reverse of the constant
        /// names.
        /// </summary>
        public const string g_strNavigator_Tag_DownloadAsZip = "ZipDownload";
        public const string g_strNavigator_Tag_UploadAsZip = "ZipUpload";
        public const string g_strNavigator_Tag_Download59854X = "Download59854X";
        public const string g_strNavigator_Tag_SerialNo = "SerialNo";
        public const string g_strNavigator_Tag_ProxyCredentials = "ProxyCredentials";
        public const string g_strNavigator_Tag_ReceiverType = "ReceiverType";
        public const string g_strNavigator_Tag_ConnectivityStatusDelay = "ConnectivityStatusDelay";
        public const string g_strNavigator_Tag_MsgDelay = "MsgDelay";
        public const string g_strNavigator_Tag_DownloadStartTime = "DownloadStartTime";
        public const string g_strNavigator_Tag_DownloadEndTime = "DownloadEndTime";
        public const string g_strNavigator_Tag_TORRELIADownloadDelay = "TORRELIADownloadDelay";
        /// <summary>
        /// "StartTimeDownload", "EndTimeDownload" and "DelayDownload" are different keys from
        /// "DownloadStartTime", "DownloadEndTime" and the service's "DownloadDelay", so settings
        /// stored under one spelling are not found under the other.
        /// </summary>
        public const string g_strNavigator_Tag_StartTimeDownload = "StartTimeDownload";
        public const string g_strNavigator_Tag_EndTimeDownload = "EndTimeDownload";
        public const string g_strNavigator_Tag_DelayDownload = "DelayDownload";
        /// <summary>
        /// The service start and end keys repeat the text of g_strNavigator_Tag_DownloadStartTime
        /// and g_strNavigator_Tag_DownloadEndTime, while the service delay key "DownloadDelay"
        /// matches neither "DelayDownload" nor "TORRELIADownloadDelay".
        /// </summary>
        public const string g_strNavigator_Tag_Service_DownloadStartTime = "DownloadStartTime";
        public const string g_strNavigator_Tag_Service_DownloadEndTime = "DownloadEndTime";
        public const string g_strNavigator_Tag_Service_DownloadDelay = "DownloadDelay";
        /// <summary>
        /// Module names compared as text; the normal login module is keyed plainly "Login", beside
        /// "AutoLogin".
        /// </summary>
        public const string g_strNavigator_Tag_Service_NormalLoginModule = "Login";
        public const string g_strNavigator_Tag_Service_AutoLoginModule = "AutoLogin";
        public const string g_strNavigator_Tag_Service_ChangePasswordModule = "ChangePassword";
        public const string g_strNavigator_Tag_Service_ServiceManagerModule = "ServiceManager";
        public const string g_strNavigator_Tag_Service_ConfigurationModule = "Configuration";
        public const string g_strNavigator_Tag_AutoMsgType = "AutoMsgType";
        public const string g_strNavigator_Tag_BUYMsgType = "BUYMsgType";
        public const string g_strNavigator_Tag_SELLMsgType = "SELLMsgType";
        public const string g_strNavigator_Tag_AutoConsolidation = "AutoConsolidation";
        public const string g_strNavigator_Tag_AutoConsolidationType = "AutoConsolidationType";
        public const string g_strNavigator_Tag_AutoConsolidationFileType = "AutoConsolidationFileType";
        public const string g_strNavigator_Tag_LastConsolidationDate = "LastConsolidationDate";
        public const string g_strNavigator_Tag_LastConsolidationTime = "LastConsolidationTime";
        public const string g_strNavigator_Tag_AutoDIPDIS = "AutoDIPDIS";
        public const string g_strNavigator_Tag_DIPDISUpdateDate = "DIPDISUpdateDate";
        public const string g_strNavigator_Tag_DIPDISChar = "DIPDISChar";
        public const string g_strNavigator_Tag_DIPDISCounter = "DIPDISCounter";
        public const string g_strNavigator_Tag_CurrentDIPDIS = "CurrentDIPDIS";
        public const string g_strNavigator_Tag_Signpath = "SignPath";

        /// <summary>
        /// Three folder-path keys whose constant names differ from the stored key text, e.g.
        /// AllFilesInOnePath is stored as "AllFilesPath".
        /// </summary>
        public const string g_strNavigator_Tag_AllFilesInOnePath = "AllFilesPath";
        public const string g_strNavigator_Tag_ISOFoldersPath = "ISOFolderPath";
        public const string g_strNavigator_Tag_XLSFoldersPath = "XLSFolderPath";

        /// <summary>
        /// The stored key text is "SigAndDatpath" exactly, including the lowercase p.
        /// </summary>
        public const string g_strNavigator_Tag_SigAndDataPath = "SigAndDatpath";
        public const string g_strNavigator_Tag_Conversion = "ConversionPath";
        public const string g_Tag_OBVATOFileConvpath = "OBVATOFileConvpath";
        public const string g_Tag_DealXLSFileConvpath = "DealXLSFileConvpath";
        public const string g_Tag_DealFormat = "DealFormat";
        public const string g_Tag_DealDateFormat = "DealDateFormat";
        public const string g_Tag_DealTradeType = "DealTradeType";
        public const string g_Tag_EnableLogs = "EnableLogs";
       

        /// <summary>
        /// The start and end marker lengths below equal these strings' Length: 4 dashes, a space,
        /// "PKCS7#", a space, "Signature", a space, "Starts", a space and 4 dashes make
        /// 4+1+6+1+9+1+6+1+4 = 33; with "Ends" the sum is 31.
        /// </summary>
        public const string g_strVELVONIXFile_Start = "---- PKCS7# Signature Starts ----";
        public const string g_strVELVONIXFile_End = "---- PKCS7# Signature Ends ----";
        /// <summary>
        /// Being separate literals, these lengths do not follow edits to the marker strings;
        /// changing either marker text requires updating its length by hand.
        /// </summary>
        public const int g_intVELVONIXFile_Start_length = 33;
        public const int g_intVELVONIXFile_End_length = 31;

        /// <summary>
        /// The message type names (DataTypes.MessageType) that CreateFile and SpilFiles compare with.
        /// </summary>
        public static string STR_IFN515 = "IFN515";
        /// <summary>
        /// Like STR_IFN515, these are static fields rather than const, so any code can reassign
        /// them at run time and every later reader in the process sees the new text; consumer
        /// assemblies read the current value instead of a copy fixed at compile time.
        /// </summary>
        public static string STR_IFN598 = "IFN598";
        public static string STR_IFN540 = "IFN540";
        public static string STR_IFN541 = "IFN541";
        public static string STR_IFN542 = "IFN542";
        public static string STR_IFN543 = "IFN543";
        public static string STR_IFN544 = "IFN544";
        public static string STR_IFN545 = "IFN545";
        public static string STR_IFN546 = "IFN546";
        public static string STR_IFN547 = "IFN547";
        public static string STR_IFN548 = "IFN548";

        /// <summary>
        /// Has no initializer, so it holds null until some code assigns it; comparisons and
        /// concatenations made before that see null.
        /// </summary>
        public static string STR_OTHRPRTY;

        /// <summary>
        /// Note the capital L in "DownLoad": an ordinal comparison with "Download" fails, while a
        /// case-insensitive one succeeds.
        /// </summary>
        public const string STR_UPLOAD = "Upload";
        public const string STR_DOWNLOAD = "DownLoad";
        public const string STR_CSVISOPROCESS = "CSVISO";

        /// <summary>
        /// Both start as null and are shared by every reader in the process once assigned.
        /// </summary>
        public static string str515CSV;
        public static string str598CSV;
        /// <summary>
        /// The header has 15 comma-separated column names, from "Sender SEBI Reg No" to "Broker
        /// SEBI Reg No"; rows written under it need the same count and order.
        /// </summary>
        public const string STR_ISOCSVHEADER = "Sender SEBI Reg No,Receivers SEBI Reg No,Preparation Date,Against which Message Type,DIP DIS NO,Match/Not Match,Reason Code,Reason Des,ISIN Code,Quantity,Settlement Amount,UCC/Mappin/Scheme Code,Settlement Date,BUY/SELL,Broker SEBI Reg No";
        public const string STR_ISOFILE = "ISO";
        public const string STR_SIGNFILE = "SIGN";
        public const string STR_TICKER = "Ticker";
        /// <summary>
        /// These are short rather than int, so comparing them with an int widens without trouble,
        /// but storing an int into a short needs an explicit cast.
        /// </summary>
        public const short VAL_START_PROCESS = 1;
        public const short VAL_STOP_PROCESS = 0;    // should not be modified
        public const short VAL_SPLIT_MSG = 51;      // should not be modified
        /// <summary>
        /// Name keys for a file-processing record; STR_DESCRIPTION's text is "Desciption", and any
        /// column or key created from it carries that exact spelling.
        /// </summary>
        public const string STR_FILE_NAME = "FileName";
        public const string STR_FILE_PATH = "FilePath";
        public const string STR_DATETIME = "DateTime";
        public const string STR_PROCESS_STATUS = "ProcessStatus";
        public const string STR_DESCRIPTION = "Desciption";

        /// <summary>
        /// Verification result codes 1 to 3 pair by name with the three STR_ERR messages that
        /// follow, e.g. VAL_ERR_VERIFING (3) with STR_ERR_VERIFING.
        /// </summary>
        public const int VAL_ERR_ORIG_FILE_NOT_FOUND = 1;
        public const int VAL_ERR_FINGER_FILE_NOT_FOUND = 2;
        public const int VAL_ERR_VERIFING = 3;
        public const string STR_ERR_ORIG_FILE_NOT_FOUND = "Error : Original File Not Found Or Cannot Be Accessed.";
        public const string STR_ERR_FINGER_FILE_NOT_FOUND = "Error : Digital Signature File Not Found Or Cannot Be Accessed for Original file.";
        public const string STR_ERR_VERIFING = "Error : Signature or Certificate is not valid.";
        public const string STR_SUCCESS = "Success";

        /// <summary>
        /// Signing result codes reuse 1 to 3 with different meanings from the verification codes
        /// above, so a bare 1 means "original file not found" or "sign file not found" depending on
        /// which operation returned it.
        /// </summary>
        public const int VAL_ERR_SIGN_FILE_NOT_FOUND = 1;
        public const int VAL_ERR_FINGERPRINT_FILE_CANT_CREATE = 2;
        public const int VAL_ERR_SIGNING = 3;
        public const int VAL_ERR_NO_STORE_FOUND = 4;
        public const int VAL_ERR_NO_CERT_SELECTED = 5;
        public const string STR_ERR_NO_STORE_FOUND = "Error : Certificate is either damaged, uninstalled or not present.";
        public const string STR_ERR_NO_CERT_SELECTED = "Error : Certificate selection dialog was cancelled.";
        public const string STR_ERR_IN_SIGNING = "Error : Problem incurred during Signing.";
        /// <summary>
        /// A string "-1", not an int, so it is compared as text against signature values.
        /// </summary>
        public const string STR_UNDEFINED_SIGNATURE = "-1";

        /// <summary>
        /// Modes are stored and compared as the strings "0" and "1", not as numbers, so a value
        /// such as " 1" or "01" matches neither.
        /// </summary>
        public const string g_strExecutionMode_Manual = "0";
        public const string g_strExecutionMode_Auto = "1";

        /// <summary>
        /// Four proxy settings as text "0" to "3"; any other stored value matches none of them.
        /// </summary>
        public const string g_strProxyType_Auto_Detect = "0";
        public const string g_strProxyType_Manual = "1";
        public const string g_strProxyType_None = "2";
        public const string g_strProxyType_Internet = "3";

        /// <summary>
        /// Single uppercase letters; an ordinal comparison with "y" or "n" fails.
        /// </summary>
        public const string g_strYes = "Y";
        public const string g_strNo = "N";

        /// <summary>
        /// Text flags "0" and "1", in the same style as the execution-mode and proxy-type values.
        /// </summary>
        public const string g_strProxyCred_Disabled = "0";
        public const string g_strProxyCred_Enabled = "1";

        /// <summary>
        /// Receiver kinds compared as exact text, "Custodian" and "FundHouse" with a capital H.
        /// </summary>
        public const string g_strReceiver_Custodian = "Custodian";
        public const string g_strReceiver_FundHouse = "FundHouse";

        /// <summary>
        /// These folder prompts carry no trailing newline, unlike the STR_NAV_ERR messages below
        /// that end in "\n".
        /// </summary>
        public const string STR_ERR_SPLIT_FILE_DIR = "Please select the SplitFile directory.";
        public const string STR_ERR_UPLOAD_DIR = "Please select the Upload directory.";
        public const string STR_ERR_DOWNLOAD_DIR = "Please select the Download directory.";
        public const string STR_ERR_ERR_LOG_DIR = "Please select the Error log Path directory.";
        public const string STR_ERR_UPLOADHISTORY_DIR = "Please select the Upload History directory.";
        public const string STR_ERR_INVALID_FILE_DIR = "Please select the Invalid File directory.";
        public const string STR_NAV_ERR_CERTIFICATE_NO_BLANK = "Please enter Certificate Number.\n";
        public const string STR_NAV_ERR_PROXY_IP_BLANK = "Please enter Proxy IP Address.\n";
        public const string STR_NAV_ERR_PROXY_IP_VALID = "Please enter Valid Proxy IP Address.\n";
        public const string STR_NAV_ERR_PROXY_PORT_BLANK = "Please enter Proxy Port Number.\n";
        public const string STR_NAV_ERR_PROXY_PORT_NON_NUMERIC = "Please enter Numeric value for Proxy Port Number.\n";
        public const string STR_NAV_ERR_PROXY_USERNAME_BLANK = "Please enter Proxy User Name.\n";
        /// <summary>
        /// The header ends with ":\n" and each reason ends with "\n", so header +
        /// STR_NAV_ERR_PROXY_IP_BLANK + STR_NAV_ERR_PROXY_PORT_BLANK reads as three lines: the
        /// header, then one reason per line.
        /// </summary>
        public const string STR_NAV_ERR_HEADER = "Could not save because of following reason(s):\n";
        /// <summary>
        /// This and STR_NAV_ERR_DOWNLOAD_STARTTIME_GREATERTHAN_ENDTIME state the same rule from
        /// each side: equal start and end times are rejected as well as reversed ones.
        /// </summary>
        public const string STR_NAV_ERR_DOWNLOAD_TIME_ENDTIME_LESS = "Download End Time cannot be less than or equal to Start Time.\n";
        public const string STR_NAV_ERR_DOWNLOAD_DELAY_BLANK = "Download Delay cannot be blank.\n";
        /// <summary>
        /// Together with the next message these set the download delay range at 5 to 60 minutes
        /// inclusive; 5 and 60 themselves fall inside it.
        /// </summary>
        public const string STR_NAV_ERR_DOWNLOAD_DELAY_LESSTHAN_5MIN = "Download delay cannot be less than 5 minutes.\n";
        public const string STR_NAV_ERR_DOWNLOAD_DELAY_GREATERTHAN_60MIN = "Download delay cannot be greater than 60 minutes.\n";
        public const string STR_NAV_ERR_DOWNLOAD_STARTTIME_GREATERTHAN_ENDTIME = "Download Start Time cannot be greater than or equal to Download End Time.\n";
        public const string STR_NAV_ERR_HDR = "OBVATO-Gate Navigator";
        public const string STR_NAV_NO_LOG_FILE = "No File Selected";
        public const string STR_NAV_UPLOAD_STATUS_CONTENT_LOADING = "Retrieving Page Content ...";
        public const string STR_NAV_UPLOAD_STATUS_CONTENT_RETRIEVED = "Content Retrieved ...";
        /// <summary>
        /// Messages ending in ": " expect a value appended after them, e.g.
        /// STR_ERROR_CSV_CONVERSION + "a.csv" gives "Error in conversion of CSV file: a.csv".
        /// </summary>
        public const string STR_INVALID_SENDER_IN_CSV_FILE = "Invalid Sender SEBI No in the CSV File: ";
        public const string STR_INVALID_RECIEVER_TYPE = "Invalid Reciever Type for 515"; 
        public const string STR_ERROR_CSV_CONVERSION = "Error in conversion of CSV file: ";
        public const string STR_INVALID_MESSAGE_TYPE = "Invalid MessageType provided";
        public const string STR_INVALID_ZIPFILE = "Zip File should contain either tcl or mix of txt & iso files";
        public const string STR_UPLOAD_SUCCESS = "File Uploaded Successfully.";
        public const string STR_UPLOAD_FAILURE = "File Upload Error";

        public const string STR_DOWNLOAD_SUCCESS = "File Downloaded Successfully.";
        public const string STR_DOWNLOAD_FAILURE = "Download Error";
        /// <summary>
        /// Ends with ": " so the file name follows, e.g. "Could not find file: a.txt".
        /// </summary>
        public const string STR_FILE_NOT_FOUND = "Could not find file: ";
        public const string STR_NO_DATA_AVAIL = "No Data Available in Your Inbox.";

        public const string STR_NOT_AUTHORISED = "Not Authorized";
        public const string STR_NOT_AUTHORISED_FOR_ISO_FILE = "You Do Not Have Access Rights to Download ISO Files";
        public const string STR_NOT_AUTHORISED_FOR_INBOX_CSV = "You Do Not Have Access Rights to Download Inbox CSV File ";
        public const string STR_NOT_AUTHORISED_FOR_59854X_CSV = "You Do Not Have Access Rights to Download 598 CSV File";
        public const string STR_NO_DATA_AVAIL_59854X_DOWNLOAD = "No Data Available for 598 CSV File Download";
       
               
        /// <summary>
        /// In .NET format strings "/" is the culture's date separator rather than a literal slash,
        /// so the output matches "dd/MM/yyyy" only under a culture whose separator is "/" or when
        /// InvariantCulture is passed.
        /// </summary>
        public const string DATE_FORMAT = "dd/MM/yyyy";
        public const string DATE_FORMAT_YYYYMMDD = "yyyyMMdd";
        public const string DATE_FORMAT_DDMMYYYY = "ddMMyyyy";
        /// <summary>
        /// ":" here is likewise the culture's time separator, while "-" and "." are literal; with
        /// InvariantCulture a time of 14:05:09.123 ends in "14:05:09.123".
        /// </summary>
        public const string DATE_TIME = "dd-MM-yy HH:mm:ss.fff";
        /// <summary>
        /// Includes milliseconds despite the name, giving nine digits: 14:05:09.123 formats as
        /// "140509123".
        /// </summary>
        public const string TIME_FORMAT_HHMMSS = "HHmmssfff";
        /// <summary>
        /// The config form keeps colons and the compact form drops them: 14:05:09 becomes
        /// "14:05:09" and "140509" respectively.
        /// </summary>
        public const string TIME_FORMAT_HHMMSS_Consolidate_Config = "HH:mm:ss";
        public const string TIME_FORMAT_HHMMSS_Consolidate = "HHmmss";   
        public const string MSG_FORMAT_ZIP = "ZIP";
        /// <summary>
        /// Search patterns include "*." while the STR_EXT values have no dot; Path.GetExtension
        /// returns ".iso" with a dot, so comparing it with STR_EXT_ISO_FILE needs the dot added or
        /// stripped.
        /// </summary>
        public const string STR_SEARCH_PATTERN_ISO_FILE = "*.iso";
        public const string STR_SEARCH_PATTERN_TXT_FILE = "*.txt";
        public const string STR_EXT_ISO_FILE = "iso";
        public const string STR_EXT_TXT_FILE = "txt";
        public const string STR_EXT_CSV_FILE = "csv";
        public const string STR_SEARCH_PATTERN_CSV_FILE = "*.csv";
        /// <summary>
        /// STR_NEW_LINE_CHAR and STR_SINGLE_ENTER are both "\r\n"; STR_BLANK_ENTRY is two of them,
        /// an empty line between two lines.
        /// </summary>
        public const string STR_NEW_LINE_CHAR = "\r\n";
        /// <summary>
        /// "-}" is the closing of the text block in SWIFT FIN message layout.
        /// </summary>
        public const string STR_ISO_TAG_END_OF_BLOCK = "-}";
        /// <summary>
        /// In ISO 15022 syntax 16R opens and 16S closes a sequence, so this is a SETPRTY sequence
        /// with no fields between its opening and closing lines.
        /// </summary>
        public const string STR_EMPTY_SEQUENCE = ":16R:SETPRTY\r\n:16S:SETPRTY\r\n";
        public const string STR_BLANK_ENTRY = "\r\n\r\n";
        public const string STR_SINGLE_ENTER = "\r\n";
        /// <summary>
        /// Holds a lone carriage return, not a tab character.
        /// </summary>
        public const string STR_SINGLE_TAB = "\r";
        public const string STR_INBOX = "INBOX";
        public const string STR_598 = "598_54X";
        /// <summary>
        /// An ISO 15022 97A account field with the SAFE qualifier; the account value is appended
        /// after "//".
        /// </summary>
        public const string STR_ISO_TAG_97A = ":97A::SAFE//";

        /// <summary>
        /// A folder name and a file name that are combined with a base path by the caller.
        /// </summary>
        public const string STR_ISO_SCHEMA_FOLDER = "MsgFormat";
        public const string STR_548_SCHEMA_FILE_NAME = "548.xml";          

        /// <summary>
        /// "&lt;EndData&gt;" is not an XML closing tag such as "&lt;/Data&gt;", so these work as
        /// plain-text markers, and an XML parser would not treat them as a matched pair.
        /// </summary>
        public const string TAG_DATA = "<Data>";
        public const string TAG_ENDDATA = "<EndData>";

        /// <summary>
        /// The header has 19 columns joined by " ,", so splitting on "," leaves a trailing space on
        /// every name but the last "Date".
        /// </summary>
        public const string STR_CONSOLIDATION_XLS_HEADER = "Sender Service Provider ,Receiver SEBI Reg No ,Sender Sebi No. ,Mapin No ,Contract Ref No/DIP-DIS No ,TradeDate ,Settlement Date ,TransactionType ,Mode of Settlement ,Instrument Name ,Quantity ,Exchange ,Settlement No ,Market Price ,Settlement Amt ,STT Amt ,Source File Name ,Target File Name ,Date";
        /// <summary>
        /// These nested classes use static readonly rather than const, so their values are read at
        /// run time by other assemblies instead of being copied into them at compile time.
        /// </summary>
        public static class Schema548
        {
            /// <summary>
            /// Names a table and its six columns: ID, Status, Field, MapinColumnName, FieldLength
            /// and DescriptionLines.
            /// </summary>
            public static readonly string TABLE_NAME = "Schema548";
            public static readonly string COL_ID = "ID";
            public static readonly string COL_STATUS = "Status";
            public static readonly string COL_FIELD = "Field";
            public static readonly string COL_MAPINCOLUMNNAME = "MapinColumnName";
            public static readonly string COL_FIELDLENGTH = "FieldLength";
            public static readonly string COL_DESCRIPTIONLINES = "DescriptionLines";
        }
        public static class ISO548Tags
        {
            /// <summary>
            /// Prefixes of ISO 15022 548 fields; some end in "//" or "/" with the value appended
            /// after, e.g. ":98A::PREP//" followed by an eight-digit yyyyMMdd value, while
            /// MessageType, DIPDISNO, Match and the Party lines are complete field texts.
            /// </summary>
            public static readonly string PreparationDate = ":98A::PREP//";
            public static readonly string MessageType = ":20C::MESS//ASSET";
            public static readonly string DIPDISNO = ":94B::BUSE//DEAG";
            public static readonly string Match = ":23G::WITH//CONF";
            public static readonly string ReasonCode = ":24D::REAS//";
            public static readonly string ReasonDes = ":70D::REAS//";
            public static readonly string ISINCode = ":35B::";
            public static readonly string Quantity = ":36B::CONF//ACTU/";
            /// <summary>
            /// This prefix lacks the final "/" that Equity_ISOTags.SettlementAmount has, so cutting
            /// it from ":19A::SETT//INR/100" leaves "/100" while the equity prefix leaves "100".
            /// </summary>
            public static readonly string SettlementAmount = ":19A::SETT//INR";
            public static readonly string UCCMappinSchemeCode = ":94B::ACCU//DEAG/";
            public static readonly string SettlementDate = ":98A::SETT//";
            public static readonly string Party_BUY = ":95P::BUYR/SPO/REAG";
            public static readonly string Party_SELL = ":95P::SELL/SPO/DEAG";

        }

        /// <summary>
        /// Several entries share text with ISO548Tags: InstrumentName equals ISINCode,
        /// SettlementDate is identical, and Quantity_CONF equals ISO548Tags.Quantity.
        /// </summary>
        public static class Equity_ISOTags
        {
            public static readonly string ContractNumber = ":20C::CONT//";
            public static readonly string CN_RELA_Tag = ":20C::RELA//";
            public static readonly string CN_PROC_Tag = ":20C::PROC//";
            public static readonly string DIPDISNumber = ":20C::BUSE//";
            public static readonly string SchemeNumber = ":94B::ACCU//";
            public static readonly string TradeDate = ":98A::TRAD//";
            public static readonly string SettlementDate = ":98A::SETT//";
            public static readonly string InstrumentName = ":35B::";
            public static readonly string Exchange = ":94F::TRAD//MIC/";
            public static readonly string MarketPrice = ":90B::UNIT//INR/";
            /// <summary>
            /// SettlementAmount and SettlementAmount_545547 hold identical text.
            /// </summary>
            public static readonly string SettlementAmount = ":19A::SETT//INR/";
            public static readonly string SettlementAmount_545547 = ":19A::SETT//INR/";
            public static readonly string STTAmount = ":19A::TAXE//INR/";
            public static readonly string TransationType = ":22H::TRAN//";
            public static readonly string SettlementMode = ":22F::SETR//";
            public static readonly string Quantity_CONF = ":36B::CONF//ACTU/";
            /// <summary>
            /// Each TPRO line matches its SPRO twin except DR, where the TPRO form adds
            /// "/Fundhouse" at the end.
            /// </summary>
            public static readonly string Settlement_TPRO_DR = ":95P::DECU/REAG/Cus///Dealing Reciever Account/Fundhouse";
            public static readonly string Settlement_TPRO_AR = ":95P::AROW/REAG/Cus///Any other Registered Agent(Custodian)";
            public static readonly string Settlement_TPRO_DI = ":95P::DECU/DEAG/Depo(Fundhouse)/CDSL/CD////Demat Account(Fundhouse)";
            public static readonly string Settlement_TPRO_OT = ":95P::TPRO/OTHR/FundHouse///Third Party nominee";
            public static readonly string Settlement_TPRO_TT = ":95P::AROW/TRAG///Any other Registered Agent(Broker)";
            public static readonly string Settlement_SPRO_DR = ":95P::DECU/REAG/Cus///Dealing Reciever Account";
            public static readonly string Settlement_SPRO_AR = ":95P::AROW/REAG/Cus///Any other Registered Agent(Custodian)";
            public static readonly string Settlement_SPRO_DI = ":95P::DECU/DEAG/Depo(Fundhouse)/CDSL/CD////Demat Account(Fundhouse)";
            public static readonly string Settlement_SPRO_OT = ":95P::TPRO/OTHR/FundHouse///Third Party nominee";
            public static readonly string Settlement_SPRO_TT = ":95P::AROW/TRAG///Any other Registered Agent(Broker)";

            /// <summary>
            /// "REAG" and "DEAG" also occur inside the 95P party strings above, so a contains-check
            /// for them matches those lines as well.
            /// </summary>
            public static readonly string SettlementMode_REAG = "REAG";
            public static readonly string SettlementMode_DEAG = "DEAG";
            public static readonly string Quantity_SETT = ":36B::SETT//ACTU/";
            public static readonly string Quantity_ESTT = ":36B::ESTT//ACTU/";
        }

        /// <summary>
        /// As a struct, assigning or passing it copies all 23 fields; changing a copy, such as one
        /// read from a list, leaves the stored row unchanged. default gives every field null.
        /// </summary>
        public struct ConslodationXLSData
        {
            public string Verified;
            public string SenderServiceProvider;
            public string SenderSebiNumber;
            public string ReceiverServiceProvider;
            public string ReceiverSebiNumber;
            public string ContractNumber;
            public string DipDisNumber;
            public string SchemeNumber;
            public string TradeDate;
            public string SettDate;
            public string TranType;
            public string SettMode;
            public string InstrumentName;
            public string Qty;
            public string Exchange;
            public string SettNo;
            public string MktPrice;
            public string SettAmt;
            public string STTAmt;
            public string SourceFileName;
            public string TargetFileName;
            public string ProcessDate;
            public string CurrentDate;
        }

        #endregion
        
        /// <summary>
        /// The constructor does nothing, and all constants and fields above are static or const, so
        /// reading them never needs an instance.
        /// </summary>
        public OBVATOConstants() //Constructor
        {
        }



        #region Enums
        /// <summary>
        /// Members take the values 0, 1 and 2, so default(LogMessageType) is Exception.
        /// </summary>
        public enum LogMessageType
        {
            Exception,
            Information,
            Partial
        }
        /// <summary>
        /// Members are numbered from 0 in declaration order, BrokerSebiNumber 0 through STTAmt 33,
        /// 34 in all; inserting or moving one shifts every later value, and indexing a row by
        /// STTAmt needs at least 34 fields.
        /// </summary>
        public enum enum515ColCSV
        {
            BrokerSebiNumber,
            CustodianSebiNumber,
            ContractType,
            Exchange,
            ContactNumber,
            MsgPrepDate,
            SettlementDate,
            TradeDate,
            TradePrice,
            BrokerRate,
            ExchangeIdent,
            ClearingHouse,            
            BuySell,
            TradePay,
            ClientName,
            ClientSebiNumber,
            ExchClientCode,
            TradeQty,
            ISIN,
            ContractDesc,           
            SegmentType,
            SettlementNumber,
            BuySellBroker,
            AgentType,
            GrossSettAmt,
            BrokrageAmt,
            ServiceTaxAmt,
            NetSettAmt,
            TradeReferenceNumber,
            TradeReferenceQty,
            TradeReferencePrice,
            TradeReferenceDateTime,
            OrdNumber,
            STTAmt,
        }
        /// <summary>
        /// Numbered from 0 in declaration order, Status 0 through ReasonDescription 29, 30 in all;
        /// reordering or inserting members changes the value of every member after the change.
        /// </summary>
        public enum enum598ColCSV
        {
            Status,
            LastModifiedDate,
            Broker,
            ContractNo,
            SettNo,
            ContractDesc,
            ISINNo,
            Qty,
            MarketPrice,
            BrokeragePerShare,
            BrokerageAmount,
            STTAmount,
            NetAmount,
            SettlementDate,
            Exchange,
            Scheme,
            Custodian,
            BrokerSebiNo,
            FHSebiNo,
            CustSebiNo,
            CustMapInId,
            FormType,
            SchemeUCCMapInId,
            TradeDate,
            SegmentType,
            BuySell,
            SettlementType,
            AcceptReject,
            ReasonCode,
            ReasonDescription
        }	
        #endregion
    }
}
