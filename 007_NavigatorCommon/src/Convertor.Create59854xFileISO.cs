/*
 * Reads a comma separated file, turns it into CsvIso rows through ConvertToCSV and writes each row
 * through its own IsoFileWriter as an EFT (54X) file, a paper (598) file, or both. In upload mode,
 * rows are spread over generated file names in a work folder. Per-name hashtables track those
 * names, and the results are recorded in the CSVDetailHash and CSV59854xHash singletons. The files
 * are then moved into the upload folder and the input is copied to a history folder. Otherwise
 * every row goes to the single OutputFile, and conversion errors always go to a timestamped error
 * file whose path is added to oResult.Message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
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
            // These are declared outside the try block and reset or reassigned for each row inside
            // the loop.
            List<string> paperFiles = null;
            string workFolder = string.Empty;
            StringBuilder errorBuilder = null;
            // All five tables are keyed by the base file name taken from the row. They hold the
            // record count per name, the current EFT and paper output names, and the number of
            // output files started for each name.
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
                // This empty data set is replaced by the one ConvertToCSV returns.
                CsvIsoDS _csvIsoDS = new CsvIsoDS();
                // The whole input is read at once, and its first line is later reused as the
                // header of the error file.
                string[] csvInputLine = File.ReadAllLines(csvFile);

                //Work folder.....
                if (bUpload)
                {
                    // In upload mode the work folder sits under the configured upload folder, and
                    // the generated files are moved from it once every row has been written.
                    workFolder = Path.Combine(Configuration.Instance.UploadFolder, HiddenStrings.StringTable.GetString(29074));
                }
                else
                {
                    // In other modes the folder name includes the current time, so each run gets a
                    // separate folder under the output path.
                    workFolder = string.Concat(Configuration.Instance.OutputFolderPath, HiddenStrings.StringTable.GetString(29092), DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29098)), HiddenStrings.StringTable.GetString(29118));
                }

                if (!Directory.Exists(workFolder))
                    Directory.CreateDirectory(workFolder);

                errorBuilder = new StringBuilder();
                // Each line is split on commas with no quote handling. oResult and errorBuilder
                // are passed by ref, so ConvertToCSV can set the success flag and add error text
                // that the branches below read.
                _csvIsoDS = ConvertToCSV(Array.ConvertAll(csvInputLine, line => line.Split(',')), ref oResult, ref errorBuilder, false, null);

                // Success decides between generating files and backing up the input as failed; the
                // error file is written on either path.
                if (oResult.Success)
                {
                    // With zero rows no files are generated, but any error text is still written
                    // out below.
                    if (_csvIsoDS.CsvIso.Rows.Count > 0)
                    {
                        _csvHashedRecordCounts = new Hashtable();
                        _csvHashedEFTFiles = new Hashtable();
                        _csvHashedPaperFiles = new Hashtable();
                        _csvHashedEFTFileCount = new Hashtable();
                        _csvHashedPaperFileCount = new Hashtable();

                        // Rows are handled in data set order, so the running counts and the points
                        // where new names are made follow the order of the input.
                        for (int recCounter = 0; recCounter < _csvIsoDS.CsvIso.Rows.Count; recCounter++)
                        {
                            csvRow = (CsvIsoDS.CsvIsoRow)_csvIsoDS.CsvIso.Rows[recCounter];

                            // Create54X and Create598 choose which outputs this row gets, and both
                            // can be true.
                            isEFT = csvRow.Create54X;
                            isPAPER = csvRow.Create598;
                            recordNo = csvRow.RecordNo;
                            eftFile = string.Empty;
                            paperFile = string.Empty;

                            #region EFT file name.....

                            // The first row for a base name starts its count at 1 and its file-set
                            // count at 1, and builds a name from the base name, table strings and
                            // the current time. Each later row adds one to the count and asks
                            // CreateNewFileSet whether to start a new name. For example, the third
                            // row for a name calls CreateNewFileSet(3, 1).
                            if (_csvHashedRecordCounts.ContainsKey(csvRow.FileName54X))
                            {
                                _csvHashedRecordCounts[csvRow.FileName54X] = Convert.ToInt32(_csvHashedRecordCounts[csvRow.FileName54X]) + 1;
                                totalValue = Convert.ToInt32(_csvHashedRecordCounts[csvRow.FileName54X]);

                                fileCount = Math.DivRem(totalValue, 50, out remainder);
                                if (remainder > 0)
                                    fileCount++;

                                if (CreateNewFileSet(totalValue, Convert.ToInt32(_csvHashedEFTFileCount[csvRow.FileName54X])))
                                {
                                    // A new name is built with the current time, and the set count
                                    // goes up, so later rows for this base name write to the new
                                    // file.
                                    _csvHashedEFTFiles[csvRow.FileName54X] = string.Concat(csvRow.FileName54X, HiddenStrings.StringTable.GetString(29142), DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29148)), HiddenStrings.StringTable.GetString(29170));
                                    _csvHashedEFTFileCount[csvRow.FileName54X] = Convert.ToInt32(_csvHashedEFTFileCount[csvRow.FileName54X]) + 1;
                                }
                            }
                            else
                            {
                                _csvHashedRecordCounts.Add(csvRow.FileName54X, 1);
                                _csvHashedEFTFiles.Add(csvRow.FileName54X, string.Concat(csvRow.FileName54X, HiddenStrings.StringTable.GetString(29182), DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29188)), HiddenStrings.StringTable.GetString(29210)));
                                _csvHashedEFTFileCount.Add(csvRow.FileName54X, 1);
                            }

                            // The EFT name is worked out for every row, even when Create54X is
                            // false, because the paper branch below also uses it as its key in
                            // CSV59854XHash.
                            eftFile = _csvHashedEFTFiles[csvRow.FileName54X].ToString();

                            #endregion

                            #region Paper file name.....

                            if (isPAPER)
                            {
                                // The record count table is shared with the EFT names, so a paper
                                // base name equal to an EFT base name adds to the same running
                                // count.
                                if (_csvHashedRecordCounts.ContainsKey(csvRow.FileName598))
                                {
                                    _csvHashedRecordCounts[csvRow.FileName598] = Convert.ToInt32(_csvHashedRecordCounts[csvRow.FileName598]) + 1;
                                    totalValue = Convert.ToInt32(_csvHashedRecordCounts[csvRow.FileName598]);

                                    fileCount = Math.DivRem(totalValue, 50, out remainder);
                                    if (remainder > 0)
                                        fileCount++;

                                    if (CreateNewFileSet(totalValue, Convert.ToInt32(_csvHashedPaperFileCount[csvRow.FileName598])))
                                    {
                                        _csvHashedPaperFiles[csvRow.FileName598] = string.Concat(csvRow.FileName598, HiddenStrings.StringTable.GetString(29222), DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29228)), HiddenStrings.StringTable.GetString(29250));
                                        _csvHashedPaperFileCount[csvRow.FileName598] = Convert.ToInt32(_csvHashedPaperFileCount[csvRow.FileName598]) + 1;
                                    }
                                }
                                else
                                {
                                    _csvHashedRecordCounts.Add(csvRow.FileName598, 1);
                                    _csvHashedPaperFiles.Add(csvRow.FileName598, string.Concat(csvRow.FileName598, HiddenStrings.StringTable.GetString(29262), DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29268)), HiddenStrings.StringTable.GetString(29290)));
                                    _csvHashedPaperFileCount.Add(csvRow.FileName598, 1);
                                }

                                paperFile = _csvHashedPaperFiles[csvRow.FileName598].ToString();
                            }

                            #endregion

                            // A fresh writer is built from each row, so no writer state carries
                            // over between rows.
                            isoWriter = new IsoFileWriter(csvRow);

                            #region To Uploading folders..........

                            // In upload mode each output goes to its generated name inside the
                            // work folder. The input path is recorded against that name in
                            // CSVDetailHash, and each name is added to the message only once
                            // because of the Contains check.
                            if (bUpload)
                            {
                                if (isEFT)
                                {
                                    isoWriter.CreateEFTFile(recordNo, workFolder + HiddenStrings.StringTable.GetString(29302) + eftFile, false);
                                    CSVDetailHash.Instance.CSVDetailsHash[eftFile] = csvFile;

                                    if (!oResult.Message.Contains(eftFile))
                                        oResult.Message = oResult.Message + HiddenStrings.StringTable.GetString(29308) + eftFile;
                                }

                                if (isPAPER)
                                {
                                    isoWriter.CreatePaperFile(recordNo, workFolder + HiddenStrings.StringTable.GetString(29314) + paperFile, false);

                                    if (!oResult.Message.Contains(paperFile))
                                        oResult.Message = oResult.Message + HiddenStrings.StringTable.GetString(29320) + paperFile;

                                    CSVDetailHash.Instance.CSVDetailsHash[paperFile] = csvFile;

                                    //Add the value in Hash, if it is not available.....
                                    if (CSV59854xHash.Instance.CSV59854XHash.Contains(eftFile))
                                    {
                                        paperFiles = (List<string>)CSV59854xHash.Instance.CSV59854XHash[eftFile];
                                        paperFiles.Add(paperFile);
                                    }
                                    else
                                    {
                                        paperFiles = new List<string>();
                                        paperFiles.Add(paperFile);
                                        CSV59854xHash.Instance.CSV59854XHash[eftFile] = paperFiles;
                                    }
                                }
                            }
                            else
                            {
                                // Outside upload mode, every row writes to the same OutputFile,
                                // and no entries are made in the shared hashes.
                                if (isEFT)
                                    isoWriter.CreateEFTFile(recordNo, OutputFile, false);

                                if (isPAPER)
                                    isoWriter.CreatePaperFile(recordNo, OutputFile, false);
                            }

                            #endregion
                        }

                        #region Backup and move the uploaded files.....

                        // This runs only after all rows are written. The input is copied to a
                        // timestamped history folder, and then the generated files are moved to
                        // the upload folder.
                        if (bUpload)
                        {
                            string backupFolder = string.Concat(Configuration.Instance.UploadHistoryFolder, HiddenStrings.StringTable.GetString(29326), DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29332)), HiddenStrings.StringTable.GetString(29352));
                            if (!Directory.Exists(backupFolder))
                                Directory.CreateDirectory(backupFolder);

                            CreateOutputFile(backupFolder, csvFile, Path.GetFileName(csvFile));

                            // The Contains check keeps the backup note from being added twice when
                            // the folder path is already in the message.
                            if (!oResult.Message.Contains(backupFolder))
                                oResult.Message = string.Concat(new string[] { oResult.Message, HiddenStrings.StringTable.GetString(29376), csvFile, HiddenStrings.StringTable.GetString(29402), backupFolder });

                            // Only files matching the pattern from the string table are moved. The
                            // loop walks the array from its last entry to its first.
                            string[] uploadFiles = Directory.GetFiles(workFolder, HiddenStrings.StringTable.GetString(29440));
                            for (int fileIndex = uploadFiles.Length - 1; fileIndex >= 0; fileIndex--)
                            {
                                GenericFunctions.Instance.MoveFile(Configuration.Instance.UploadFolder, uploadFiles[fileIndex]);
                            }
                        }

                        #endregion
                    }

                    #region Write the error file.....

                    // Errors gathered during conversion are written even when some rows succeeded.
                    if (errorBuilder.ToString() != string.Empty)
                    {
                        StringBuilder errorFileBuilder = new StringBuilder();
                        // The error file repeats the input's first line before the error text, so
                        // it keeps the same header layout as the input.
                        errorFileBuilder.Append(csvInputLine[0].ToString());
                        errorFileBuilder.AppendLine();
                        errorFileBuilder.Append(errorBuilder.ToString());
                        errorFileBuilder.AppendLine();

                        string errorFolder = string.Concat(Configuration.Instance.OutputFolderPath, HiddenStrings.StringTable.GetString(29452), DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29458)), HiddenStrings.StringTable.GetString(29478));
                        if (!Directory.Exists(errorFolder))
                            Directory.CreateDirectory(errorFolder);

                        // The name is built from the input's base name, a table string, a
                        // formatted time, another table string, a second formatted time and the
                        // input's extension, in that order.
                        string[] errorFileParts = new string[6];
                        errorFileParts[0] = Path.GetFileNameWithoutExtension(csvFile.ToString());
                        errorFileParts[1] = HiddenStrings.StringTable.GetString(29508);
                        errorFileParts[2] = DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29514));
                        errorFileParts[3] = HiddenStrings.StringTable.GetString(29534);
                        errorFileParts[4] = DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29540));
                        errorFileParts[5] = Path.GetExtension(csvFile.ToString());
                        string errorFileName = string.Concat(errorFileParts);

                        File.WriteAllText(errorFolder + HiddenStrings.StringTable.GetString(29562) + errorFileName, errorFileBuilder.ToString());
                        // The builder is dropped once its text is on disk, and only the folder and
                        // file name are reported in the message.
                        errorBuilder = null;

                        oResult.Message = string.Concat(new string[] { oResult.Message, HiddenStrings.StringTable.GetString(29568), errorFolder, HiddenStrings.StringTable.GetString(29670), errorFileName });
                    }

                    #endregion
                }
                else
                {
                    #region Backup the failed file.....

                    // When conversion fails in upload mode, the input is copied to a separate
                    // history folder and no ISO files are generated.
                    if (bUpload)
                    {
                        string failedFolder = string.Concat(Configuration.Instance.UploadHistoryFolder, HiddenStrings.StringTable.GetString(29676), DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29682)), HiddenStrings.StringTable.GetString(29702));
                        if (!Directory.Exists(failedFolder))
                            Directory.CreateDirectory(failedFolder);

                        // The input file is copied to the failed folder by CreateOutputFile, and
                        // its path and the folder are added to the message once.
                        CreateOutputFile(failedFolder, csvFile, Path.GetFileName(csvFile));

                        if (!oResult.Message.Contains(failedFolder))
                            oResult.Message = string.Concat(new string[] { oResult.Message, HiddenStrings.StringTable.GetString(29734), csvFile, HiddenStrings.StringTable.GetString(29760), failedFolder });
                    }

                    #endregion

                    #region Write the error file.....

                    // The same error file steps as on the success path run here, using their own
                    // table strings for the folder and name parts.
                    if (errorBuilder.ToString() != string.Empty)
                    {
                        StringBuilder errorFileBuilder = new StringBuilder();
                        errorFileBuilder.Append(csvInputLine[0].ToString());
                        errorFileBuilder.AppendLine();
                        errorFileBuilder.Append(errorBuilder.ToString());
                        errorFileBuilder.AppendLine();

                        // The error folder name also includes the current time, so runs in
                        // different time slots write into separate folders.
                        string errorFolder = string.Concat(Configuration.Instance.OutputFolderPath, HiddenStrings.StringTable.GetString(29798), DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29804)), HiddenStrings.StringTable.GetString(29824));
                        if (!Directory.Exists(errorFolder))
                            Directory.CreateDirectory(errorFolder);

                        string[] errorFileParts = new string[6];
                        errorFileParts[0] = Path.GetFileNameWithoutExtension(csvFile.ToString());
                        errorFileParts[1] = HiddenStrings.StringTable.GetString(29854);
                        errorFileParts[2] = DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29860));
                        errorFileParts[3] = HiddenStrings.StringTable.GetString(29880);
                        errorFileParts[4] = DateTime.Now.ToString(HiddenStrings.StringTable.GetString(29886));
                        errorFileParts[5] = Path.GetExtension(csvFile.ToString());
                        string errorFileName = string.Concat(errorFileParts);

                        File.WriteAllText(errorFolder + HiddenStrings.StringTable.GetString(29908) + errorFileName, errorFileBuilder.ToString());
                        errorBuilder = null;

                        // The folder and file name of the error file are added to whatever the
                        // failed conversion already put in the message.
                        oResult.Message = string.Concat(new string[] { oResult.Message, HiddenStrings.StringTable.GetString(29914), errorFolder, HiddenStrings.StringTable.GetString(30016), errorFileName });
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception marks the whole operation as failed and replaces the message built
                // so far. Files already written or moved before the exception stay where they are.
                oResult.Success = false;
                oResult.Message = ex.Message;
            }
        }
        #endregion
    }
}
