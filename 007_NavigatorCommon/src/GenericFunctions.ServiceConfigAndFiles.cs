/*
 * Loads service settings and writes output files for the Navigator code. SetServiceConfigProperty
 * copies the first row of the service config table in ConfigDataSet into the Configuration
 * singleton, so that table must be filled before it runs. The signature path helpers build a
 * companion file name from a file's extension. CreateNewFileSet splits records into sets of 50.
 * The write helpers put bytes or text into files: the byte writers report failure by returning
 * false, and the text writer rethrows.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using System.Management;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Linq;

namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        /// <summary>
        /// Updating Application configuration properties
        /// </summary>       
        public static void SetServiceConfigProperty()
        {
            // Holds the name of the setting being copied, so the event log entry names the field
            // that failed, such as a column missing from the row.
            string currentProperty = "";
            DataRow dr = null;
            try
            {
                // With no rows nothing is assigned and Configuration keeps its earlier values; a
                // table missing by name makes the indexer return null, and the resulting exception
                // is logged with an empty property name.
                if (ConfigDataSet.Instance.Tables[DataDictionaryConstants.ServiceConfigPropertyTable].Rows.Count > 0)
                {
                    // Only the first row is read; any further rows are ignored.
                    dr = ConfigDataSet.Instance.Tables[DataDictionaryConstants.ServiceConfigPropertyTable].Rows[0];
                    currentProperty = "FolderName"; Configuration.Instance.FolderName = dr[DataDictionaryConstants.FolderName].ToString();
                    currentProperty = "FolderPath"; Configuration.Instance.FolderPath = dr[DataDictionaryConstants.FolderPath].ToString();
                    currentProperty = "FileExtention"; Configuration.Instance.FileExtention = dr[DataDictionaryConstants.FileExtention].ToString();
                    currentProperty = "FileConfigPath"; Configuration.Instance.FileConfigPath = dr[DataDictionaryConstants.FileConfigPath].ToString();
                    currentProperty = "LogFolderPath"; Configuration.Instance.ErrorLogFolder = dr[DataDictionaryConstants.LogFilePath].ToString();
                    currentProperty = "EmailTriggerEnable"; Configuration.Instance.EmailTriggerEnable = dr[DataDictionaryConstants.EmailTriggerEnable].ToString();
                    currentProperty = "FilesNotTobeMove"; Configuration.Instance.FilesNotTobeMove = dr[DataDictionaryConstants.FilesNotTobeMove].ToString();
                }
            }
            catch (Exception ex)
            {
                GenericFunctions.WriteEventLogEntry(ex, currentProperty);
                // After logging, the exception is passed on so the caller also sees that
                // configuration failed.
                throw ex;
            }
        }
        #region Create Process table Structure
        /// <summary>
        /// Added columns in ProcessTable - 
        /// </summary>
        /// <param name="dtProcess"></param>
        public void AddColumnsToProcessTable(ref DataTable dtProcess)
        {

            // Each column is built from a name alone, so its data type is the DataColumn default
            // of string, and counts are stored as text.
            DataColumn dcFileBaseName = new DataColumn(DataDictionaryConstants.FileBaseName);
            DataColumn dcHasError = new DataColumn(DataDictionaryConstants.HasError);
            DataColumn dcErrorCount = new DataColumn(DataDictionaryConstants.ErrorCount);
            DataColumn dcTotalRecordCount = new DataColumn(DataDictionaryConstants.TotalRecordCount);
            DataColumn dcSignatureOnFile = new DataColumn(DataDictionaryConstants.SignatureOnFile);

            // Adding a name that the table already has throws, so each table should go through
            // this method only once.
            dtProcess.Columns.Add(dcFileBaseName);
            dtProcess.Columns.Add(dcHasError);
            dtProcess.Columns.Add(dcErrorCount);
            dtProcess.Columns.Add(dcTotalRecordCount);
            dtProcess.Columns.Add(dcSignatureOnFile);

        }
        #endregion
        /// <summary>
        /// Reads all rejection codes from the rejection codes file in the application folder
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllRejectionCodes()
        {
            string strContent = string.Empty; string[] splitArray;
            List<string> lstCode = new List<string>();
            // Records are split on carriage return only; in a CRLF file the line feed stays at the
            // start of the next record and is stripped below.
            char[] delimiters = new char[] { Convert.ToChar(13) };
            char[] delimitersSplit = new char[] { '-' };
            // The file is read from the application's startup folder, and a missing or unreadable
            // file throws to the caller because nothing here catches it.
            strContent = File.ReadAllText(Application.StartupPath + @"\rejection_codes.txt");
            foreach (string lstRecord in strContent.Split(delimiters))
            {
                // The code is the text before the first '-', so "\nR01 - Account closed" gives
                // "R01" once trimmed and the line feed is removed.
                splitArray = lstRecord.Split(delimitersSplit);
                // Split always returns at least one element, so a blank record, such as one after
                // a final line break, adds an empty string to the list.
                if (splitArray.Length > 0)
                    lstCode.Add(splitArray[0].Trim().Replace("\n", ""));
            }
            return lstCode;
        }
        /// <summary>
        /// Sets the signature extension of the file name
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static string GetSignatureFilePath(string FilePath)
        {
            string strSignatureFilePath = string.Empty;
            try
            {
                // GetExtension keeps the leading dot, so ".xml" splits into "" and "xml"; element
                // 0 is empty and element 1 is the bare extension.
                string[] FileNameArray = Path.GetExtension(FilePath).Split('.');
                // A path with no extension gives "", which splits into one element, so the result
                // is empty.
                if (FileNameArray.Length > 1)
                {
                    // The folder and name stay; the extension becomes the signature extension
                    // plus the original extension, so "out.xml" gives "out.sig.xml".
                    strSignatureFilePath = Path.ChangeExtension(FilePath, FileNameArray[0] + Constants.SignatureFileExtension + FileNameArray[1]);
                }
                else
                {
                    strSignatureFilePath = string.Empty;
                }
            }
            catch (Exception)
            {
                // Any exception also gives an empty string, so callers must test for empty rather
                // than catch.
                strSignatureFilePath = string.Empty;
            }
            return strSignatureFilePath;
        }

        /// <summary>
        /// Sets the download signature extension of the file name
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static string GetDownloadSignatureFilePath(string FilePath)
        {
            string strSignatureFilePath = string.Empty;
            try
            {
                // The extension is split as in GetSignatureFilePath, so element 0 is empty and
                // element 1 is the extension without its dot.
                string[] FileNameArray = Path.GetExtension(FilePath).Split('.');
                // Only the trailing extension is removed; a folder or name containing the same
                // text stays as it is.
                string strFileNameWithoutExtension = Path.ChangeExtension(FilePath, null);
                // As in GetSignatureFilePath, a path with no extension gives one element and an
                // empty result.
                if (FileNameArray.Length > 1)
                {
                    // Joins the path without its extension, the separator constant, the empty
                    // element 0, the signature extension and the bare original extension. Unlike
                    // GetSignatureFilePath, no dot is added by ChangeExtension; only the separator
                    // constant stands between name and signature.
                    string[] arrCertFileName = new string[5] { strFileNameWithoutExtension, Constants.ExtensionSeparator, FileNameArray[0], Constants.SignatureFileExtension, FileNameArray[1] };
                    strSignatureFilePath = string.Concat(arrCertFileName);
                }
                else
                {
                    strSignatureFilePath = string.Empty;
                }
            }
            catch (Exception)
            {
                strSignatureFilePath = string.Empty;
            }
            return strSignatureFilePath;
        }

        /// <summary>
        /// Get structure of the 548 ISO schema in dataset
        /// </summary>
        /// <returns></returns>
        public static DataSet Get548ISOSchema()
        {
            DataSet ds = new DataSet();
            // The schema path comes from the "547IsoSchema" app setting; ReadXmlSchema builds the
            // tables and columns only, with no rows.
            string strSchemaFilePath = ConfigurationSettings.AppSettings["547IsoSchema"];
            ds.ReadXmlSchema(strSchemaFilePath);
            return ds;
        }
        /// <summary>
        /// Business logic to create new file on Specific number of count.
        /// </summary>
        /// <param name="RecordCount"></param>
        /// <param name="CurrentFileSetNo"></param>
        /// <returns></returns>
        public static bool CreateNewFileSet(Int32 RecordCount, int CurrentFileSetNo)
        {
            bool IsNeedNewFileSet = false;
            Int32 mod = 0;
            long div = 0;

            //Get number of set created
            div = Math.DivRem(RecordCount, 50, out mod);

            // Rounds up, so 120 records give 2 with remainder 20, and then 3 sets; exactly 100
            // stay at 2. Zero gives 0 sets.
            if (RecordCount > 0 && mod > 0)
            {
                div++;
            }

            // With 120 records and CurrentFileSetNo 2 this returns true; with 100 records and set
            // 2 it returns false.
            if (div > CurrentFileSetNo)
            {
                IsNeedNewFileSet = true;
            }
            else
            {
                IsNeedNewFileSet = false;
            }

            return IsNeedNewFileSet;

        }
        /// <summary>
        /// Write file in selected file using file stream. 
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="strWriteBytes"></param>
        /// <param name="iStartCounter"></param>
        /// <param name="iEndCounter"></param>
        /// <returns></returns>
        public static bool WriteFileContent(string strFilePath, byte[] strWriteBytes, Int32 iStartCounter, Int32 iEndCounter)
        {
            FileStream objStreamOutputFile = null;
            bool IsWriteFileStatus = true;
            try
            {
                // FileMode.Create makes the file or truncates an existing one, so earlier content
                // is lost.
                objStreamOutputFile = new FileStream(strFilePath, FileMode.Create);
                // The third argument is a byte count, not an end index; an offset plus count past
                // the array end throws and the method returns false.
                objStreamOutputFile.Write(strWriteBytes, iStartCounter, iEndCounter);

            }
            catch (Exception)
            {
                // The stream is closed and set to null here, so the finally block does not close
                // it a second time.
                if (objStreamOutputFile != null)
                {
                    objStreamOutputFile.Flush();
                    objStreamOutputFile.Close();
                    objStreamOutputFile.Dispose();
                    objStreamOutputFile = null;
                }
                // Failures, including a missing folder when the stream is created, give false
                // rather than an exception; the finally block still runs.
                return IsWriteFileStatus = false;
            }
            finally
            {
                if (objStreamOutputFile != null)
                {
                    objStreamOutputFile.Flush();
                    objStreamOutputFile.Close();
                    objStreamOutputFile.Dispose();
                }
            }

            return IsWriteFileStatus;
        }

        /// <summary>
        /// Write File from Byte Array with File stream APIs
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="strWriteBytes"></param>
        /// <param name="iStartCounter"></param>
        /// <param name="iEndCounter"></param>
        /// <param name="IsFirstTime"></param>
        /// <returns></returns>
        public static bool CopyFileContent(string strFilePath, byte[] strWriteBytes, Int32 iStartCounter, Int32 iEndCounter, bool IsFirstTime)
        {
            FileStream objStreamOutputFile = null;
            bool IsWriteFileStatus = true;
            try
            {
                // The first chunk creates or truncates the file and later chunks are appended, so
                // a file written in three calls passes true once and then false twice.
                if (IsFirstTime)
                {

                    objStreamOutputFile = new FileStream(strFilePath, FileMode.Create);

                    objStreamOutputFile.Write(strWriteBytes, iStartCounter, iEndCounter);
                }
                else
                {
                    // When a later chunk finds no file, for example because it was removed between
                    // calls, it starts a new file with that chunk.
                    if (File.Exists(strFilePath))
                    {
                        objStreamOutputFile = new FileStream(strFilePath, FileMode.Append);
                        objStreamOutputFile.Write(strWriteBytes, iStartCounter, iEndCounter);
                    }
                    else
                    {
                        objStreamOutputFile = new FileStream(strFilePath, FileMode.Create);
                        objStreamOutputFile.Write(strWriteBytes, iStartCounter, iEndCounter);
                    }
                }
            }
            catch (Exception)
            {
                if (objStreamOutputFile != null)
                {
                    objStreamOutputFile.Flush();
                    objStreamOutputFile.Close();
                    objStreamOutputFile.Dispose();
                    objStreamOutputFile = null;
                }
                // As in WriteFileContent, any failure closes the stream and returns false.
                return IsWriteFileStatus = false;
            }
            finally
            {
                if (objStreamOutputFile != null)
                {
                    objStreamOutputFile.Flush();
                    objStreamOutputFile.Close();
                    objStreamOutputFile.Dispose();
                }
            }
            return IsWriteFileStatus;
        }

        /// <summary>
        /// Writes data into file with file stream APIs
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="strWriteData"></param>
        /// <param name="compareStrKey"></param>
        /// <returns></returns>
        public static bool OBVATOFileWrite(string strFilePath, string strWriteData, string compareStrKey)
        {
            FileStream objStreamOutputFile = null;
            StreamWriter objStreamWriter = null;
            bool IsWriteFileStatus = true;
            try
            {
                FileInfo fileInfo = new FileInfo(strFilePath);
                // Creating the DirectoryInfo also creates any missing parent folders, so deep
                // output paths need no setup.
                if (!fileInfo.Directory.Exists)
                {
                    fileInfo.Directory.Create();
                }
                // FileShare.ReadWrite lets other processes read or write the file while it is open
                // here; FileMode.Create replaces any earlier content.
                objStreamOutputFile = new FileStream(strFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                objStreamWriter = new StreamWriter(objStreamOutputFile);
                objStreamWriter.Write(strWriteData);
                objStreamWriter.Flush();
                // This path always gives true; every failure is rethrown instead, so the method
                // never returns false.
                return IsWriteFileStatus;
            }
            catch (FileNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objStreamWriter != null)
                {
                    // Closing the writer also closes the underlying stream, so the Dispose below
                    // finds it already closed and does no further work.
                    objStreamWriter.Close();
                    objStreamWriter = null;
                }
                if (objStreamOutputFile != null)
                {
                    objStreamOutputFile.Dispose();
                    objStreamOutputFile = null;
                }
            }
        }
    }
}
