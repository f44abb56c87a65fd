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



using SystemFunctions;
namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        /// <summary>
        /// Copies every row of the "Configuration" table into the static Configuration settings,
        /// matched on PropName. Rows are applied in table order, so if a PropName appears twice the
        /// later row wins.
        /// </summary>
        public static void LoadConfiguration(DataSet configItems)
        {
            // One try covers the whole loop. A parse failure (for example a non-boolean
            // "DownloadInbox" or an unknown RecieverType) is logged and stops the load at that
            // row, so settings from earlier rows stay applied and later ones keep their previous
            // values.
            try
            {
                #region Navigator Configuration Settings


                // If the "Configuration" table is absent, the indexer yields null and the
                // exception is caught below, so nothing is loaded.
                for (int i = 0; i < configItems.Tables["Configuration"].Rows.Count; i++)
                {

                    DataRow configItem = configItems.Tables["Configuration"].Rows[i];
                    if (Convert.ToString(configItem["PropName"]) == "MACAddress")
                    {
                        
                        Configuration.MACAddress = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "OBVATOGateCode")
                    {
                        
                        Configuration.OBVATOGateCode = Convert.ToString(configItem["PropValue"]);
                    }
                    
                    else if (Convert.ToString(configItem["PropName"]) == "RecieverType")
                    {
                        // Enum.Parse is case-sensitive by default and throws on a name that
                        // RECIEVERTYPE does not define.
                        Configuration.RecieverType = (RECIEVERTYPE)Enum.Parse(typeof(RECIEVERTYPE),configItem["PropValue"].ToString());
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "IsLoginDetailsSaved")
                    {
                        // bool.Parse accepts only "True" or "False" (any case, surrounding
                        // whitespace allowed) and throws on an empty value.
                        Configuration.IsLoginDetailsSaved= bool.Parse(configItem["PropValue"].ToString());
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "IsReadWithRemarks")
                    {
                        Configuration.IsReadWithRemarks= bool.Parse(configItem["PropValue"].ToString());
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "UploadFolder")
                    {
                        Configuration.UploadFolder = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "DownloadFolder")
                    {
                        Configuration.DownloadFolder = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "ErrorLogFolder")
                    {
                        Configuration.ErrorLogFolder = Convert.ToString(configItem["PropValue"]);
                    }
                    
                    else if (Convert.ToString(configItem["PropName"]) == "UploadHistoryFolder")
                    {
                        Configuration.UploadHistoryFolder = Convert.ToString(configItem["PropValue"]);
                        
                    }
                   
                    else if (Convert.ToString(configItem["PropName"]) == "InvalidFileFolder")
                    {
                        Configuration.InvalidFileFolder = Convert.ToString(configItem["PropValue"]);
                        
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "ReplaceRecieverCSVPath")
                    {
                        Configuration.ReplaceRecieverCSVPath = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "SplitFolder")
                    {
                        Configuration.SplitFolder = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "OutputFolderPath")
                    {
                        Configuration.OutputFolderPath = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "DownloadInbox")
                    {
                        Configuration.DownloadInbox = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download515")
                    {
                        Configuration.Download515 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download598")
                    {
                        Configuration.Download598 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download540")
                    {
                        Configuration.Download540 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download541")
                    {
                        Configuration.Download541 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download542")
                    {
                        Configuration.Download542 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download543")
                    {
                        Configuration.Download543 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download544")
                    {
                        Configuration.Download544 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download545")
                    {
                        Configuration.Download545 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download546")
                    {
                        Configuration.Download546 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download547")
                    {
                        Configuration.Download547 = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "Download548")
                    {
                        Configuration.Download548 = Convert.ToBoolean(configItem["PropValue"]);
                    }

                    else if (Convert.ToString(configItem["PropName"]) == "DownloadCSV")
                    {
                        Configuration.DownloadCSV = Convert.ToBoolean(configItem["PropValue"]);
                    }


                    else if (Convert.ToString(configItem["PropName"]) == "ZipUpload")
                    {
                        Configuration.ZipUpload = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "ZipDownload")
                    {
                        Configuration.ZipDownload = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "AutoMsgType")
                    {
                        Configuration.AutoMsgType = Convert.ToBoolean(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "BUYMsgType")
                    {
                        Configuration.BUYMsgType = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "SELLMsgType")
                    {
                        Configuration.SELLMsgType = Convert.ToString(configItem["PropValue"]);
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "AutoDIPDIS")
                    {
                        Configuration.AutoDIPDIS = Convert.ToBoolean(configItem["PropValue"]);
                        
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "DIPDISUpdateDate")
                    {
                        Configuration.DIPDISUpdateDate = Convert.ToString(configItem["PropValue"]);
                        
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "DIPDISChar")
                    {
                        Configuration.DIPDISChar = Convert.ToString(configItem["PropValue"]);
                        
                    }
                    else if (Convert.ToString(configItem["PropName"]) == "DIPDISCounter")
                    {
                        // Convert.ToInt32 throws on non-numeric text, which ends the load as
                        // described above.
                        Configuration.DIPDISCounter = Convert.ToInt32(configItem["PropValue"]);
                        
                    }
                    else
                        Configuration.Version = Assembly.GetEntryAssembly().GetName().Version;



                }
                #endregion

            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed; callers get no signal that the configuration
                // is incomplete.
                NLogLogger.WriteLog(LogLevel.Fatal, "GenericFunctions:LoadConfiguration: ERROR: " + ex.ToString());

            }

        }
    
    
    /// <summary>
    /// Holds licence values as statics, so every load overwrites them for the whole process.
    /// </summary>
    [XmlType("Navigator")]
    public class LicenseConstants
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
            /// Derived from the three per-role functionality values instead of being read from the
            /// licence. Roles are combined with |=, so an entity licensed for several roles carries
            /// several flags. For example, FundHouse plus Basic plus None gives FUNDHOUSE | BROKER.
            /// </summary>
            public static ENTITYTYPE EntityType 
            {
                get 
                {
                    ENTITYTYPE entityType = 0;
                    // The fund-house switch runs first and always assigns, which resets any
                    // earlier result before the other roles are OR-ed in.
                    switch (FundHouseSubscribedFunctionality)
                    {
                        case FundHouseFunctionality.Admin:
                        case FundHouseFunctionality.FundHouse:
                        case FundHouseFunctionality.Transfer:
                        case FundHouseFunctionality.Transfer_Mfss:
                        case FundHouseFunctionality.Transfer_MFssRta:
                            entityType = ENTITYTYPE.FUNDHOUSE;
                            break;
                        case FundHouseFunctionality.None:
                        default:
                            entityType = ENTITYTYPE.NONE;
                            break;
                    }
                    switch (BrokerSubscribedFunctionality)
                    {
                            case BrokerFunctionality.Admin:
                            case BrokerFunctionality.Basic:
                            // Plain assignment is used when there is no fund-house role, so the
                            // NONE value from the first switch is replaced instead of combined.
                            if (FundHouseSubscribedFunctionality != FundHouseFunctionality.None)
                                entityType |= ENTITYTYPE.BROKER;
                            else
                                entityType = ENTITYTYPE.BROKER;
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
                            // Custodian is OR-ed in only when another role was subscribed;
                            // otherwise it replaces NONE.
                            if (FundHouseSubscribedFunctionality != FundHouseFunctionality.None || BrokerSubscribedFunctionality != BrokerFunctionality.None)
                                entityType |= ENTITYTYPE.CUSTODIAN;
                            else
                                entityType =  ENTITYTYPE.CUSTODIAN;
                            break;
                        case CustodianFunctionality.None:
                        default:
                           
                            break;
                    }
                    return entityType;
                }
            }
            public static FundHouseFunctionality FundHouseSubscribedFunctionality { get; set; }
            public static BrokerFunctionality BrokerSubscribedFunctionality { get; set; }
            public static CustodianFunctionality CustodianSubscribedFunctionality { get; set; }
            public static bool SIConversion { get; set; }
        }

        /// <summary>
        /// Decrypts the licence file and copies each child element of every "Navigator" element
        /// into LicenseConstants or Configuration. Unknown element names are ignored.
        /// </summary>
        public static void LoadLicenseConfiguration(string licenseFilePath)
        {
            XMLHelpers helper = new XMLHelpers();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the parser from fetching external DTDs or entities
                // referenced in the decrypted text.
                xmlDoc.XmlResolver = null;
                // Decryption or XML errors fall to the catch, leaving every licence value
                // unchanged.
                xmlDoc.LoadXml(helper.Decrypt(File.ReadAllText(licenseFilePath)));

                // If several "Navigator" elements exist, they are processed in document order and
                // later values overwrite earlier ones.
                XmlNodeList navigatorConfig = xmlDoc.GetElementsByTagName("Navigator");
                for (int j = 0; j < navigatorConfig.Count; j++)
                {
                    // ChildNodes includes comments and whitespace nodes. Their names never match a
                    // case, so they are skipped.
                    XmlNodeList navigatorNodes = navigatorConfig.Item(j).ChildNodes;
                    for (int k = 0; k < navigatorNodes.Count; k++)
                    {
                        string key = navigatorNodes.Item(k).Name;
                        switch (key)
                        {
                            case "ENTITYCODE":
                                // FirstChild is null for an empty element. The resulting exception
                                // aborts the remaining elements, but values already assigned stay.
                                LicenseConstants.EntityCode = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "STPGATECODE":
                                // This overwrites the OBVATOGateCode read by LoadConfiguration, so
                                // the licence value wins only if this method runs afterwards.
                                Configuration.OBVATOGateCode = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "LOGSTPGATECODE":
                                Configuration.LogOBVATOGateCode = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            
                            case "COM_PR_DOWNLOAD_TIMER":
                                LicenseConstants.DownloadTimer = double.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "COM_PR_UPLOAD_TIMER":
                                LicenseConstants.UploadTimer = double.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            
                            case "DISPLAYTITLE":
                                LicenseConstants.DisplayTitle = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "ISSUEDATE":
                                LicenseConstants.IssueDate = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "EXPIRYDATE":
                                LicenseConstants.ExpiryDate = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "MAXFILESIZE":
                                LicenseConstants.MaxFileSize = Convert.ToInt64(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "FUNCTIONALITIES":
                                // The text is parsed as a 16-bit number and then cast. A value
                                // outside the short range throws, and a number with no named
                                // member is still stored.
                                LicenseConstants.SubscribedFunctionality = (NavigatorFunctionality)short.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "ISOBRETRO":
                                LicenseConstants.IsObreTro = bool.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "ISHDFCCUST":
                                LicenseConstants.IsTORRELIACust = bool.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "ISNUMERICPROXY":
                                LicenseConstants.IsNumericProxy = bool.Parse(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "TULIP_ISPROXYENABLED":
                                LicenseConstants.IsProxyEnabled = Convert.ToBoolean(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            
                            case "PROXYCREDENTIALS":
                                LicenseConstants.ProxyCredentials = Convert.ToBoolean(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "TULIP_PROXYTYPE":
                                LicenseConstants.ProxyType = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "TULIP_PROXYNAME":
                                LicenseConstants.ProxyName =navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "TULIP_PROXYPORT":
                                LicenseConstants.Port = Convert.ToInt32(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "TULIP_PROXYUSERID":
                                // Depends on element order: PROXYCREDENTIALS must appear earlier
                                // in the file, or the user name is skipped. If it is skipped, the
                                // previous value remains.
                                if (LicenseConstants.ProxyCredentials)
                                {
                                    LicenseConstants.ProxyUserName =(navigatorNodes.Item(k).FirstChild.Value);
                                }
                                break;
                            case "TULIP_PROXYPWD":
                                // Same ordering rule as the user id above.
                                if (LicenseConstants.ProxyCredentials)
                                {
                                    LicenseConstants.ProxyPassword =(navigatorNodes.Item(k).FirstChild.Value);
                                }
                                break;
                            case "STPPWD":
                                LicenseConstants.OBVATOPassword = navigatorNodes.Item(k).FirstChild.Value;
                                break;
                            case "SIConversion":
                                LicenseConstants.SIConversion = Convert.ToBoolean(navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "BROKERFUNCTIONALITIES":
                                // Names must match the enum members exactly (case-sensitive), and
                                // numeric strings are also accepted. EntityType reads these three
                                // role values.
                                LicenseConstants.BrokerSubscribedFunctionality = (BrokerFunctionality)Enum.Parse(typeof(BrokerFunctionality), navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "FUNDHOUSEFUNCTIONALITIES":
                                LicenseConstants.FundHouseSubscribedFunctionality = (FundHouseFunctionality)Enum.Parse(typeof(FundHouseFunctionality), navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            case "CUSTODIANFUNCTIONALITIES":
                                LicenseConstants.CustodianSubscribedFunctionality = (CustodianFunctionality)Enum.Parse(typeof(CustodianFunctionality), navigatorNodes.Item(k).FirstChild.Value);
                                break;
                            default:
                                break;



                        }
                    }
                }
                


                
            }
            catch (Exception ex)
            {
                NLogLogger.WriteLog(LogLevel.Error, "GenericFunctions:LoadLicenseConfiguration: ERROR: " + ex.ToString());
             
            }
            finally
            {
                // Drops the reference only; the helper is not disposed here.
                helper = null;
            }
        }


        /// <summary>
        /// Returns the PropValue of the row whose PropName equals columnName. If several rows
        /// match, the last one wins. Returns "" when the DataSet is null or no row matches.
        /// </summary>
        public static string GetNodeValue(DataSet configItems, string tableName, string columnName)
        {
            try
            {
                #region Returns XMLDocument for Updating Configuration Settings

                string propValue = "";
                if (configItems != null)
                {
                    // A missing table makes the indexer return null, so this throws; the catch
                    // then returns "" as well.
                    if (!string.IsNullOrEmpty(configItems.Tables[tableName].TableName))
                    {
                        foreach (DataRow row in configItems.Tables[tableName].Rows)
                        {
                            if (Convert.ToString(row["PropName"]) == columnName)
                            {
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
                NLogLogger.WriteLog(LogLevel.Fatal, "GenericFunctions:GetNodeValue: ERROR: " + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Returns the MAC address of the first IP-enabled adapter in the order the WMI enumeration
        /// yields them, which may vary between machines. Returns null when none is enabled or the
        /// query fails.
        /// </summary>
        public static string GetMACAddress()
        {
            try
            {
                using (var mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                using (var moc = mc.GetInstances())
                {
                    foreach (var o in moc)
                    {
                        // Each ManagementObject is disposed as soon as it has been checked,
                        // including the one returned from.
                        using (var mo = (ManagementObject)o)
                        {
                            // MacAddress is read only after IPEnabled, so adapters without an
                            // address are not reached through this branch.
                            if ((bool)mo["IPEnabled"])
                                return (string)mo["MacAddress"];
                        }
                    }
                }
                return null;
            }
            catch (Exception exception)
            {
                NLogLogger.WriteLog(LogLevel.Fatal, "GenericFunctions:GetMACAddress: ERROR: " + exception.ToString());
                return null;
            }
        }
    }
}
