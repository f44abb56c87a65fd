using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using Navigator.Interfaces.Common.Helper;
using Navigator.Interfaces.Common.AbstractFactories;
using Navigator.Interfaces.Common.AbstractModule1;
using Navigator.Interfaces.Common.AbstractModule2;
using Navigator.Interfaces.Common.AbstractModule3;
using Navigator.Interfaces.Common.AbstractModule4;
using Navigator.Interfaces.Common.AbstractModule5;
using Navigator.Interfaces.Common.AbstractModule6;
using Common;
using System.Xml.XPath;

namespace Navigator.Common
{
    /// <summary>
    /// This will be used by other function in order to convert pipe delimited data to excel, CSV or xml
    /// </summary>
    public partial class Convertor
    {
        #region Method

        /// <summary>
        /// Create the ISO 59854x files from a CSV file.
        /// </summary>
        /// <param name="csvFile"></param>
        /// <param name="OutputFile"></param>
        /// <param name="oResult"></param>
        /// <param name="bUpload"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Create59854xFileISO(string csvFile, string OutputFile, ref OperationResult oResult, bool bUpload)
        {
            List<string> paperFiles = null;
            string workFolder = string.Empty;
            StringBuilder errorBuilder = null;
            Hashtable _csvHashedRecordCounts = null, _csvHashedEFTFiles = null, _csvHashedPaperFiles = null, _csvHashedEFTFileCount = null, _csvHashedPaperFileCount = null;
            CsvIsoDS.CsvIsoRow csvRow = null;
            bool isEFT = false, isPAPER = false;
            int recordNo = 0;
            string eftFile = string.Empty, paperFile = string.Empty;
            int totalValue = 0, remainder = 0;
            long fileCount = 0;
            IsoFileWriter isoWriter = null;

            try
            {
                // This empty data set is replaced by the one FillCsvIsoDataSet returns.
                CsvIsoDS _csvIsoDS = new CsvIsoDS();
                string[] csvInputLine = File.ReadAllLines(csvFile);

                //Work folder.....
                if (bUpload)
                {
                    workFolder = Path.Combine(Configuration.Instance.UploadFolder, StringTable.Get(29074));
                }
                else
                {
                    // Outside upload mode the work folder is a dated folder under the output
                    // folder; in upload mode it is a fixed subfolder of the upload folder used for
                    // staging.
                    workFolder = string.Concat(Configuration.Instance.OutputFolder, StringTable.Get(29092), DateTime.Now.ToString(StringTable.Get(29098)), StringTable.Get(29118));
                }

                if (!Directory.Exists(workFolder))
                    Directory.CreateDirectory(workFolder);

                errorBuilder = new StringBuilder();
                // Validation problems are gathered into errorBuilder; oResult.Success decides
                // whether any output files are written.
                _csvIsoDS = FillCsvIsoDataSet(csvInputLine, ref oResult, ref errorBuilder, false, null);

                if (oResult.Success)
                {
                    if (_csvIsoDS.CsvIso.Rows.Count > 0)
                    {
                        _csvHashedRecordCounts = new Hashtable();
                        _csvHashedEFTFiles = new Hashtable();
                        _csvHashedPaperFiles = new Hashtable();
                        _csvHashedEFTFileCount = new Hashtable();
                        _csvHashedPaperFileCount = new Hashtable();

                        for (int recCounter = 0; recCounter < _csvIsoDS.CsvIso.Rows.Count; recCounter++)
                        {
                            csvRow = (CsvIsoDS.CsvIsoRow)_csvIsoDS.CsvIso.Rows[recCounter];

                            isEFT = IsEFTPresent(csvRow);
                            isPAPER = IsPaperPresent(csvRow);
                            recordNo = csvRow.RecordNo;
                            eftFile = string.Empty;
                            paperFile = string.Empty;

                            #region EFT file name.....

                            // EFT and paper keys share one record-count table, so the two keys
                            // must never be equal or their counts would merge and batches would
                            // roll over early.
                            if (_csvHashedRecordCounts.ContainsKey(csvRow.EFTKey))
                            {
                                _csvHashedRecordCounts[csvRow.EFTKey] = Convert.ToInt32(_csvHashedRecordCounts[csvRow.EFTKey]) + 1;
                                totalValue = Convert.ToInt32(_csvHashedRecordCounts[csvRow.EFTKey]);

                                // Ceiling of totalValue / 50, e.g. 120 records give 2 remainder
                                // 20, so 3 files. The result is not read below; the split is
                                // decided by IsNewFileRequired.
                                fileCount = Math.DivRem(totalValue, 50, out remainder);
                                if (remainder > 0)
                                    fileCount++;

                                // When a new batch is due the key's file name is replaced with a
                                // freshly timestamped one; later rows for the key go there, and
                                // the file count for the key goes up by one.
                                if (IsNewFileRequired(totalValue, Convert.ToInt32(_csvHashedEFTFileCount[csvRow.EFTKey])))
                                {
                                    _csvHashedEFTFiles[csvRow.EFTKey] = string.Concat(csvRow.EFTKey, StringTable.Get(29142), DateTime.Now.ToString(StringTable.Get(29148)), StringTable.Get(29170));
                                    _csvHashedEFTFileCount[csvRow.EFTKey] = Convert.ToInt32(_csvHashedEFTFileCount[csvRow.EFTKey]) + 1;
                                }
                            }
                            else
                            {
                                // First row for this key: its count starts at 1 and its first file
                                // name is stamped with the current time.
                                _csvHashedRecordCounts.Add(csvRow.EFTKey, 1);
                                _csvHashedEFTFiles.Add(csvRow.EFTKey, string.Concat(csvRow.EFTKey, StringTable.Get(29182), DateTime.Now.ToString(StringTable.Get(29188)), StringTable.Get(29210)));
                                _csvHashedEFTFileCount.Add(csvRow.EFTKey, 1);
                            }

                            // Every row gets an EFT file name, even when isEFT is false, because
                            // the paper-file map below is keyed by this name.
                            eftFile = _csvHashedEFTFiles[csvRow.EFTKey].ToString();

                            #endregion

                            #region Paper file name.....

                            // Paper rows are counted under PaperKey with the same batching rules
                            // as EFT, but only when the row has paper data.
                            if (isPAPER)
                            {
                                if (_csvHashedRecordCounts.ContainsKey(csvRow.PaperKey))
                                {
                                    _csvHashedRecordCounts[csvRow.PaperKey] = Convert.ToInt32(_csvHashedRecordCounts[csvRow.PaperKey]) + 1;
                                    totalValue = Convert.ToInt32(_csvHashedRecordCounts[csvRow.PaperKey]);

                                    fileCount = Math.DivRem(totalValue, 50, out remainder);
                                    if (remainder > 0)
                                        fileCount++;

                                    if (IsNewFileRequired(totalValue, Convert.ToInt32(_csvHashedPaperFileCount[csvRow.PaperKey])))
                                    {
                                        _csvHashedPaperFiles[csvRow.PaperKey] = string.Concat(csvRow.PaperKey, StringTable.Get(29222), DateTime.Now.ToString(StringTable.Get(29228)), StringTable.Get(29250));
                                        _csvHashedPaperFileCount[csvRow.PaperKey] = Convert.ToInt32(_csvHashedPaperFileCount[csvRow.PaperKey]) + 1;
                                    }
                                }
                                else
                                {
                                    _csvHashedRecordCounts.Add(csvRow.PaperKey, 1);
                                    _csvHashedPaperFiles.Add(csvRow.PaperKey, string.Concat(csvRow.PaperKey, StringTable.Get(29262), DateTime.Now.ToString(StringTable.Get(29268)), StringTable.Get(29290)));
                                    _csvHashedPaperFileCount.Add(csvRow.PaperKey, 1);
                                }

                                paperFile = _csvHashedPaperFiles[csvRow.PaperKey].ToString();
                            }

                            #endregion

                            // A writer is built per row from that row's FileFormat, so rows in one
                            // file may use different formats.
                            isoWriter = CreateIsoWriter(GetIsoFormat(csvRow.FileFormat));

                            #region To Uploading folders..........

                            if (bUpload)
                            {
                                if (isEFT)
                                {
                                    // In upload mode each row is appended to its batch file inside
                                    // the staging folder, which is only moved on after all rows
                                    // are written.
                                    isoWriter.CreateEFTFile(recordNo, workFolder + StringTable.Get(29302) + eftFile, false);
                                    // Records which source file produced this output file, so the
                                    // source can be found from the output file name later.
                                    CSVDetailHash.Instance.Items[eftFile] = csvFile;

                                    // Each output file name is added to the result message only
                                    // once, however many rows it holds.
                                    if (!oResult.Message.Contains(eftFile))
                                        oResult.Set(oResult.Message + StringTable.Get(29308) + eftFile);
                                }

                                if (isPAPER)
                                {
                                    isoWriter.CreatePaperFile(recordNo, workFolder + StringTable.Get(29314) + paperFile, false);

                                    if (!oResult.Message.Contains(paperFile))
                                        oResult.Set(oResult.Message + StringTable.Get(29320) + paperFile);

                                    // Links each paper file to its EFT file name; one EFT file can
                                    // collect several paper file names, and a name is added again
                                    // for each paper row.
                                    CSVDetailHash.Instance.Items[paperFile] = csvFile;

                                    //Add the value in Hash, if it is not available.....
                                    if (CSV59854xHash.Instance.Items.ContainsKey(eftFile))
                                    {
                                        paperFiles = (List<string>)CSV59854xHash.Instance.Items[eftFile];
                                        paperFiles.Add(paperFile);
                                    }
                                    else
                                    {
                                        paperFiles = new List<string>();
                                        paperFiles.Add(paperFile);
                                        CSV59854xHash.Instance.Items[eftFile] = paperFiles;
                                    }
                                }
                            }
                            else
                            {
                                // Outside upload mode all EFT and paper rows go to the single
                                // OutputFile passed in, with no batching.
                                if (isEFT)
                                    isoWriter.CreateEFTFile(recordNo, OutputFile, false);

                                if (isPAPER)
                                    isoWriter.CreatePaperFile(recordNo, OutputFile, false);
                            }

                            #endregion
                        }

                        #region Backup and move the uploaded files.....

                        // Backup and move happen only after every row is written, so no partly
                        // written batch leaves the staging folder.
                        if (bUpload)
                        {
                            string backupFolder = string.Concat(Configuration.Instance.BackupFolder, StringTable.Get(29326), DateTime.Now.ToString(StringTable.Get(29332)), StringTable.Get(29352));
                            if (!Directory.Exists(backupFolder))
                                Directory.CreateDirectory(backupFolder);

                            // The source file is copied, not moved, into a dated backup folder.
                            CopyFileToFolder(backupFolder, csvFile, Path.GetFileName(csvFile));

                            if (!oResult.Message.Contains(backupFolder))
                                oResult.Set(string.Concat(new string[] { oResult.Message, StringTable.Get(29376), csvFile, StringTable.Get(29402), backupFolder }));

                            // Only staged files matching the pattern are moved up to the upload
                            // folder.
                            string[] uploadFiles = Directory.GetFiles(workFolder, StringTable.Get(29440));
                            // Walks the list from the end, so the files are moved in reverse order
                            // of the listing.
                            for (int fileIndex = uploadFiles.Length - 1; fileIndex >= 0; fileIndex--)
                            {
                                GenericFunctions.Instance.MoveFile(Configuration.Instance.UploadFolder, uploadFiles[fileIndex]);
                            }
                        }

                        #endregion
                    }

                    #region Write the error file.....

                    // The error report is written even when validation succeeded, since some rows
                    // may have been rejected while the rest were processed.
                    if (errorBuilder.ToString() != string.Empty)
                    {
                        StringBuilder errorFileBuilder = new StringBuilder();
                        // The first input line is repeated at the top of the report;
                        // File.ReadAllLines gives an empty array for an empty file, so this line
                        // needs at least one input line.
                        errorFileBuilder.Append(csvInputLine[0].ToString());
                        errorFileBuilder.AppendLine();
                        errorFileBuilder.Append(errorBuilder.ToString());
                        errorFileBuilder.AppendLine();

                        string errorFolder = string.Concat(Configuration.Instance.OutputFolder, StringTable.Get(29452), DateTime.Now.ToString(StringTable.Get(29458)), StringTable.Get(29478));
                        if (!Directory.Exists(errorFolder))
                            Directory.CreateDirectory(errorFolder);

                        // Report name is the source file name, two dated parts and the source
                        // extension, so reruns on another day or time make a new report rather
                        // than overwrite.
                        string[] errorFileParts = new string[6];
                        errorFileParts[0] = Path.GetFileNameWithoutExtension(csvFile.ToString());
                        errorFileParts[1] = StringTable.Get(29508);
                        errorFileParts[2] = DateTime.Now.ToString(StringTable.Get(29514));
                        errorFileParts[3] = StringTable.Get(29534);
                        errorFileParts[4] = DateTime.Now.ToString(StringTable.Get(29540));
                        errorFileParts[5] = Path.GetExtension(csvFile.ToString());
                        string errorFileName = string.Concat(errorFileParts);

                        File.WriteAllText(errorFolder + StringTable.Get(29562) + errorFileName, errorFileBuilder.ToString());
                        errorBuilder = null;

                        // The report's folder and name are added to the result message so the
                        // caller can find it.
                        oResult.Set(string.Concat(new string[] { oResult.Message, StringTable.Get(29568), errorFolder, StringTable.Get(29670), errorFileName }));
                    }

                    #endregion
                }
                else
                {
                    #region Backup the failed file.....

                    // When validation fails in upload mode the source is copied to a dated failed
                    // folder and nothing is staged or moved.
                    if (bUpload)
                    {
                        string failedFolder = string.Concat(Configuration.Instance.BackupFolder, StringTable.Get(29676), DateTime.Now.ToString(StringTable.Get(29682)), StringTable.Get(29702));
                        if (!Directory.Exists(failedFolder))
                            Directory.CreateDirectory(failedFolder);

                        CopyFileToFolder(failedFolder, csvFile, Path.GetFileName(csvFile));

                        if (!oResult.Message.Contains(failedFolder))
                            oResult.Set(string.Concat(new string[] { oResult.Message, StringTable.Get(29734), csvFile, StringTable.Get(29760), failedFolder }));
                    }

                    #endregion

                    #region Write the error file.....

                    // The error report is written the same way on failure, with the first input
                    // line as its header.
                    if (errorBuilder.ToString() != string.Empty)
                    {
                        StringBuilder errorFileBuilder = new StringBuilder();
                        errorFileBuilder.Append(csvInputLine[0].ToString());
                        errorFileBuilder.AppendLine();
                        errorFileBuilder.Append(errorBuilder.ToString());
                        errorFileBuilder.AppendLine();

                        string errorFolder = string.Concat(Configuration.Instance.OutputFolder, StringTable.Get(29798), DateTime.Now.ToString(StringTable.Get(29804)), StringTable.Get(29824));
                        if (!Directory.Exists(errorFolder))
                            Directory.CreateDirectory(errorFolder);

                        string[] errorFileParts = new string[6];
                        errorFileParts[0] = Path.GetFileNameWithoutExtension(csvFile.ToString());
                        errorFileParts[1] = StringTable.Get(29854);
                        errorFileParts[2] = DateTime.Now.ToString(StringTable.Get(29860));
                        errorFileParts[3] = StringTable.Get(29880);
                        errorFileParts[4] = DateTime.Now.ToString(StringTable.Get(29886));
                        errorFileParts[5] = Path.GetExtension(csvFile.ToString());
                        string errorFileName = string.Concat(errorFileParts);

                        File.WriteAllText(errorFolder + StringTable.Get(29908) + errorFileName, errorFileBuilder.ToString());
                        errorBuilder = null;

                        oResult.Set(string.Concat(new string[] { oResult.Message, StringTable.Get(29914), errorFolder, StringTable.Get(30016), errorFileName }));
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception marks the whole run failed and replaces the message with the
                // exception text, so notes added earlier about staged files or backups are lost.
                oResult.Set(false);
                oResult.Set(ex.Message);
            }
        }
        #endregion
    }
}
