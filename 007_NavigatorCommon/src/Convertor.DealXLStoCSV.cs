/*
 * Reads the first sheet of an Excel deal workbook through OLE DB, keeps only the columns named in
 * configuration, checks every row, and writes the result to a CSV file. The connection string is
 * chosen from the configured deal format, the sheet is loaded into a DataTable, and the selected
 * columns are moved to the front and given fixed resource names. Each row then has its account
 * value replaced by a code and its two dates reformatted, and every failed check is logged through
 * WriteDealXLStoCSVLog. If any check failed, a failed result is returned and no file is written.
 * Otherwise the columns are put into the output layout and passed to
 * GenericFunctions.WriteDataTabletoCSV, and exceptions are reported through the returned
 * OperationResult rather than thrown.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Text.RegularExpressions;
using Common;

namespace Navigator.Common
{
    public partial class Convertor
    {
        #region public Methods

        /// <summary>
        /// xls to csv file conversion
        /// </summary>
        /// <param name="dataPath">file path</param>
        /// <param name="outputfilename">Path where the destination file should be saved</param>
        /// <param name="IsFirstTime">first time to read the excel file</param>
        /// <param name="iCount">count of processed records</param>
        /// <returns>result of the conversion</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IOperationResult DealXLStoCSVFileConverter(string dataPath, string outputfilename, bool IsFirstTime, int iCount)
        {
            // The configured deal format picks one of two connection string templates, and the
            // file path is formatted into the chosen one; each comparison also accepts a match
            // that differs only in letter case.
            string excelFileConnectionOLEDB = Configuration.Instance.DealFormat;
            OperationResult Opresult = new OperationResult(true);
            // Only the failure paths overwrite this message, so a successful conversion returns it
            // unchanged.
            Opresult.Message = "***************";
            try
            {
                string connectionString = "";
                if (excelFileConnectionOLEDB == Resources.FILENAME_MELDENO_SHORT || excelFileConnectionOLEDB.ToUpper() == Resources.FILENAME_MELDENO_SHORT.ToUpper())
                {
                    connectionString = string.Format(Resources.CONN_STR_EXCEL_07_MELDENO, dataPath);
                }
                else if (excelFileConnectionOLEDB == Resources.FILENAME_DRALELIN_SHORT || excelFileConnectionOLEDB.ToUpper() == Resources.FILENAME_DRALELIN_SHORT.ToUpper())
                {
                    connectionString = string.Format(Resources.CONN_STR_EXCEL_07_DRALELIN, dataPath);
                }
                OleDbConnection myConnection = new OleDbConnection(connectionString);
                OleDbCommand myCommand = new OleDbCommand();
                myCommand.CommandType = CommandType.Text;
                myCommand.Connection = myConnection;
                OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(myCommand);
                System.Data.DataTable myDt = new System.Data.DataTable(Resources.MYDT);
                myConnection.Open();
                // The first table listed in the OLE DB schema is taken as the sheet to read, so
                // any other sheet in the workbook is ignored.
                DataTable excelSchema = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                string strSheetName = excelSchema.Rows[0]["TABLE_NAME"].ToString();
                myCommand.CommandText = string.Format("SELECT * FROM [{0}]", strSheetName);
                myDataAdapter.SelectCommand = myCommand;
                myDataAdapter.Fill(myDt);
                // The connection is closed as soon as the data is loaded; after this it is only
                // read for its DataSource, which names the file in log messages.
                myConnection.Close();
                DataTable dsaDgvExceldata = new DataTable();
                // The copy keeps the original column order, so the configured positions below
                // still find the right source columns while myDt's columns are being moved.
                dsaDgvExceldata = (DataTable)myDt.Copy();
                string[] ColumnsCSV = new string[Configuration.Instance.UploadFileColumnsCSV.Split('|').Length - 2];
                // UploadFileColumnsCSV is a pipe-separated list of 1-based source column numbers
                // in output order; for example "3|1|5" moves source column 3 to position 0, column
                // 1 to position 1 and column 5 to position 2. A value that is not a number makes
                // Convert.ToInt32 throw, and the outer catch turns that into a failed result.
                ColumnsCSV = Configuration.Instance.UploadFileColumnsCSV.Split('|');
                int startfrom = 0;
                for (int i = 0; i < ColumnsCSV.Length; i++)
                {
                    int columnname = Convert.ToInt32(ColumnsCSV[i]) - 1;
                    string strcolumnname = dsaDgvExceldata.Columns[columnname].ToString();
                    myDt.Columns[strcolumnname].SetOrdinal(startfrom);
                    startfrom = startfrom + 1;
                }
                // This removes every column after the selected ones. RemoveAt shifts the later
                // columns down, so j is stepped back to read the same index again; with 15 columns
                // and startfrom 13, index 13 is removed twice, leaving 13 columns.
                for (int j = startfrom; j < myDt.Columns.Count; j++)
                {
                    myDt.Columns.RemoveAt(j);
                    j = j - 1;
                }
                // Neutral names are assigned first so that the renames below do not clash with a
                // source header that another column still holds.
                for (int col = 0; col < myDt.Columns.Count; col++)
                {
                    myDt.Columns[col].ColumnName = "Col" + col.ToString();
                }
                myDt.AcceptChanges();
                // These positions assume that at least 13 columns were selected; with fewer, the
                // indexer throws and the outer catch reports it.
                myDt.Columns[0].ColumnName = Resources.COL_DEAL_NO;
                myDt.Columns[1].ColumnName = Resources.COL_DEAL_DATE;
                myDt.Columns[2].ColumnName = Resources.COL_EFFECTIVE_DATE;
                myDt.Columns[3].ColumnName = Resources.COL_ACC_NO;
                myDt.Columns[4].ColumnName = Resources.COL_BEN_ACC_NO;
                myDt.Columns[5].ColumnName = Resources.COL_QTY;
                myDt.Columns[6].ColumnName = Resources.COL_DEAL_STATUS;
                myDt.Columns[7].ColumnName = Resources.COL_ATTRIBUTE;
                myDt.Columns[8].ColumnName = Resources.COL_SETT_LOCATION;
                myDt.Columns[9].ColumnName = Resources.COL_CURRENCY;
                myDt.Columns[10].ColumnName = Resources.COL_CP_ACC_NO;
                myDt.Columns[11].ColumnName = Resources.COL_EXCHANGE_ID;
                myDt.Columns[12].ColumnName = Resources.COL_EMPTY;
                // The two added columns sit at indices 13 and 14, and the row loop writes the
                // reformatted deal date and effective date into them.
                myDt.Columns.Add(Resources.COL_ISIN, typeof(string));
                myDt.Columns.Add(Resources.COL_TRANSACTION_ID, typeof(string));
                string accountValue = string.Empty;
                string dateFormat = string.Empty;
                string[] selfaccountNumber = new string[2];
                // SelfAccountNumber is pipe-separated. Its first entry maps to "XCNS" and its
                // second to "DVP", so it needs two entries once a row fails to match the first
                // one.
                selfaccountNumber = Configuration.Instance.SelfAccountNumber.Split('|');
                dateFormat = Configuration.Instance.DealDateFormat;
                string logMessage = string.Empty;
                int cnt = 0;
                try
                {
                    // Convert.ToDateTime parses strings with the current culture. The branches
                    // below therefore run only when the configured format and the culture's short
                    // date pattern agree, so that day and month are read in the intended order. A
                    // pattern such as "d/M/yyyy" does not match either format and falls into the
                    // unsupported branch.
                    CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                    string shortDatePattern = ci.DateTimeFormat.ShortDatePattern;
                    for (int i = 0; i < myDt.Rows.Count; i++)
                    {
                        logMessage = string.Empty;
                        // A value at position 5 that matches neither configured account number is
                        // left unchanged and counted as an error.
                        accountValue = Convert.ToString(myDt.Rows[i][5]);
                        if (accountValue == selfaccountNumber[0])
                        {
                            myDt.Rows[i][5] = "XCNS";
                        }
                        else if (accountValue == selfaccountNumber[1])
                        {
                            myDt.Rows[i][5] = "DVP";
                        }
                        else
                        {
                            // cnt counts failed checks, not rows, so a single row can add up to
                            // three. The loop keeps going after a failure so that every problem in
                            // the file is logged.
                            cnt = cnt + 1;
                            logMessage = "Account number not matched in row " + (i + 1).ToString() + " of file " + myConnection.DataSource;
                            WriteDealXLStoCSVLog(logMessage);
                        }

                        // Both supported formats take the same steps and differ only in which
                        // culture pattern must be in force.
                        if (dateFormat.ToUpper() == "DD/MM/YYYY" && shortDatePattern.ToUpper() == "DD/MM/YYYY")
                        {
                            // The regex is anchored only at the start, so a trailing time such as
                            // "05/03/2024 00:00:00" still passes. A value that matches but is not
                            // a real date, such as "31/02/2024", makes Convert.ToDateTime throw,
                            // and the catch below ends the whole conversion.
                            if (Regex.IsMatch(Convert.ToString(myDt.Rows[i][6]), @"^\d{2}/\d{2}/\d{4}"))
                            {
                                myDt.Rows[i][13] = Convert.ToDateTime(myDt.Rows[i][6]).ToString(Resources.DEALDATE_FORMAT);
                            }
                            else
                            {
                                cnt = cnt + 1;
                                logMessage = "Invalid deal date in row " + (i + 1).ToString() + " of file " + myConnection.DataSource;
                                WriteDealXLStoCSVLog(logMessage);
                            }
                            if (Regex.IsMatch(Convert.ToString(myDt.Rows[i][7]), @"^\d{2}/\d{2}/\d{4}"))
                            {
                                myDt.Rows[i][14] = Convert.ToDateTime(myDt.Rows[i][7]).ToString(Resources.MELDENO_DEALDATE_FORMAT);
                            }
                            else
                            {
                                cnt = cnt + 1;
                                logMessage = "Invalid effective date in row " + (i + 1).ToString() + " of file " + myConnection.DataSource;
                                WriteDealXLStoCSVLog(logMessage);
                            }
                        }
                        else if (dateFormat.ToUpper() == "MM/DD/YYYY" && shortDatePattern.ToUpper() == "MM/DD/YYYY")
                        {
                            if (Regex.IsMatch(Convert.ToString(myDt.Rows[i][6]), @"^\d{2}/\d{2}/\d{4}"))
                            {
                                myDt.Rows[i][13] = Convert.ToDateTime(myDt.Rows[i][6]).ToString(Resources.DEALDATE_FORMAT);
                            }
                            else
                            {
                                cnt = cnt + 1;
                                logMessage = "Invalid deal date in row " + (i + 1).ToString() + " of file " + myConnection.DataSource;
                                WriteDealXLStoCSVLog(logMessage);
                            }
                            if (Regex.IsMatch(Convert.ToString(myDt.Rows[i][7]), @"^\d{2}/\d{2}/\d{4}"))
                            {
                                myDt.Rows[i][14] = Convert.ToDateTime(myDt.Rows[i][7]).ToString(Resources.MELDENO_DEALDATE_FORMAT);
                            }
                            else
                            {
                                cnt = cnt + 1;
                                logMessage = "Invalid effective date in row " + (i + 1).ToString() + " of file " + myConnection.DataSource;
                                WriteDealXLStoCSVLog(logMessage);
                            }
                        }
                        else
                        {
                            cnt = cnt + 1;
                            logMessage = "Unsupported date format in row " + (i + 1).ToString() + " of file " + myConnection.DataSource;
                            WriteDealXLStoCSVLog(logMessage);
                        }
                    }
                    // Any failed check stops the conversion here, before a CSV is written.
                    if (cnt > 0)
                    {
                        Opresult.Success = false;
                        Opresult.Message = "The uploaded file contains invalid records.";
                        return Opresult;
                    }
                }
                catch (Exception ex)
                {
                    Opresult.Success = false;
                    Opresult.Message = ex.Message;
                    Opresult.ErrorMsg = ex.Message;
                    return Opresult;
                }
                // The final layout places the two added date columns at positions 6 and 7 and
                // moves the deal status and attribute columns to the end, where they are dropped
                // next.
                myDt.Columns[Resources.COL_DEAL_NO].SetOrdinal(0);
                myDt.Columns[Resources.COL_DEAL_DATE].SetOrdinal(1);
                myDt.Columns[Resources.COL_EFFECTIVE_DATE].SetOrdinal(2);
                myDt.Columns[Resources.COL_ACC_NO].SetOrdinal(3);
                myDt.Columns[Resources.COL_BEN_ACC_NO].SetOrdinal(4);
                myDt.Columns[Resources.COL_QTY].SetOrdinal(5);
                myDt.Columns[Resources.COL_ISIN].SetOrdinal(6);
                myDt.Columns[Resources.COL_TRANSACTION_ID].SetOrdinal(7);
                myDt.Columns[Resources.COL_SETT_LOCATION].SetOrdinal(8);
                myDt.Columns[Resources.COL_CURRENCY].SetOrdinal(9);
                myDt.Columns[Resources.COL_CP_ACC_NO].SetOrdinal(10);
                myDt.Columns[Resources.COL_EXCHANGE_ID].SetOrdinal(11);
                myDt.Columns[Resources.COL_EMPTY].SetOrdinal(12);
                myDt.Columns[Resources.COL_DEAL_STATUS].SetOrdinal(13);
                myDt.Columns[Resources.COL_ATTRIBUTE].SetOrdinal(14);
                // The higher index is removed first so that index 13 still refers to the deal
                // status column. Removing 13 first would shift the attribute column down to 13 and
                // leave nothing at 14, leaving the 13 output columns in any case only in this
                // order.
                myDt.Columns.RemoveAt(14);
                myDt.Columns.RemoveAt(13);
                myDt.AcceptChanges();
                try
                {
                    // A write failure sets Success and Message only, and the result is returned by
                    // the final statement.
                    GenericFunctions.WriteDataTabletoCSV(myDt, outputfilename);
                }
                catch (Exception ex)
                {
                    Opresult.Success = false;
                    Opresult.Message = ex.Message;
                }
            }
            catch (Exception ex)
            {
                // Failures before the row checks end up here, such as opening the file, an empty
                // schema table, or a bad column setting.
                Opresult.Success = false;
                Opresult.Message = ex.Message;
                Opresult.ErrorMsg = ex.Message;
            }
            return Opresult;
        }

        #endregion public Methods
    }
}
