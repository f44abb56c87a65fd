/*
 * Fills two shared settings singletons. LoadConfiguration copies name/value rows of a DataSet's
 * "Configuration" table into Configuration.Instance. LoadLicenseConfiguration turns a licence file
 * into XML and copies the children of its "Navigator" elements into LicenseConstants.Instance and
 * two Configuration gate codes. Both assign as they go and log and swallow any exception, so a
 * failure keeps the values set before it and skips the rest. Both write OBVATOGateCode, so the
 * licence must be read second for its value to stand. GetNodeValue reads one row's value,
 * GetMACAddress queries WMI, and NavigatorLicenseValues derives an entity type from three
 * functionality settings.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using Microsoft.Win32;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Configuration;
using System.Reflection;
using System.Management;
using System.Xml.Serialization;
using DataTypes;
using CAPICOM;
using LogLevel = NLog.LogLevel;



namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        /// <summary>
        /// Each row is matched on its PropName text, exactly and case-sensitively, by the else-if
        /// chain below. Names not listed are ignored. A name found in several rows is assigned once
        /// per row, so the last such row wins. Rows are handled in table order, and an exception on
        /// any row stops the loop, so later rows and the Version stay unset.
        /// </summary>
        public static void LoadConfiguration(DataSet configItems)
        {
            // The whole body, the Version assignment included, sits inside this try. A missing
            // "Configuration" table makes the Tables lookup return null and the first Count access
            // throw, which is logged as Fatal below with nothing loaded.
            try
            {
                #region Navigator Configuration Settings


                for (int i = 0; i < configItems.Tables["Configuration"].Rows.Count; i++)
                {

                    DataRow configItem = configItems.Tables["Configuration"].Rows[i];
                    // Convert.ToString turns a DBNull PropName into an empty string, so a row with
                    // no name falls through every test without throwing.
                    if (Convert.ToString(configItem["PropName"]) == "MACAddress")
                    {
                        
                        // String settings take PropValue as it is; a DBNull value becomes an empty
                        // string rather than null.
                        Configuration.Instance.MACAddress = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "OBVATOGateCode")
                    {
                        
                        Configuration.Instance.OBVATOGateCode = Convert.ToString(configItem["PropValue"]);
                    }
                    
                    else if (Convert.ToString(configItem["PropName"]) == "RecieverType")
                    {
                        // Enum.Parse matches the member name case-sensitively and also accepts a
                        // numeric string. An unknown name or an empty value throws, which aborts
                        // the remaining rows.
                        Configuration.Instance.RecieverType = (RECIEVERTYPE)Enum.Parse(typeof(RECIEVERTYPE),configItem["PropValue"].ToString());
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "IsLoginDetailsSaved")
                    {
                        // bool.Parse accepts "True" or "false" in any letter case, with
                        // surrounding white space, and throws on anything else such as "1" or
                        // "yes".
                        Configuration.Instance.IsLoginDetailsSaved= bool.Parse(configItem["PropValue"].ToString());
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "IsReadWithRemarks")
                    {
                        Configuration.Instance.IsReadWithRemarks= bool.Parse(configItem["PropValue"].ToString());
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "UploadFolder")
                    {
                        Configuration.Instance.UploadFolder = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "DownloadFolder")
                    {
                        Configuration.Instance.DownloadFolder = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "ErrorLogFolder")
                    {
                        Configuration.Instance.ErrorLogFolder = Convert.ToString(configItem["PropValue"]);
                    }
                    
                    else if (Convert.ToString(configItem["PropName"]) == "UploadHistoryFolder")
                    {
                        Configuration.Instance.UploadHistoryFolder = Convert.ToString(configItem["PropValue"]);
                        
                    }
                   
                    else if (Convert.ToString(configItem["PropName"]) == "InvalidFileFolder")
                    {
                        Configuration.Instance.InvalidFileFolder = Convert.ToString(configItem["PropValue"]);
                        
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "ReplaceRecieverCSVPath")
                    {
                        Configuration.Instance.ReplaceRecieverCSVPath = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "SplitFolder")
                    {
                        Configuration.Instance.SplitFolder = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "OutputFolderPath")
                    {
                        Configuration.Instance.OutputFolderPath = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "DownloadInbox")
                    {
                        // Convert.ToBoolean on a string value follows the same rules as
                        // bool.Parse, but a DBNull value throws InvalidCastException instead of
                        // giving false.
                        Configuration.Instance.DownloadInbox = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download515")
                    {
                        Configuration.Instance.Download515 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download598")
                    {
                        Configuration.Instance.Download598 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download540")
                    {
                        Configuration.Instance.Download540 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download541")
                    {
                        Configuration.Instance.Download541 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download542")
                    {
                        Configuration.Instance.Download542 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download543")
                    {
                        Configuration.Instance.Download543 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download544")
                    {
                        Configuration.Instance.Download544 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download545")
                    {
                        Configuration.Instance.Download545 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download546")
                    {
                        Configuration.Instance.Download546 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download547")
                    {
                        Configuration.Instance.Download547 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download548")
                    {
                        Configuration.Instance.Download548 = Convert.ToBoolean(configItem["PropValue"]);
                    }

                    else if (Convert.ToString(configItem["PropName"]) == "DownloadCSV")
                    {
                        Configuration.Instance.DownloadCSV = Convert.ToBoolean(configItem["PropValue"]);
                    }


                    else if (Convert.ToString(configItem["PropName"]) == "ZipUpload")
                    {
                        Configuration.Instance.ZipUpload = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "ZipDownload")
                    {
                        Configuration.Instance.ZipDownload = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "AutoMsgType")
                    {
                        Configuration.Instance.AutoMsgType = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "BUYMsgType")
                    {
                        Configuration.Instance.BUYMsgType = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "SELLMsgType")
                    {
                        Configuration.Instance.SELLMsgType = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "AutoDIPDIS")
                    {
                        Configuration.Instance.AutoDIPDIS = Convert.ToBoolean(configItem["PropValue"]);
                        
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "DIPDISUpdateDate")
                    {
                        // The update date is kept as raw text and not parsed, so any format is
                        // accepted at this point.
                        Configuration.Instance.DIPDISUpdateDate = Convert.ToString(configItem["PropValue"]);
                        
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "DIPDISChar")
                    {
                        Configuration.Instance.DIPDISChar = Convert.ToString(configItem["PropValue"]);
                        
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "DIPDISCounter")
                    {
                        // Convert.ToInt32 parses the text with the current culture: "12" gives 12,
                        // while "12.5", an empty string or a number beyond Int32 range throws and
                        // stops the loop.
                        Configuration.Instance.DIPDISCounter = Convert.ToInt32(configItem["PropValue"]);
                        
                    }



                }
                // The version is the running program's, whatever rows the table holds.
                Configuration.Instance.Version = Assembly.GetEntryAssembly().GetName().Version;
                #endregion

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers cannot tell a partial load
                // from a full one.
                NLogLogger.WriteLog(LogLevel.Fatal, "GenericFunctions:LoadConfiguration: ERROR: " + ex.ToString());

            }

        }
    
    
    /// <summary>
    /// All members are static, so the values are shared by the whole process. XmlType only sets the
    /// XML type name, and EntityType is the one member with logic.
    /// </summary>
    [XmlType("Navigator")]
    public class NavigatorLicenseValues
    {
            public static string EntityCode { get; set; }
            public static double DownloadTimer { get; set; }
            public static double UploadTimer { get; set; }
            public static string DisplayTitle { get; set; }
            public static string IssueDate { get; set; }
            public static string ExpiryDate { get; set; }
            public static long MaxFileSize { get; set; }
            public static NavigatorFunctionality SubscribedFunctionality { get; set; }
            public static bool IsObreTro { get; set; }
            public static bool IsTORRELIACust { get; set; }
            public static bool IsNumericProxy { get; set; }
            public static bool IsProxyEnabled { get; set; }
            public static bool ProxyCredentials { get; set; }
            public static string ProxyType { get; set; }
            public static string ProxyName { get; set; }
            public static int Port { get; set; }
            public static string ProxyUserName { get; set; }
            public static string ProxyPassword { get; set; }
            public static string OBVATOPassword { get; set; }
            /// <summary>
            /// Combines the three subscriptions with bitwise OR, so ENTITYTYPE is used as a set of
            /// flags. It is recomputed on every read, so it follows the current subscription
            /// properties.
            /// </summary>
            public static ENTITYTYPE EntityType 
            {
                get 
                {
                    // The 0 start value is always replaced, because the first switch assigns in
                    // every branch.
                    ENTITYTYPE entityType = 0;
                    // A fund-house value outside the five listed cases, None included, gives NONE
                    // here.
                    switch (FundHouseSubscribedFunctionality)
                    {
                        case FundHouseFunctionality.Admin:
                        case FundHouseFunctionality.FundHouse:
                        case FundHouseFunctionality.Transfer:
                        case FundHouseFunctionality.Transfer_Mfss:
                        case FundHouseFunctionality.Transfer_MFssRta:
                            entityType = DataTypes.ENTITYTYPE.FUNDHOUSE;
                            break;
                        case FundHouseFunctionality.None:
                        default:
                            entityType = DataTypes.ENTITYTYPE.NONE;
                            break;
                    }
                    switch (BrokerSubscribedFunctionality)
                    {
                            case BrokerFunctionality.Admin:
                            case BrokerFunctionality.Basic:
                            // For example, FundHouse Transfer with Broker Basic gives FUNDHOUSE |
                            // BROKER, and FundHouse None with Broker Admin gives BROKER alone. The
                            // test reads the subscription, not entityType, so a fund-house value
                            // that fell to NONE above still takes the OR branch and gives NONE |
                            // BROKER.
                            if (FundHouseSubscribedFunctionality != FundHouseFunctionality.None)
                                entityType |= DataTypes.ENTITYTYPE.BROKER;
                            else
                                entityType = DataTypes.ENTITYTYPE.BROKER;
                            break;
                        case BrokerFunctionality.None:
                        default:
                            
                            break;
                    }
                    switch (CustodianSubscribedFunctionality)
                    {
                            case CustodianFunctionality.Admin:
                            case CustodianFunctionality.Custodian:
                            case CustodianFunctionality.Custodian_WithLocation:
                            // OR is used when either earlier subscription is not None; otherwise
                            // CUSTODIAN replaces the value. For example, all three at Admin gives
                            // FUNDHOUSE | BROKER | CUSTODIAN, and only Custodian_WithLocation
                            // gives CUSTODIAN.
                            if (FundHouseSubscribedFunctionality != FundHouseFunctionality.None || BrokerSubscribedFunctionality != BrokerFunctionality.None)
                                entityType |= DataTypes.ENTITYTYPE.CUSTODIAN;
                            else
                                entityType =  DataTypes.ENTITYTYPE.CUSTODIAN;
                            break;
                        case CustodianFunctionality.None:
                        default:
                           
                            break;
                    }
                    // With all three subscriptions None, the result is NONE.
                    return entityType;
                }
            }
            public static FundHouseFunctionality FundHouseSubscribedFunctionality { get; set; }
            public static BrokerFunctionality BrokerSubscribedFunctionality { get; set; }
            public static CustodianFunctionality CustodianSubscribedFunctionality { get; set; }
            public static bool SIConversion { get; set; }
        }

        /// <summary>
        /// Reads the whole file, passes its text through Common.Cryption.Cryptic with false and
        /// parses the result. A missing file or a result that is not valid XML throws before any
        /// value is set and is logged below.
        /// </summary>
        public static void LoadLicenseConfiguration(string licenseFilePath)
        {
            object helper = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities named by the document are not
                // fetched while it loads.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(global::Common.Cryption.Cryptic(File.ReadAllText(licenseFilePath), false));

                // GetElementsByTagName finds every element named "Navigator" at any depth, in
                // document order. With several such elements, later ones overwrite values set by
                // earlier ones.
                XmlNodeList navigatorConfig = xmlDoc.GetElementsByTagName("Navigator");
                for (int j = 0; j < navigatorConfig.Count; j++)
                {
                    // ChildNodes also holds comments and text nodes; their names, such as
                    // "#comment", match no case and are skipped.
                    XmlNodeList navigatorNodes = navigatorConfig.Item(j).ChildNodes;
                    for (int k = 0; k < navigatorNodes.Count; k++)
                    {
                        // Element names are compared exactly, so a name in a different letter case
                        // than the cases below is ignored; note "SIConversion" is mixed case.
                        string key = navigatorNodes.Item(k).Name;
                        switch (key)
                        {
                            case "ENTITYCODE":
                                // FirstChild.Value is the text of an element holding plain text.
                                // An empty element has no FirstChild, so this throws
                                // NullReferenceException and no further elements are read.
                                LicenseConstants.Instance.EntityCode = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "STPGATECODE":
                                // This overwrites the OBVATOGateCode read by LoadConfiguration, so
                                // the licence value wins only if this method runs afterwards.
                                Configuration.Instance.OBVATOGateCode = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "LOGSTPGATECODE":
                                // LogOBVATOGateCode is set only here; LoadConfiguration does not
                                // touch it.
                                Configuration.Instance.LogOBVATOGateCode = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            
                            case "COM_PR_DOWNLOAD_TIMER":
                                // double.Parse uses the current culture, so "1.5" can read
                                // differently or fail where the decimal separator is a comma.
                                LicenseConstants.Instance.DownloadTimer = double.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "COM_PR_UPLOAD_TIMER":
                                LicenseConstants.Instance.UploadTimer = double.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            
                            case "DISPLAYTITLE":
                                LicenseConstants.Instance.DisplayTitle = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "ISSUEDATE":
                                LicenseConstants.Instance.IssueDate = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "EXPIRYDATE":
                                LicenseConstants.Instance.ExpiryDate = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "MAXFILESIZE":
                                // "1048576" gives 1048576, while decimal or non-numeric text
                                // throws.
                                LicenseConstants.Instance.MaxFileSize = Convert.ToInt64(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "FUNCTIONALITIES":
                                // The text is parsed as a short and cast without a check, so "3"
                                // yields value 3 of NavigatorFunctionality whether or not a member
                                // has that value. Text outside -32768..32767 throws
                                // OverflowException.
                                LicenseConstants.Instance.SubscribedFunctionality = (NavigatorFunctionality)short.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "ISOBRETRO":
                                LicenseConstants.Instance.IsObreTro = bool.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "ISHDFCCUST":
                                LicenseConstants.Instance.IsTORRELIACust = bool.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "ISNUMERICPROXY":
                                LicenseConstants.Instance.IsNumericProxy = bool.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "TULIP_ISPROXYENABLED":
                                // Convert.ToBoolean on a string behaves like bool.Parse, so "true"
                                // and "False" work but "1" throws.
                                LicenseConstants.Instance.IsProxyEnabled = Convert.ToBoolean(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            
                            case "PROXYCREDENTIALS":
                                LicenseConstants.Instance.ProxyCredentials = Convert.ToBoolean(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "TULIP_PROXYTYPE":
                                LicenseConstants.Instance.ProxyType = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "TULIP_PROXYNAME":
                                LicenseConstants.Instance.ProxyName =navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "TULIP_PROXYPORT":
                                LicenseConstants.Instance.Port = Convert.ToInt32(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "TULIP_PROXYUSERID":
                                // The user name here and the password below are kept only if
                                // ProxyCredentials is already true when the element is reached.
                                // PROXYCREDENTIALS must therefore come earlier in the file, in
                                // this or an earlier Navigator element, or these values are
                                // dropped.
                                if (LicenseConstants.Instance.ProxyCredentials)
                                {
                                    LicenseConstants.Instance.ProxyUserName =(navigatorNodes.Item(k).FirstChild.Value);
                                }
                                break;
                            case "TULIP_PROXYPWD":
                                if (LicenseConstants.Instance.ProxyCredentials)
                                {
                                    LicenseConstants.Instance.ProxyPassword =(navigatorNodes.Item(k).FirstChild.Value);
                                }
                                break;
                            case "STPPWD":
                                LicenseConstants.Instance.OBVATOPassword = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "SIConversion":
                                LicenseConstants.Instance.SIConversion = Convert.ToBoolean(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "BROKERFUNCTIONALITIES":
                                // Enum.Parse takes a member name, case-sensitively, or a number.
                                // An unknown name throws and skips every remaining element.
                                LicenseConstants.Instance.BrokerSubscribedFunctionality = (BrokerFunctionality)Enum.Parse(typeof(BrokerFunctionality), navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "FUNDHOUSEFUNCTIONALITIES":
                                LicenseConstants.Instance.FundHouseSubscribedFunctionality = (FundHouseFunctionality)Enum.Parse(typeof(FundHouseFunctionality), navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "CUSTODIANFUNCTIONALITIES":
                                LicenseConstants.Instance.CustodianSubscribedFunctionality = (CustodianFunctionality)Enum.Parse(typeof(CustodianFunctionality), navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            default:
                                break;



                        }
                    }
                }
                


                
            }
            catch (Exception ex)
            {
                // The exception is logged as Error and not rethrown. Values set before the failure
                // stay, and later elements are not read.
                NLogLogger.WriteLog(LogLevel.Error, "GenericFunctions:LoadLicenseConfiguration: ERROR: " + ex.ToString());
             
            }
            finally
            {
                helper = null;
            }
        }


        /// <summary>
        /// Returns the PropValue of the last row whose PropName equals columnName exactly, or an
        /// empty string when configItems is null, no row matches, or a lookup throws. For example,
        /// rows (A,1) and (A,2) with columnName "A" give "2".
        /// </summary>
        public static string GetNodeValue(DataSet configItems, string tableName, string columnName)
        {
            try
            {
                #region Returns XMLDocument for Updating Configuration Settings

                string propValue = "";
                if (configItems != null)
                {
                    // If tableName names no table, the indexer returns null and reading TableName
                    // throws; the catch turns that into an empty string.
                    if (!string.IsNullOrEmpty(configItems.Tables[tableName].TableName))
                    {
                        foreach (DataRow row in configItems.Tables[tableName].Rows)
                        {
                            if (Convert.ToString(row["PropName"]) == columnName)
                            {
                                // The loop does not stop at a match, so a later duplicate replaces
                                // the earlier value. A DBNull value gives an empty string.
                                propValue = Convert.ToString(row["PropValue"]);
                            }
                        }
                    }
                }

                return propValue;
                #endregion
            }
            catch (Exception ex)
            {
                // A missing "PropName" or "PropValue" column also lands here, so an empty result
                // can mean either no value or an error.
                NLogLogger.WriteLog(LogLevel.Fatal, "GenericFunctions:GetNodeValue: ERROR: " + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Returns the MacAddress of the first Win32_NetworkAdapterConfiguration instance with
        /// IPEnabled true, in WMI's enumeration order. It returns null if no instance qualifies or
        /// the query fails.
        /// </summary>
        public static string GetMACAddress()
        {
            try
            {
                // Both the class and the instance collection are disposed on leaving these blocks,
                // including on the early return.
                using (var mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                using (var moc = mc.GetInstances())
                {
                    foreach (var o in moc)
                    {
                        // Each instance is disposed after it is checked, the returned one
                        // included; its address string has already been read by then.
                        using (var mo = (ManagementObject)o)
                        {
                            // If IPEnabled comes back null, the unboxing cast throws, which jumps
                            // to the catch and returns null without trying the remaining adapters.
                            if ((bool)mo["IPEnabled"])
                                return (string)mo["MacAddress"];
                        }
                    }
                }
                return null;
            }
            catch (Exception exception)
            {
                // Logged as Fatal but not rethrown, so callers get null exactly as when no adapter
                // is IP-enabled.
                NLogLogger.WriteLog(LogLevel.Fatal, "GenericFunctions:GetMACAddress: ERROR: " + exception.ToString());
                return null;
            }
        }
    }
}
