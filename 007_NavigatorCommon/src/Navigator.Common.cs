/*
 * Turns input files into output files. ConsolidateDataAndSignature cuts a file at its first
 * "</HTML>" tag and passes that text to GenericFunctions.CopyFileContent to write at the output
 * path. OBVATOFileConverter splits a file into messages grouped by key and writes each key's
 * messages in batches of up to 50 per file. XLStoCSVFileConverter reads the first sheet of an
 * Excel workbook through OLE DB and writes it as a CSV beside the source. Each method catches
 * exceptions and reports them in the returned OperationResult instead of throwing, and none of
 * them share state.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Navigator.Common
{
    /// <summary>
    /// Convertor File
    /// </summary>
    public partial class Convertor
    {
        /// <summary>
        /// Consolidate Data and Signature
        /// </summary>
        public static IOperationResult ConsolidateDataAndSignature(string dataPath, string outputPath, bool IsFirstTime,bool zipFile)
        {
            // The result starts as a success with its success message, and each failure branch
            // below overwrites Success and ErrorMsg.
            OperationResult opr = new OperationResult(true);
            opr.ErrorMsg = "File successfully consolidated to output location.";
            int index = 0;
            bool isCreated = false;
            string content = string.Empty;
            var fileInfo = new System.IO.FileInfo(dataPath);
           
            try
            {
                content = System.IO.File.ReadAllText(dataPath);
                // The search is case-sensitive and finds the first tag only. A tag at position 0
                // gives index 0 and takes the no-data branch, the same as a missing tag.
                index = content.IndexOf("</HTML>");
                if (index > 0)
                {
                    // This keeps everything up to and including the closing tag and drops whatever
                    // follows it. For example, "<HTML>x</HTML>tail" becomes "<HTML>x</HTML>".
                    content = content.Substring(0, index + "</HTML>".Length);
                    content = content.Trim();
                    if (!IsFirstTime)
                    {
                        // For a later file, a leading CRLF puts the new block on its own line
                        // after the earlier content. IsFirstTime is also passed on to
                        // CopyFileContent.
                        content = "\r\n" + content;
                    }
                    // The content is handed over as bytes in the system default encoding.
                    isCreated = GenericFunctions.CopyFileContent(outputPath, System.Text.Encoding.Default.GetBytes(content), 0, content.Length, IsFirstTime);
                }
                else
                {
                    // Setting isCreated to true here stops the generic "Conversion failed" block
                    // below from replacing the more specific message.
                    isCreated = true;
                    if (zipFile)
                    {
                        // ErrorCode 1 marks the ZIP/GZip case, so callers can tell it apart from a
                        // plain file without the tag.
                        opr.Success = false;
                        opr.ErrorCode = 1;
                        opr.ErrorMsg = "File creation failed for ZIP or GZip.";
                    }
                    else
                    {
                        opr.Success = false;
                        opr.ErrorMsg = "File does not contain the expected data.";
                    }
                }
                // This is reached only when CopyFileContent returned false.
                if (!isCreated)
                {
                    opr.Success = false;
                    opr.ErrorMsg = "Conversion failed for file " + outputPath;
                    opr.Log.Add("Unable to create file in " + outputPath);
                }
            }
            catch (Exception exp)
            {
                opr.Success = false;
                opr.ErrorMsg = exp.Message;
                opr.Log.Add(exp.Message);
            }
            return opr;
        }


        /// <summary>
        /// This function convert OBVATO File into CSV
        /// </summary>
        public static IOperationResult OBVATOFileConverter(string dataPath, string outputPath, bool IsFirstTime, int iCount)
        {
            OperationResult opr = new OperationResult(true);
            opr.ErrorMsg = "OBVATO file successfully converted.";
            string date1 = string.Empty;
            string strJournalLine = string.Empty;
            // The timestamp is precise to the hour and is shared by every file this call writes.
            // Within one call, names are told apart by key, iCount and rowCount.
            string strDateTime = DateTime.Now.ToString("yyyyMMddHH");
            int rowCount = 0;
            var fileInfo = new System.IO.FileInfo(dataPath);
            try
            {
                Dictionary<string, List<MessageBase>> fileLstDictionary = new Dictionary<string, List<MessageBase>>();
                try
                {
                    // If parsing throws, the dictionary stays empty, so the Count check below goes
                    // to its else branch and replaces this message with its own.
                    fileLstDictionary = OBVATOFileSpilting(System.IO.File.ReadAllText(dataPath), dataPath);

                }
                catch (Exception)
                {
                    opr.Success = false;
                    opr.ErrorMsg = "File may has some junk characters or Invalid CSMFile Schema or invalid file type. So parsing is NOT came in success.";
                }
                if (fileLstDictionary.Count > 0)
                {
                    foreach (string oKey in fileLstDictionary.Keys)
                    {
                        // A write failure under an earlier key stops processing here, at the start
                        // of the next key.
                        if (!opr.Success)
                            break;
                        List<MessageBase> msgLst = fileLstDictionary[oKey];
                        // j is 1-based and spans all of the key's messages across batches.
                        int j = 1;
                        while (j <= msgLst.Count)
                        {
                            string st = string.Empty;
                            // The inner loop adds messages until j reaches a multiple of 50. It
                            // then steps j past that message and breaks, and the outer loop starts
                            // the next batch. For example, 120 messages give batches 1–50, 51–100
                            // and 101–120, which makes three files.
                            for (; j <= msgLst.Count; j++)
                            {
                                st = string.Concat(st, msgLst[j - 1].FileContent, Environment.NewLine);
                                int remainder = -1;
                                System.Math.DivRem(j, 50, out remainder);
                                if (remainder == 0)
                                {
                                    j++;
                                    break;
                                }
                            }

                            strJournalLine = string.Empty;

                            // Output files reuse the input file's extension.
                            string fileExt = System.IO.Path.GetExtension(dataPath);

                            // The batch count ends the name, so each batch of a key gets a file
                            // of its own.
                            rowCount = rowCount + 1;
                            // For the special key, the name has no extension and no counts, so
                            // every batch of that key gets the same path. date1 there keeps the
                            // party from the last other key, or stays empty if none came before
                            // it.
                            if (oKey != "XfleV148")
                            {
                                // Keys other than the special one hold the type, sender and
                                // party joined by '_' (OBVATOFileSpilting); part 2 is the party.
                                string[] Test1 = oKey.Split(System.Convert.ToChar("_"));
                                // Split needs at least three '_' parts here, or indexing throws,
                                // which the outer catch turns into a failure.
                                date1 = Test1[2].ToString();
                                // With key "A_B_C", iCount 3, second batch and input ".txt", the
                                // name is outputPath\ + timestamp + "iC" + "A_B_C" + "_3_2.txt".
                                strJournalLine = outputPath + "\\" + strDateTime + "i" + date1 + oKey.ToString() + "_" + iCount + "_" + rowCount + fileExt;
                            }
                            else
                            {
                                strJournalLine = outputPath + "\\" + strDateTime + "_" + date1 + "_" + oKey;
                            }
                            try
                            {
                                GenericFunctions.OBVATOFileWrite(strJournalLine, st, oKey);
                            }
                            catch (System.Exception exp)
                            {
                                // A failed write does not stop the loop over the remaining batches
                                // of the current key. Only the next key checks Success.
                                opr.Success = false;
                                opr.ErrorMsg = exp.Message;
                            }
                        }
                    }
                }
                else
                {
                    opr.Success = false;
                    opr.ErrorMsg = "File has some junk characters or request was NOT came or NOT has any OBVATO messages.";
                }
            }
            catch (Exception exp)
            {
                opr.Success = false;
                opr.ErrorMsg = exp.Message;
                opr.Log.Add(exp.Message);
            }
            return opr;
        }

        /// <summary>
        /// Writes the first sheet of the workbook to a CSV file with the same base name in the same
        /// folder. The out name is set before any work, so the caller receives it even when the
        /// conversion fails.
        /// </summary>
        public static IOperationResult XLStoCSVFileConverter(string strFilePath, out string strCSVFileName)
        {
            string fileExt = string.Empty;
            var result = new OperationResult(true);
            string conStr = string.Empty;
            strCSVFileName = string.Empty;
            try
            {
                //Create filenames with directory by replacing the extension
                fileExt = System.IO.Path.GetExtension(strFilePath);
                // For example, "C:\d\book.xlsx" becomes "C:\d\book.csv".
                strCSVFileName = string.Concat(System.IO.Path.GetDirectoryName(strFilePath), "\\", System.IO.Path.GetFileNameWithoutExtension(strFilePath), ".csv");
                // Both branches build the same connection string. Any other extension leaves
                // conStr empty, the connection then fails to open, and the outer catch records the
                // error.
                if (fileExt.ToLower().Contains(Convert.ToString(".xlsx")) || fileExt.ToLower().Contains(Convert.ToString(".xlsm")))
                {
                    // HDR=YES treats the first row as column names. IMEX=1 reads mixed-type
                    // columns as text.
                    conStr = System.Convert.ToString("Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + strFilePath + ";Extended Properties=\"Excel 12.0; HDR=YES; IMEX=1; MAXSCANROWS=10000\"");
                }
                else if (fileExt.ToLower().Contains(Convert.ToString(".xlsb")) || fileExt.ToLower().Contains(Convert.ToString(".xltx")))
                {
                    conStr = System.Convert.ToString("Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + strFilePath + ";Extended Properties=\"Excel 12.0; HDR=YES; IMEX=1; MAXSCANROWS=10000\"");
                }
                //Connection String to Excel Workbook
                //Using for Excel 2007 and above (.XL 's, .XLSX, .XLSM, .XLSB)

                //Create Connection to Excel Workbook
                var connection = new System.Data.OleDb.OleDbConnection(conStr);
                var command = new System.Data.OleDb.OleDbCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.Connection = connection;
                var adapter1 = new System.Data.OleDb.OleDbDataAdapter(command);
                var dt = new System.Data.DataTable("Sheet1");
                connection.Open();
                //Get the name of the First Sheet
                System.Data.DataTable dtExcelSchema = (System.Data.DataTable)connection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
                string sheetName = dtExcelSchema.Rows[0]["TABLE_NAME"].ToString();
                // Doubling "]" escapes it inside the bracketed sheet name.
                command.CommandText = System.Convert.ToString("SELECT * FROM [" + sheetName.Replace("]", "]]") + "]");
                adapter1.SelectCommand = command;
                //Fill the DataTable
                adapter1.Fill(dt);
                connection.Close();
                dt.Dispose();

                try
                {
                    // A false return marks failure but leaves ErrorMsg unchanged.
                    if (!GenericFunctions.WriteDataTabletoCSV(dt, strCSVFileName))
                    {
                        result.Success = false;
                    }
                }
                catch (System.Exception exp)
                {
                    result.Success = false;
                    result.ErrorMsg = exp.Message;
                }
            }
            catch (System.Exception exp)
            {
                // Errors from building the name, opening the connection or filling the table all
                // end up here, and their message goes into both ErrorMsg and Log.
                result.Success = false;
                result.ErrorMsg = exp.Message;
                result.Log.Add(exp.Message);
            }
            return result;
        }
    }
}
