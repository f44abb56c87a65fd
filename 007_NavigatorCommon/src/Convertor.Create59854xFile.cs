/*
 * Converts a CSV file of ISO 15022 records into a CsvIso dataset and checks its rows. It writes an
 * error log, an import log as both an XML file and a plain exception log, and appends messages to
 * the shared OperationResult. The raw records come from CSVFileContent, and fnCreateIso15022 fills
 * the dataset from them. Rows are then checked one by one in step with the records, with one
 * record per row offset by the first record. Every failure ends as an exception message appended
 * in the single catch block.
 */
namespace Navigator.Common
{
  using System;
  using System.Collections;
  using Business;
  using BusinessObjects;
  using Data.Database;
  using System.IO;
  using System.Text;
  using System.Configuration;

  public partial class Convertor
  {
    /// <summary>
    /// csvFile names the source for both CSVFileContent and, when bUpload is true, the upload
    /// store; bUpload also chooses the upload or temp folder for the exception log. Nothing is
    /// returned: outcomes go into oResult, which the caller keeps because it is passed by ref.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Create59854xFile(string csvFile, ref global::Common.OperationResult oResult, Boolean bUpload)
    {
      try
      {
        CsvIsoDS ds = new CsvIsoDS();
        string[] records = (string[])CSVFileContent.Instance.getRecords(csvFile);
        StringBuilder tmpErrorLog = new StringBuilder();
        StringBuilder tmpImportLog = new StringBuilder();

        tmpErrorLog.Append(records[0]);
        // When fnCreateIso15022 returns false, no log is written and no check below runs.
        if (fnCreateIso15022(records, ref ds, ref oResult, ref tmpErrorLog, false))
        {
          String filePath = Navigator.Business.Configuration.Instance[NavConfigType.ISOFileLocation];
          // This one timestamp prefixes both the error log and the import result paths, so the two
          // files pair up by name.
          String dt = DateTime.Now.ToString("yyyyMMdd_HHmmss");
          String ErrorLogPath = filePath + dt + Navigator.Common.Constants.ErrorLogFileName;

          if (tmpErrorLog.ToString() != string.Empty)
          {
            UtilityFunctions.WriteToFile(ErrorLogPath, tmpErrorLog.ToString());
            oResult.append(Configuration.Instance[NavConfigType.ErrorLogLocation] + Common.Constants.Three10FileName + " " + ErrorLogPath);
            tmpErrorLog = new StringBuilder();
          }

          String ImportResultFilePath = filePath + dt + Navigator.Common.Constants.importresultlog;
          tmpImportLog.Append(records[0]);
          int colIndex;
          Hashtable noOfTran = new Hashtable();

          bool bGmeinTradeNameFlag = false, bGmeinTradebookFlag = false;
          int optionalParamErrorIndex = 0;

          for (int recordIndex = 0; recordIndex < records.Length - 1; recordIndex++)
          {
            bool bTemp = false;
            bool bRowCounted = false;
            // ExecuteAsEntry is a shared member, so it is cleared for each row before the column
            // scan can set it.
            ExecuteAsEntry = false;
            // A table with a single column is scanned as if it had six.
            int coulmncount = ds.CsvIso.Columns.Count;
            if (coulmncount == 1)
            {
              coulmncount = coulmncount + 5;
            }
            for (colIndex = 0; colIndex < coulmncount; colIndex++)
            {
              if (ds.CsvIso[recordIndex][colIndex].ToString().Length > 0)
              {
                if (Business.Configuration.Instance[NavConfigType.ExecuteAsEntry] == "Yes")
                {
                  // When the first and last records are equal, the last is appended to the error
                  // log and the method returns. Nothing is written and oResult gets no message.
                  if (records[0] == records[records.Length - 1]) //only one trade 
                  {
                    tmpErrorLog.Append(records[records.Length - 1]);
                    return;
                  }
                  else
                  {
                    // Returning here leaves the method before the LinkTransNo count check and all
                    // file writes.
                    if (records.Length > 2 && recordIndex == records.Length - 2) //last one trade
                    {
                      return;
                    }

                    // Each row adds one to its LinkTransNo count, however many of its cells are
                    // filled.
                    if (!bRowCounted && noOfTran.ContainsKey(ds.CsvIso[recordIndex].LinkTransNo))
                    {
                      noOfTran[ds.CsvIso[recordIndex].LinkTransNo] = (int)noOfTran[ds.CsvIso[recordIndex].LinkTransNo] + 1;
                    }
                    else if (!bRowCounted)
                    {
                      noOfTran.Add(ds.CsvIso[recordIndex].LinkTransNo, 1);
                    }
                    bRowCounted = true;
                  }
                }
                else
                {
                  int colCount = 0;
                  if (ds.CsvIso.Columns.Count > 1)
                  {
                    colCount = ds.CsvIso.Columns.Count;
                  }
                  else
                  {
                    colCount = ds.CsvIso.Columns.Count + 5;
                  }
                  // Scans every cell of the row. The first cell longer than one character sets
                  // ExecuteAsEntry. During the pass for column 0, a second such cell records the
                  // row number (recordIndex + 1) and throws Msg_40312.
                  for (int i = 0; i < colCount; i++)
                  {
                    if (ds.CsvIso[recordIndex][i].ToString().Length > 1)
                    {
                      if (ExecuteAsEntry == false)
                      {
                        ExecuteAsEntry = true;
                      }
                      else if (colIndex == 0)
                      {
                        oResult.append(Configuration.Instance[NavConfigType.ExceptionLine] + Common.Constants.csvmsg2 + (recordIndex + 1));
                        oResult.writeOperationResult();
                        oResult.writeSummaryInitialView(10, 20);
                        throw (new Exception((string)Navigator.Common.cMsgManager.Msg("Msg_40312")));
                      }
                    }
                  }
                }
                // For message type 545, the macro eligibility result comes from the first filled
                // cell, and the rest of the row is not scanned.
                if (ds.CsvIso[recordIndex].MessageTypeCode == Common.Constants.iSO15022545)
                {
                  bTemp = CheckFieldMacroEligibility(ds, recordIndex);
                  break;
                }
              }
            }

            // During pre-screening with a successful macro rule, a 564, 566 or 567 row adds
            // csvmsg3 and ends the record loop. Later records are then left out of the import log.
            if (bTemp == false && MacroFlow.Instance.isPreScreeningFlow && MacroFlow.Instance.isMacroRuleSuccess == true)
            {
              if (ds.CsvIso[recordIndex].MessageTypeCode == Navigator.Common.Constants.iSO15022564 || ds.CsvIso[recordIndex].MessageTypeCode == Navigator.Common.Constants.iSO15022566 || ds.CsvIso[recordIndex].MessageTypeCode == Navigator.Common.Constants.iSO15022567)
              {
                tmpErrorLog.Append(Constants.csvmsg3);

                break;
              }
            }

            if (ds.CsvIso[recordIndex].MessageTypeCode == Navigator.Common.Constants.iSO15022595)
            {
              // For a 595 row with tag 70E and an empty sub-field indicator, csvmsg4 is logged and
              // the record loop ends. When the configured trade name equals the default, the
              // trade-name flag plays no part in this test.
              if (((String.Compare(Configuration.Instance[NavConfigType.GMEInTradename], Navigator.Common.Constants.DefaultGMEInTradename)) == 0 || ((String.Compare(Configuration.Instance[NavConfigType.GMEInTradename], Navigator.Common.Constants.DefaultGMEInTradename)) != 0 && bGmeinTradeNameFlag == false)) && (String.Compare(ds.CsvIso[recordIndex].FieldTag, Navigator.Common.Constants.Field70E) == 0 && ds.CsvIso[recordIndex].SubFieldIndicator == string.Empty && bGmeinTradebookFlag == false))
              {
                bGmeinTradebookFlag = false;
                tmpErrorLog.Append(Common.Constants.csvmsg4);
                colIndex = ds.CsvIso[recordIndex].Length - 1;
                break;
              }
            }

            // This flag is set only after the check above, so it affects only later 595 rows.
            if (ds.CsvIso[recordIndex].MessageTypeCode == Navigator.Common.Constants.iSO15022595 && Navigator.Business.Configuration.Instance[NavConfigType.GMEInTradename] == Navigator.Common.Constants.DefaultGMEInTradename && ds.CsvIso[recordIndex].FieldTag == Navigator.Common.Constants.Field70E.ToString())
            {
              bGmeinTradeNameFlag = true;
            }

            if (tmpErrorLog == null)
            {
              tmpErrorLog = new StringBuilder();
            }

            // Only rows 0 and 1 are compared. If row 1 is of type 540 to 545, row 0 must have the
            // same type, or Msg_40313 is thrown.
            if (recordIndex == 1)
            {
              if (ds.CsvIso[recordIndex].MessageTypeCode == Common.Constants.iSO15022540 ||
              ds.CsvIso[recordIndex].MessageTypeCode == Common.Constants.iSO15022541 ||
              ds.CsvIso[recordIndex].MessageTypeCode == Common.Constants.iSO15022542 ||
              ds.CsvIso[recordIndex].MessageTypeCode == Common.Constants.iSO15022543 ||
              ds.CsvIso[recordIndex].MessageTypeCode == Common.Constants.iSO15022544 ||
              ds.CsvIso[recordIndex].MessageTypeCode == Common.Constants.iSO15022545)
              {
                if (ds.CsvIso[0].MessageTypeCode != ds.CsvIso[recordIndex].MessageTypeCode)
                {
                  throw (new Exception((string)Navigator.Common.cMsgManager.Msg("Msg_40313")));
                }
              }
            }

            tmpImportLog.Append(records[recordIndex + 1]);
          }
          int cnt;
          // Each LinkTransNo needs at least two rows. For example, keys A, A, B give A=2 and B=1,
          // so the exception names B.
          if (noOfTran.Count > 0)
          {
            foreach (string result in noOfTran.Keys)
            {
              cnt = (int)noOfTran[result];
              if (cnt < 2)
              {
                throw (new Exception(result + Common.Constants.SpaceString + Navigator.Common.cMsgManager.Msg("Msg_40314")));
              }
            }
          }
          // optionalParamErrorIndex stays 0, so this test holds only for an empty table while
          // ExecuteAsEntry is false. The license then chooses which message is thrown.
          if (optionalParamErrorIndex >= ds.CsvIso.Rows.Count && ExecuteAsEntry == false)
          {
            if (!Convert.ToBoolean(LicenseConstants.Instance[NavLicenseType.IsBelgiumLicense]))
            {
              throw (new Exception((string)Navigator.Common.cMsgManager.Msg("Msg_40350")));
            }
            else
            {
              throw (new Exception((string)Navigator.Common.cMsgManager.Msg("Msg_90542")));
            }
          }

          String ExeptionLogPath;

          if (bUpload)
          {
            // DateTime.Now is read again here, so this timestamp can differ from dt.
            ExeptionLogPath = StorePath.Instance.getUploadPath("858_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Navigator.Common.Constants.ExceptionLogFileName);
          }
          else
            ExeptionLogPath = StorePath.Instance.getTempPath("858_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Navigator.Common.Constants.ExceptionLogFileName);

          if (tmpErrorLog.ToString() != string.Empty)
          {
            UtilityFunctions.WriteToFile(ErrorLogPath, tmpErrorLog.ToString());
            oResult.append(Configuration.Instance[NavConfigType.ErrorLogLocation] + Common.Constants.Three10FileName + " " + ErrorLogPath);
            tmpErrorLog = null;
          }

          if (tmpImportLog != null)
          {
            // The import text becomes an XML import-result file and is also written as the plain
            // exception log.
            TransactionUTI.Instance.createXMLFile(tmpImportLog.ToString(), ImportResultFilePath, true, LogType.Import);
            UtilityFunctions.WriteToFile(ExeptionLogPath, tmpImportLog.ToString());
          }
          else
          {
            TransactionUTI.Instance.createXMLFile(Common.Constants.csvmsg5, ImportResultFilePath, true, LogType.Import);
            UtilityFunctions.WriteToFile(ExeptionLogPath, Convert.ToString(Common.Constants.csvmsg5));
          }

          if (bUpload)
          {
            // The uploaded CSV is re-read as raw text in the system default encoding. The tag
            // checks below therefore search the whole file, not parsed fields.
            using (StreamReader reader = new StreamReader(StorePath.Instance.getUploadPath(csvFile), System.Text.Encoding.Default))
            {
              string ReadFile = reader.ReadToEnd();

              if (ReadFile.Contains(Navigator.Common.Constants.Field95P) || ReadFile.Contains(Navigator.Common.Constants.Field95R))
              {
                // A file with 95P or 95R that also has 70E, together with the configured trade
                // name, 77E or 20C, is rejected with Msg_91315 and Msg_40319. By then the log
                // files above have already been written.
                if (ReadFile.Contains(Navigator.Common.Constants.Field70E) && 
                    (ReadFile.Contains(Configuration.Instance[NavConfigType.GMEInTradename]) == true || (ReadFile.Contains(Navigator.Common.Constants.Field77E) || ReadFile.Contains(Navigator.Common.Constants.Field20C))))
                {
                  string sErrorMsg = Navigator.Common.cMsgManager.Msg("Msg_91315");
                  oResult.append(sErrorMsg);
                  oResult.writeOperationResult();
                  oResult.writeSummaryInitialView(10, 20);
                  throw (new Exception((string)Navigator.Common.cMsgManager.Msg("Msg_40319")));
                }
              }
            }
          }
        }
      }
      catch (Exception exception)
      {
        // Every exception in the method ends here, so callers see failures only through oResult.
        // Paths that already called writeOperationResult before throwing call it again here.
        oResult.writeOperationResult();
        oResult.append(exception.Message);
      }
    }
  }
}
