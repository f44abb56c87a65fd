/*
 * Converts a CSV file into ISO 54x record files, either for upload or into one given output file,
 * and reports what it wrote through the caller's OperationResult. The CSV is first parsed into a
 * CsvIsoDS dataset, and each row is then routed by its 54x file name. Rows with no such name go to
 * an exception file, and the rest are grouped under save-file names that change every 50 records.
 * In upload mode it also writes a timestamped upload file and records each save file against its
 * source CSV in the CSVDetailHash store. Parse errors collected along the way go to a separate
 * error file headed by the CSV's first line, and any exception ends in a failed result.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Entry point for the conversion. When bUpload is true, records go to save files under the
        /// upload location. When it is false, records go to OutputFile. oResult is updated in
        /// place: messages are appended as files are produced, and success is cleared only when an
        /// exception is caught.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Create54xFileISO(string csvFile, string OutputFile, ref global::Common.OperationResult oResult, bool bUpload)
        {
            // The whole body runs only when this check against the subscribed functionality
            // passes; otherwise the method returns and leaves oResult untouched.
            if (HiddenStrings.StringTable.Check(144, (int)LicenseConstants.Instance.SubscribedFunctionality))
            {
                try
                {
                    #region Local Variables

                    var datadef = new CsvIsoDS();
                    // Every line of the CSV is kept. Element 0 is reused later as the header line
                    // for the exception and error files.
                    string[] arrData = (string[])ReadAllLines(csvFile);
                    var Location = string.Empty;
                    StringBuilder sbErrors;

                    #endregion Local Variables

                    // In upload mode, Location is the folder that save-file paths are built from.
                    // Otherwise it is a timestamped path under the error location, and the only
                    // use it gets below is this deletion.
                    if (bUpload == true)
                    {
                        Location = GetUploadLocation(Configuration.Instance);
                    }
                    else
                    {
                        Location = Concat(GetErrorLocation(Configuration.Instance), HiddenStrings.StringTable.GetString(31384), GetNow().ToString(HiddenStrings.StringTable.GetString(31390)), HiddenStrings.StringTable.GetString(31410));
                    }
                    // Any file already at Location is removed so this run starts from an empty
                    // target.
                    if (!IsNullOrEmpty(Location))
                    {
                        DeleteFile(Location);
                    }
                    sbErrors = new StringBuilder();

                    #region Read CSV file

                    // Parsing fills sbErrors with rejected content and sets oResult's success
                    // flag. That flag decides which of the two branches below runs.
                    datadef = CsvToFunctionalData(arrData, ref oResult, ref sbErrors, false, null);

                    #endregion Read CSV file

                    if (GetResultSuccess(oResult))
                    {
                        // With zero parsed rows, the record loop and the upload file are both
                        // skipped. The error file can still be written.
                        if (GetCollectionCount(GetRows(GetCsvIsoTable(datadef))) > 0)
                        {
                            // All three tables are keyed by the row's 54x file name. One holds the
                            // records seen so far, one the current save-file name, and one how
                            // many save files have been started for that name.
                            var htNoOfRecords = new Hashtable();
                            var htSaveFiles = new Hashtable();
                            var htNoOfFiles = new Hashtable();
                            var prefix = 0;

                            // The row count is re-read on every pass, so the loop walks the parsed
                            // rows in their stored order.
                            while (prefix < GetCollectionCount(GetRows(GetCsvIsoTable(datadef))))
                            {
                                var csvRow = (CsvIsoDS.CsvIsoRow)GetRowAt(GetRows(GetCsvIsoTable(datadef)), prefix);
                                // The count below is updated whether or not this flag is set, but
                                // a record is written only when it is true. Skipped rows still
                                // take a slot in the current batch of 50.
                                var newFile = GetCreate54X(csvRow);
                                var recordNumber = GetRecordNo(csvRow);

                                // An empty 54x file name marks the row as an exception. In upload
                                // mode its raw content is appended to an exception file beside the
                                // application; in non-upload mode the row is dropped.
                                if (Equals(GetFileName54X(csvRow), ""))
                                {
                                    #region Write exception record

                                    if (bUpload == true)
                                    {
                                        var ErrLocation = GetApplicationPath();
                                        var writeHeader = false;
                                        var ErrFileName = Concat(ErrLocation, HiddenStrings.StringTable.GetString(31434), GetPathFileName(csvFile));
                                        // The header is written only when the exception file does
                                        // not exist yet. Later rows and later runs on the same CSV
                                        // name then append below one header.
                                        if (!FileExists(ErrFileName))
                                        {
                                            writeHeader = true;
                                        }
                                        // Opening in Append mode creates the file if it is
                                        // missing. The stream is closed again before AppendText
                                        // reopens the file for writing.
                                        var fsError = new FileStream(ErrFileName, FileMode.Append, FileAccess.Write, FileShare.None);
                                        CloseStream(fsError);
                                        fsError = null;
                                        var swError = AppendText(ErrFileName);
                                        if (writeHeader)
                                        {
                                            WriteLine(swError, arrData[0]);
                                        }
                                        WriteLine(swError, GetRowContent(csvRow));
                                        CloseWriter(swError);
                                    }

                                    #endregion Write exception record
                                }
                                else
                                {
                                    #region Update Number of records count

                                    // Batching rule: the file count is the record count divided by
                                    // 50, rounded up. For example, record 50 gives 1 with
                                    // remainder 0, so no new file. Record 51 gives 1 with
                                    // remainder 1, rounded up to 2, which exceeds the stored 1. A
                                    // new timestamped save-file name is then made and the stored
                                    // count rises to 2.
                                    if (HashtableContains(htNoOfRecords, GetFileName54X(csvRow)))
                                    {
                                        HashtableSet(htNoOfRecords, GetFileName54X(csvRow), ToInt32(HashtableGet(htNoOfRecords, GetFileName54X(csvRow))) + 1);
                                        var NoOfRecords = ToInt32(HashtableGet(htNoOfRecords, GetFileName54X(csvRow)));
                                        int remainder;
                                        var NoOfFiles = Math.DivRem(NoOfRecords, 50, out remainder);
                                        if (remainder > 0)
                                        {
                                            NoOfFiles++;
                                        }
                                        if (NoOfFiles > ToInt32(HashtableGet(htNoOfFiles, GetFileName54X(csvRow))))
                                        {
                                            HashtableSet(htSaveFiles, GetFileName54X(csvRow), Concat(GetFileName54X(csvRow), HiddenStrings.StringTable.GetString(31440), GetNow().ToString(HiddenStrings.StringTable.GetString(31446)), HiddenStrings.StringTable.GetString(31468)));
                                            HashtableSet(htNoOfFiles, GetFileName54X(csvRow), ToInt32(HashtableGet(htNoOfFiles, GetFileName54X(csvRow))) + 1);
                                        }
                                    }
                                    else
                                    {
                                        // The first record for a file name starts its count at 1
                                        // and creates its first save-file name.
                                        HashtableAdd(htNoOfRecords, GetFileName54X(csvRow), 1);
                                        HashtableAdd(htSaveFiles, GetFileName54X(csvRow), Concat(GetFileName54X(csvRow), HiddenStrings.StringTable.GetString(31480), GetNow().ToString(HiddenStrings.StringTable.GetString(31486)), HiddenStrings.StringTable.GetString(31508)));
                                        HashtableAdd(htNoOfFiles, GetFileName54X(csvRow), 1);
                                    }

                                    #endregion Update Number of records count

                                    var SaveFileName = ObjectToString(HashtableGet(htSaveFiles, GetFileName54X(csvRow)));
                                    // The row's raw content is split on commas into the fields
                                    // passed to WriteIsoRecord. No quoted-field handling is done
                                    // here.
                                    var recordKind = ((string)GetRowContent(csvRow)).Split(',');

                                    if (bUpload == true)
                                    {
                                        if (newFile)
                                        {
                                            // Each save-file name is added to the result message
                                            // at most once, however many records go to it. The
                                            // save file is also mapped to the source CSV in the
                                            // shared detail store.
                                            WriteIsoRecord(recordKind, recordNumber, Concat(Location, HiddenStrings.StringTable.GetString(31520), SaveFileName), false);
                                            if (!MessageContains(GetResultMessage(oResult), SaveFileName))
                                            {
                                                SetResultMessage(oResult, Concat(GetResultMessage(oResult), HiddenStrings.StringTable.GetString(31526), SaveFileName));
                                            }
                                            StoreAdd(GetCSVDetailsHash(CSVDetailHash.Instance), SaveFileName, csvFile);
                                        }
                                    }
                                    else if (newFile)
                                    {
                                        // In non-upload mode, every written record goes to the
                                        // single OutputFile regardless of its 54x file name. The
                                        // save-file names are computed but not used here.
                                        WriteIsoRecord(recordKind, recordNumber, OutputFile, false);
                                    }
                                }

                                prefix++;
                            }

                            #region Write upload file

                            if (bUpload == true)
                            {
                                // The upload file is a timestamped path in the output folder. Any
                                // existing file at that path is deleted before it is recreated.
                                var UploadFile = Concat(GetOutputFolderPath(Configuration.Instance), HiddenStrings.StringTable.GetString(31532), GetNow().ToString(HiddenStrings.StringTable.GetString(31538)), HiddenStrings.StringTable.GetString(31558));
                                if (!IsNullOrEmpty(UploadFile))
                                {
                                    DeleteFile(UploadFile);
                                }

                                // The header is joined from six parts in fixed order: the CSV base
                                // name, a literal, a formatted timestamp, another literal, a
                                // second formatted timestamp, and the CSV's file detail.
                                var arrHeader = new string[6];
                                arrHeader[0] = GetBaseName(csvFile);
                                arrHeader[1] = HiddenStrings.StringTable.GetString(31582);
                                arrHeader[2] = GetNow().ToString(HiddenStrings.StringTable.GetString(31588));
                                arrHeader[3] = HiddenStrings.StringTable.GetString(31608);
                                arrHeader[4] = GetNow().ToString(HiddenStrings.StringTable.GetString(31614));
                                arrHeader[5] = GetFileDetail(csvFile);
                                var UploadHeader = ConcatStrings(arrHeader);

                                // The upload file is built from the CSV together with the header.
                                // The header and the path are appended to the result message
                                // unless the path already appears in it.
                                CreateOutputFile(UploadFile, csvFile, UploadHeader);
                                if (!MessageContains(GetResultMessage(oResult), UploadFile))
                                {
                                    SetResultMessage(oResult, ConcatStrings(new string[] { (string)GetResultMessage(oResult), HiddenStrings.StringTable.GetString(31636), UploadHeader, HiddenStrings.StringTable.GetString(31662), UploadFile }));
                                }
                            }

                            #endregion Write upload file
                        }

                        #region Write error file

                        // The error file holds the CSV's first line followed by all collected
                        // parse errors. It is written only when parsing reported something.
                        if (!Equals(sbErrors.ToString(), string.Empty))
                        {
                            var sbExceptions = new StringBuilder();
                            sbExceptions.Append(arrData[0]);
                            AppendNewLine(sbExceptions);
                            sbExceptions.Append(sbErrors.ToString());
                            AppendNewLine(sbExceptions);

                            var ErrFile = Concat(GetErrorLocation(Configuration.Instance), HiddenStrings.StringTable.GetString(31700), GetNow().ToString(HiddenStrings.StringTable.GetString(31706)), HiddenStrings.StringTable.GetString(31726));
                            if (!IsNullOrEmpty(ErrFile))
                            {
                                DeleteFile(ErrFile);
                            }

                            var arrErrHeader = new string[6];
                            arrErrHeader[0] = GetBaseName(csvFile);
                            arrErrHeader[1] = HiddenStrings.StringTable.GetString(31756);
                            arrErrHeader[2] = GetNow().ToString(HiddenStrings.StringTable.GetString(31762));
                            arrErrHeader[3] = HiddenStrings.StringTable.GetString(31782);
                            arrErrHeader[4] = GetNow().ToString(HiddenStrings.StringTable.GetString(31788));
                            arrErrHeader[5] = GetFileDetail(csvFile);
                            var ErrHeader = ConcatStrings(arrErrHeader);

                            // The path written to is ErrFile joined with a literal and the
                            // six-part error header. It is not the bare ErrFile path deleted just
                            // above.
                            File.WriteAllText(Concat(ErrFile, HiddenStrings.StringTable.GetString(31810), ErrHeader), sbExceptions.ToString());
                            sbErrors = null;
                            SetResultMessage(oResult, ConcatStrings(new string[] { (string)GetResultMessage(oResult), HiddenStrings.StringTable.GetString(31816), ErrFile, HiddenStrings.StringTable.GetString(31918), ErrHeader }));
                        }

                        #endregion Write error file
                    }
                    else
                    {
                        #region Write failed file

                        // When parsing fails in upload mode, the CSV is copied to a timestamped
                        // failed file in the output folder, with the CSV's file name as the
                        // header. The result message gains the CSV and failed-file paths.
                        if (bUpload == true)
                        {
                            var FailedFile = Concat(GetOutputFolderPath(Configuration.Instance), HiddenStrings.StringTable.GetString(31924), GetNow().ToString(HiddenStrings.StringTable.GetString(31930)), HiddenStrings.StringTable.GetString(31950));
                            if (!IsNullOrEmpty(FailedFile))
                            {
                                DeleteFile(FailedFile);
                            }
                            CreateOutputFile(FailedFile, csvFile, GetPathFileName(csvFile));
                            if (!MessageContains(GetResultMessage(oResult), FailedFile))
                            {
                                SetResultMessage(oResult, ConcatStrings(new string[] { (string)GetResultMessage(oResult), HiddenStrings.StringTable.GetString(31982), csvFile, HiddenStrings.StringTable.GetString(32008), FailedFile }));
                            }
                        }

                        #endregion Write failed file

                        #region Write error file

                        // Same error-file layout as the success branch, but under its own name and
                        // header, and written after the failed file.
                        if (!Equals(sbErrors.ToString(), string.Empty))
                        {
                            var sbFailed = new StringBuilder();
                            sbFailed.Append(arrData[0]);
                            AppendNewLine(sbFailed);
                            sbFailed.Append(sbErrors.ToString());
                            AppendNewLine(sbFailed);

                            var FailedErrFile = Concat(GetErrorLocation(Configuration.Instance), HiddenStrings.StringTable.GetString(32046), GetNow().ToString(HiddenStrings.StringTable.GetString(32052)), HiddenStrings.StringTable.GetString(32072));
                            if (!IsNullOrEmpty(FailedErrFile))
                            {
                                DeleteFile(FailedErrFile);
                            }

                            var arrFailedHeader = new string[6];
                            arrFailedHeader[0] = GetBaseName(csvFile);
                            arrFailedHeader[1] = HiddenStrings.StringTable.GetString(32102);
                            arrFailedHeader[2] = GetNow().ToString(HiddenStrings.StringTable.GetString(32108));
                            arrFailedHeader[3] = HiddenStrings.StringTable.GetString(32128);
                            arrFailedHeader[4] = GetNow().ToString(HiddenStrings.StringTable.GetString(32134));
                            arrFailedHeader[5] = GetFileDetail(csvFile);
                            var FailedErrHeader = ConcatStrings(arrFailedHeader);

                            File.WriteAllText(Concat(FailedErrFile, HiddenStrings.StringTable.GetString(32156), FailedErrHeader), sbFailed.ToString());
                            sbErrors = null;
                            SetResultMessage(oResult, ConcatStrings(new string[] { (string)GetResultMessage(oResult), HiddenStrings.StringTable.GetString(32162), FailedErrFile, HiddenStrings.StringTable.GetString(32264), FailedErrHeader }));
                        }

                        #endregion Write error file
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception anywhere in the body marks the result as failed. It also
                    // replaces the whole accumulated message with the exception's message, so
                    // earlier file notes are lost.
                    SetResultSuccess(oResult, false);
                    SetResultMessage(oResult, GetExceptionMessage(ex));
                }
            }
        }
    }
}
