/*
 * Service-side helpers for GenericFunctions: the static constructor creates the shared Instance,
 * and a logger appends timestamped lines to a text file kept per gate and per day. Two checks ask
 * the Windows service controller whether a service is installed and whether it is running. A
 * config update decrypts the application's XML configuration, sets two elements from
 * Configuration.Instance and writes the file back encrypted. Logging and the config update both
 * read Configuration.Instance, so it must be filled in before they are called.
 */
using Common;
using CAPICOM;
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Xml;
using DataTypes;
using System.Windows.Forms;
namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        #region Constructor
        static GenericFunctions()
        {
            // Runs once, before any static member of the type is first used, so Instance exists
            // before anything reads it.
            Instance = new GenericFunctions();
        }
        #endregion

        #region Common Functions
        /// <summary>
        /// This method writes a service log entry into the log folder of the current gate and day.
        /// </summary>
        public static void LogsAddedMethod_Service(string sMessage)
        {
            string sGateCode = Configuration.Instance.LogOBVATOGateCode;
            // With ErrorLogFolder C:\Logs and gate code " ab ", the folder becomes C:\Logs\AB\
            // followed by the current day as MMddyyyy and a trailing backslash, so each day gets a
            // new folder.
            string[] sFolderParts = new string[6];
            sFolderParts[0] = Configuration.Instance.ErrorLogFolder;
            sFolderParts[1] = "\\";
            sFolderParts[2] = sGateCode.ToUpper().Trim();
            sFolderParts[3] = "\\";
            sFolderParts[4] = DateTime.Now.ToString("MMddyyyy");
            sFolderParts[5] = "\\";
            string sLogFolder = string.Concat(sFolderParts);
            string[] sLogMessage = new string[6];
            sLogMessage[0] = sLogFolder;
            sLogMessage[1] = "Services_";
            sLogMessage[2] = Environment.MachineName.ToString();
            sLogMessage[3] = "_";
            sLogMessage[4] = sGateCode.ToUpper().Trim();
            sLogMessage[5] = ".txt";
            // The file is named Services_<machine>_<GATE>.txt, giving one file per machine, gate
            // and day.
            string sLogPath = string.Concat(sLogMessage);
            DateTime dtNow = DateTime.Now;
            string sDetailMessage = dtNow.ToString("yyyy-MM-dd HH:mm:ss:fff");
            // A new day's folder does not exist yet, and File.Create would fail without it.
            if (Directory.Exists(sLogFolder) == false)
            {
                Directory.CreateDirectory(sLogFolder);
            }
            if (File.Exists(sLogPath))
            {
                WriteFileAppend(sLogPath, sDetailMessage + " : " + sMessage + "\r\n", true);
            }
            else
            {
                // The stream is closed at once so the file is not held open when WriteFileAppend
                // writes to it.
                FileStream objFile = File.Create(sLogPath);
                objFile.Close();
                WriteFileAppend(sLogPath, sDetailMessage + " : " + sMessage + "\r\n", true);
            }
        }

        /// <summary>
        /// This method is for checking whether the service is running or not.
        /// </summary>
        /// <param name="sName"></param>
        /// <returns></returns>
        public static bool IsServiceRunning(string sName)
        {
            // Reading Status for a name that is not installed throws InvalidOperationException, so
            // IsServiceExist can be checked first.
            ServiceController sc = new ServiceController(sName);
            if (sc.Status.Equals(ServiceControllerStatus.Running))
                return true;
            else
                return false;
        }

        /// <summary>
        /// This is for checking whether a service with the given name is installed on the system.
        /// </summary>
        /// <param name="sName"></param>
        /// <returns></returns>
        public static bool IsServiceExist(string sName)
        {
            ServiceController[] services;
            services = ServiceController.GetServices();
            {
                foreach (ServiceController service in services)
                {
                    // This compares against the service name rather than the display name, and the
                    // comparison is case-sensitive.
                    if (service.ServiceName == sName)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// This method is for updating Consolidation Time in Configuration File.
        /// </summary>
        public static void UpdateConsolidationTimeinConfig()
        {
            string sDecryptedData;
            try
            {
                System.Xml.XmlDocument xmlDoc = null;
                EncryptedXMLReader xmlDocReader = new EncryptedXMLReader(ApplicationPath + Constants.NAVCONFIG_FILE);
                // The first item returned by Read is taken as the decrypted bytes and decoded as
                // ASCII.
                sDecryptedData = Encoding.ASCII.GetString((byte[])xmlDocReader.Read()[0]);
                xmlDocReader.Close();
                xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.InnerXml = sDecryptedData;
                // Only the first element with each tag is changed, and a missing tag throws
                // NullReferenceException.
                xmlDoc.GetElementsByTagName(Constants.CONFIG_FILE_MONITOR)[0].InnerText = Configuration.Instance.LastConsolidationDate;
                xmlDoc.GetElementsByTagName(Constants.LAST_CONSOLIDATION_TIME)[0].InnerText = Configuration.Instance.LastConsolidationTime;
                // The file is rewritten only after both elements are set, so a failure above
                // leaves it unchanged and reaches the caller.
                EncryptedXMLWriter configFileWriter = new EncryptedXMLWriter(ApplicationPath + Constants.NAVCONFIG_FILE);
                configFileWriter.Write(xmlDoc);
                configFileWriter.Close();
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
