using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Data;
using System.Configuration;

namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        #region Constant Variables
        /// <summary>
        /// Holds the LicenseInfo.
        /// </summary>
        private const string LICENSEINFO = "LicenseInfo";

        private const string SENDERINFO = "SenderInfo";

        private const string MESSAGETYPELIST = "MsgTypes";

        private const string SEGMENTTYPE = "SegmentType";

        /// <summary>
        /// Holds the SerialNumber.
        /// </summary>
        private const string SERIALNUMBER = "SerialNumber";

        private const string ENTITYCODE = "EntityCode";

        private const string STPGATECODE = "OBVATOGateCode";

        private const string ENTITYTYPE = "EntityType";

        /// <summary>
        /// Holds the LoginID.
        /// </summary>
        private const string LOGINID = "LoginID";

        /// <summary>
        /// Holds the Password.
        /// </summary>
        private const string PASSWORD = "Password";

        /// <summary>
        /// Holds the NoOfSenders.
        /// </summary>
        private const string NOOFSENDERS = "NoOfSenders";

        /// <summary>
        /// Holds the UploadURL.
        /// </summary>
        private const string UPLOADURL = "UploadURL";

        /// <summary>
        /// Holds the UploadTimer.
        /// </summary>
        private const string UPLOADTIMER = "UploadTimer";

        /// <summary>
        /// Holds the DisplayTitle.
        /// </summary>
        private const string DISPLAYTITLE = "DisplayTitle";

        /// <summary>
        /// Holds the DownloadTimer.
        /// </summary>
        private const string DOWNLOADTIMER = "DownloadTimer";

        /// <summary>
        /// Holds the ZipUploadURL.
        /// </summary>
        private const string ZIPUPLOADURL = "ZipUploadURL";

        /// <summary>
        /// Holds the LoginURL.
        /// </summary>
        private const string LOGINURL = "LoginURL";

        /// <summary>
        /// Holds the DownloadURL.
        /// </summary>
        private const string DOWNLOADURL = "DownloadURL";

        /// <summary>
        /// Holds the DownloadInboxURL.
        /// </summary>
        private const string DOWNLOADINBOXURL = "DownloadInboxURL";

        /// <summary>
        /// Holds the Download59854XURL.
        /// </summary>
        private const string DOWNLOAD59854XURL = "Download59854XURL";

        /// <summary>
        /// Holds the LicenseInfo IssueDate.
        /// </summary>
        private const string ISSUEDATE = "IssueDate";

        /// <summary>
        /// Holds the LicenseInfo ExpiryDate.
        /// </summary>
        private const string EXPIRYDATE = "ExpiryDate";

        /// <summary>
        /// Holds the LicenseInfo SubscribedFuncionality
        /// </summary>
        private const string SUBSCRIBEDFUNCIONALITY = "SubscribedFuncionality";

        /// <summary>
        /// Holds the LicenseInfo ParentCaller names like
        /// Login, RegisterServerNFile, CreateInboxNFiles,CreateOutbox NFiles,
        /// DownloadInboxNFIles, DownloadOutboxNFiles
        /// </summary>
        private const string PARENTCALLER = "ParentCaller";

        /// <summary>
        /// Holds the SEBIRegNO.
        /// </summary>
        private const string SEBIREGNO = "SebiRegNo";

        /// <summary>
        /// Holds the UploadStatusURL
        /// </summary>
        private const string UPLOADSTATUSURL = "UploadStatusURL";


        /// <summary>
        /// Holds the MaxFileSize
        /// </summary>
        private const string MAXFILESIZE = "MaxFileSize";

        /// <summary>
        /// Holds the EnableLogs.
        /// </summary>
        private const string ENABLELOGS = "EnableLogs";
        #endregion

        #region Variables

        private const string IsCALLARIABank = "IsCALLARIABank";
        private const string IsTORRELIACust = "IsTORRELIACust";
        private const string IsNumericProxy = "IsNumericProxy";
       
        
        private const string DealXLSToCSVFileName515 = "CSV515";
        private const string DealXLSToCSVFileName598 = "CSV598";
        private const string strMSGFileName515 = "MSG515";
        private const string strMSGFileName598 = "MSG598";

        private const string othrPrty = "OTHRPRTY";

        private static string mstrApplicationPath;
        public static GenericFunctions Instance = new GenericFunctions();

        public static string ApplicationPath
        {
            get
            {
                return mstrApplicationPath;
            }
            set
            {
                mstrApplicationPath = value;
            }
        }


        static DataSet mdsDownload;
        static DataSet mdsHelpLink;
        #endregion

        #region Constructor
        private GenericFunctions()
        {
            try
            {
             
                    mdsDownload = GenericFunctions.GetInterfaceDetails("584");
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Genaral
        #region GetMessageType
        public static string GetMessageType(string HeaderText)
        {
            string strMessageType = string.Empty;

            if (HeaderText.Contains("{1:F01"))
            {
                string[] header = HeaderText.Split(new char[] { '}' }, StringSplitOptions.RemoveEmptyEntries);
                strMessageType = header[0].Substring(6);
            }
            return strMessageType;
        }
        #endregion
                #region ReadFileData

        /// <summary>
        /// ReadFileData
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        public static string ReadFileData(string strFilePath)
        {
            FileStream fs = null;
            StreamReader sr = null;
            string strData;

            try
            {
                //Open the file for reading
                fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                sr = new StreamReader(fs);

                //Read the contents of the file
                strData = sr.ReadToEnd();
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                throw fileNotFoundException;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                // close the stream.
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }

                // close the file.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
            return strData;
        }
        #endregion

        #region WriteFileData
        /// <summary>
        /// WriteFileData
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="strWriteData"></param>
        /// <returns></returns>
        public static bool WriteFileData(string strFilePath, string strWriteData)
        {
            FileStream fs = null;
            StreamWriter sw = null;
            bool blnIsSuccess = true;

            try
            {
                //Creates the directory (and any parenet directories) if not exists.
                FileInfo fileInfo = new FileInfo(strFilePath);
                if (!Directory.Exists(fileInfo.DirectoryName))
                {
                    Directory.CreateDirectory(fileInfo.DirectoryName);
                }

                //Open the file for writing
                fs = new FileStream(strFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                sw = new StreamWriter(fs);
                sw.Write(strWriteData);// Accept plain text
                sw.Flush();

                return blnIsSuccess;
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                throw fileNotFoundException;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                // close the stream.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }

                // close the file.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }
        #endregion

        #region WriteLog
        /// <summary>
        /// WriteLog
        /// </summary>
        /// <param name="strExceptionTime"></param>
        /// <param name="strModuleName"></param>
        /// <param name="strClassName"></param>
        /// <param name="strMethodName"></param>
        /// <param name="strMessage"></param>
        public static void WriteLog(string strExceptionType,string strExceptionTime, string strModuleName, string strClassName, string strMethodName, string strMessage)
        {
             string strLoginInfo;
             FileStream fs = null;
             try
             {

                 strLoginInfo = Configuration.Instance.strExceptionLogFile;
                 //Open the file for reading
                 fs = new FileStream(strLoginInfo, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                 if (File.Exists(strLoginInfo))
                 {
                     string[] strData = new string[6];
                     strData[0] = "------ " + strExceptionType + " ------";
                     if (strMethodName == null)
                         strMethodName = "null";
                     if (strClassName == null)
                         strClassName = "null";
                     
                     if (strModuleName == null)
                         strModuleName = "null";

                     strData[1] = DateTime.Now.Date.ToString() + " : " + "\n";
                     strData[2] = strExceptionTime;
                     strData[3] = "------ End ------";
                     strData[4] = DateTime.Now.ToString("hh:mm:ss tt");
                     strData[5] = " : " + strModuleName + " : " + strClassName + " : " + strMethodName + " : " + strMessage + " \n";

                     WriteFileAppend(strLoginInfo, String.Join("", strData), true);
                 }
             }
             catch (Exception e)
             {
#if DEBUG
                 Debug.Write(e.ToString());
#endif
             }
             finally
             {
                if(fs != null)
                    fs.Close();
             }
        }
        #endregion

        public static string ReadFile(string strFilePath)
        {
            string strReadData = string.Empty;
            if (File.Exists(strFilePath))
            {
                StreamReader sr = new StreamReader(strFilePath);
                string strData;
                while ((strData = sr.ReadLine()) != null)
                {
                    strData = GenericFunctions.Decrypt(strData) + "\n";
                    strReadData = strReadData + strData;
                }
                sr.Close();
            }
            return strReadData;
        }
        
        public static bool WriteFileAppend(string strFilePath, string strWriteData, bool Encrypt)
        {
            FileStream fs = null;
            StreamWriter sw = null;
            bool blnIsSuccess = true;

            try
            {
                if (Encrypt)
                {
                    strWriteData = GenericFunctions.Encrypt(strWriteData);
                    strWriteData = strWriteData + Environment.NewLine;
                }
                //Open the file for writing
                fs = new FileStream(strFilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                sw = new StreamWriter(fs);
                sw.Write(strWriteData);
                sw.Flush();

                return blnIsSuccess;
            }
            catch (FileNotFoundException fileNotFoundException)
            {
                throw fileNotFoundException;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                // close the stream.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }

                // close the file.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }

               
        public static bool WriteDealXLStoCSVLogFile(string strFilePath, string strWriteData)
        {

            bool blnRetVal = true;
  
                if (File.Exists(strFilePath))
                {
                    // write the Login information.
                    GenericFunctions.WriteFileAppend(strFilePath, strWriteData, false);
                }
                else
                {
                    // write the Login information.
                    GenericFunctions.WriteFileData(strFilePath, strWriteData);
                }

            return blnRetVal;
        }
        

        public static string GetFileName(string strFolderpath)
        {
            FileInfo fileInfo = null;
            string strFileName = string.Empty;
            try
            {
                fileInfo = new FileInfo(strFolderpath);
                strFileName = fileInfo.Name;

                return strFileName;
            }
            catch (Exception e)
            {
                strFileName = string.Empty;
                return strFileName;
            }
            finally
            {
                fileInfo = null;
            }
        }

        public static string GetFolderName(string folderPath)
        {
            return folderPath.Substring(0, folderPath.LastIndexOf("\\")+1);
        }
    
        public static string GetFileNameWithTimeStamp(string fileName)
        {
            string timeStamp = GetFileName(fileName);
            timeStamp = timeStamp.Replace(TargetExtension, "");
            timeStamp = timeStamp.Replace(SourceExtnsion, "_" + DateTime.Now.ToString("_dd_MM_yyyy_hh_mm_ss"));
            return fileName.Replace(GetFileName(fileName), timeStamp);

        }
    
        public static long GetFileSize(string strFolderpath)
        {
            FileInfo fileInfo = null;
            long lngFileSize = 0;
            try
            {
                fileInfo = new FileInfo(strFolderpath);
                lngFileSize = fileInfo.Length;
                return lngFileSize;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                fileInfo = null;
            }
        }

        public static string GetFolderPath(string strFolderPath)
        {
            if (Directory.Exists(strFolderPath))
            {
                return strFolderPath;
            }
            else
            {
                Directory.CreateDirectory(strFolderPath);
                return strFolderPath;
            }


        }
        #endregion

        #region Encrypt/Decrypt
        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="Content"></param>
        public static string Encrypt(string Content)
        {   string encryptContent;

        if (string.IsNullOrEmpty(Content))
        {
            encryptContent = string.Empty;
        }
        
        else
        {
            CAPICOM.UtilitiesClass utilities = new CAPICOM.UtilitiesClass();

            Content = SNLReplace(Content);
            encryptContent = utilities.Base64Encode(Content);
        }
        return encryptContent;
        }

        public static string RemoveSpecialChar(string Content)
        {
            string strReplacedStr = string.Empty;

            strReplacedStr = Content.Replace("</", "");
            strReplacedStr = strReplacedStr.Replace(">", "");
            strReplacedStr = strReplacedStr.Replace("<", "");
            return strReplacedStr;
        }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="Content"></param>
        public static string Decrypt(string Content)
        {
            string decryptContent;
            CAPICOM.UtilitiesClass utilities = new CAPICOM.UtilitiesClass();
            decryptContent = SNLReverse(utilities.ByteArrayToString(utilities.Base64Decode(Content)));
            return decryptContent;
        }
        #endregion

        #region IsLicenseValid
        public static bool IsLicenseValid(string ExpiryDate)
        {
            bool isLicenseValid = false;
            IFormatProvider format = new CultureInfo("en-IN");
            DateTime dtParsedDate = DateTime.Parse(ExpiryDate, format);



            string dateFromString = dtParsedDate.ToString();
            DateTime currentDate = DateTime.Now.Date;
            DateTime licenseDate = DateTime.Parse(dateFromString).Date;

            if (currentDate <= licenseDate)
            {
                isLicenseValid = true;
            }

            return isLicenseValid;
        }
        #endregion
        
        #region IsValidSender
        public static bool IsValidSender(string Sender)
        {
            bool isValidSender = false;

            if (Sender != string.Empty)
            {
                if (LicenseConstants.Instance.SenderInfo.Contains(Sender))
                {
                    isValidSender = true;
                }
            }

            return isValidSender;
        }
        #endregion
    }

    
}
