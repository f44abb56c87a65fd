/*
 * Converts a comma-separated input file into per-key output records, writing either to one named
 * file (validation) or to timestamped per-key files in the configured output folder (upload). Each
 * line is split at every comma and handed to ObCsvArrayToCsvIsoBuffer, which fills a CsvIsoDS
 * table and collects rejected lines. If that conversion fails, the input is kept in the upload
 * history folder (upload only), any rejected lines are written out, and the method returns.
 * Otherwise rows are grouped by FileName598 in three hashtables that share a key (row count,
 * current file name, chunk number), and CreateNewFileSet decides when a key moves to a new file.
 * Any exception ends the run with Success false and the exception text as the message; files
 * already written stay in place.
 */
#region Using Directives

using System;
using System.Collections;
using System.IO;
using System.Text;
using Common;

#endregion Using Directives


namespace Navigator.Common
{
	/// <summary>
	///		This class is used to define all conversion of data
	///		needed for the Navigator Component.
	///		<p> This class will define structured methods for the input
	///		and output subsystem that are attached to the navigator platform</p>
	/// </summary>
	public partial class Convertor
	{

		/// <summary>
		///		This method will determine and build specific records for
		///		input.  Records are grouped by their key and written to
		///		output files in chunks.
		/// </summary>
		/// <param name="csvFile">
		///		This input parameter will be the csv file representing the pre
		///		input data.
		/// </param>
		/// <param name="OutputFile">
		///		This parameter is the file the records are written to when
		///		the input is only validated.
		/// </param>
		/// <param name="oResult">
		///		This parameter is a status for what is happening in the execution.
		/// </param>
		/// <param name="bUpload">
		///		This parameter determines if the input is treated as live.
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl
		(
		    System.Runtime.CompilerServices.MethodImplOptions.NoInlining
		)]
		public static void Create598FileISO( string csvFile, string OutputFile, ref OperationResult oResult, 
			bool bUpload )
		{
            try
            {
                CsvIsoDS oDataSet = new CsvIsoDS();
                string[] arrLines = File.ReadAllLines(csvFile);
                string strOutputFolder = string.Empty;
                StringBuilder sbRejected = null;

                // Upload writes straight into OutputFolderPath; validation uses a yyyyMMdd
                // subfolder of it, and that folder is created here even though validation writes
                // its records to OutputFile.
                if (bUpload == true)
                {
                    strOutputFolder = Configuration.Instance.OutputFolderPath;
                }
                else
                {
                    strOutputFolder = Configuration.Instance.OutputFolderPath + @"\" +
                        DateTime.Now.ToString("yyyyMMdd") + @"\";
                }
                if (Directory.Exists(strOutputFolder) == false)
                {
                    Directory.CreateDirectory(strOutputFolder);
                }

                sbRejected = new StringBuilder();
                // The dataset created above is replaced by the converter's result; sbRejected and
                // oResult are filled through ref, and oResult.Success decides which branch
                // follows.
                oDataSet = ObCsvArrayToCsvIsoBuffer(Array.ConvertAll(arrLines, line => line.Split(',')), ref oResult, ref sbRejected, false, null);

                // On failure no record files are written: only the history copy and the
                // rejected-lines file are produced before returning.
                if (oResult.Success == false)
                {
                    if (bUpload == true)
                    {
                        // keep a copy of the file that could not be processed
                        string strFailedFolder = Configuration.Instance.UploadHistoryFolder + @"\" +
                            DateTime.Now.ToString("yyyyMMdd") + @"\";
                        if (Directory.Exists(strFailedFolder) == false)
                        {
                            Directory.CreateDirectory(strFailedFolder);
                        }
                        CreateOutputFile(strFailedFolder, csvFile, Path.GetFileName(csvFile));
                        // The Contains check stops the same copy note from being appended twice if
                        // the message already names the folder.
                        if (oResult.Message.Contains(strFailedFolder) == false)
                        {
                            oResult.Message = oResult.Message + " File " + csvFile + " was copied to " + strFailedFolder;
                        }
                    }

                    // The first input line is written first as the header, followed by the
                    // rejected lines, so the reject file keeps the input's column layout.
                    if (sbRejected.ToString() != string.Empty)
                    {
                        StringBuilder sbRejectFile = new StringBuilder();
                        sbRejectFile.Append(arrLines[0].ToString());
                        sbRejectFile.AppendLine();
                        sbRejectFile.Append(sbRejected.ToString());
                        sbRejectFile.AppendLine();

                        string strRejectFolder = Configuration.Instance.OutputFolderPath + @"\" +
                            DateTime.Now.ToString("yyyyMMdd") + @"\";
                        if (Directory.Exists(strRejectFolder) == false)
                        {
                            Directory.CreateDirectory(strRejectFolder);
                        }
                        // The reject name is the input name plus date and time, e.g. orders.csv
                        // becomes orders_yyyyMMdd_HHmmss.csv; WriteAllText replaces a file of the
                        // same name from the same second.
                        string strRejectFile = Path.GetFileNameWithoutExtension(csvFile) + "_" +
                            DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") +
                            Path.GetExtension(csvFile);
                        File.WriteAllText(strRejectFolder + @"\" + strRejectFile, sbRejectFile.ToString());
                        oResult.Message = oResult.Message + " Rejected records written to " + strRejectFolder +
                            " file " + strRejectFile;
                    }
                    return;
                }

                // Archiving and row output happen only when the table has rows, so a successful
                // conversion with no rows leaves the input unarchived.
                if (oDataSet.CsvIso.Rows.Count > 0)
                {
                    // All three tables are keyed by FileName598: oCountHash holds rows seen so
                    // far, oFileHash the current output file name, and oChunkHash the current
                    // chunk number.
                    Hashtable oCountHash = new Hashtable();
                    Hashtable oFileHash = new Hashtable();
                    Hashtable oChunkHash = new Hashtable();

                    for (int i = 0; i < oDataSet.CsvIso.Rows.Count; i++)
                    {
                        CsvIsoDS.CsvIsoRow newRow = (CsvIsoDS.CsvIsoRow)oDataSet.CsvIso.Rows[i];
                        bool bValid = newRow.Create598;
                        int iRecordType = newRow.RecordNo;

                        // records without a key are collected in a separate file
                        if (newRow.FileName598 == "")
                        {
                            // Rows without a key are dropped in validation; in upload they are
                            // appended to a file of the same name as the input in the temp folder,
                            // which persists between runs.
                            if (bUpload == false)
                            {
                                continue;
                            }
                            string strUnassignedFile = Path.GetTempPath() + @"\" + Path.GetFileName(csvFile);
                            bool bNewFile = false;
                            // bNewFile is taken before the file is touched so the header line is
                            // written only when the file did not exist yet.
                            if (File.Exists(strUnassignedFile) == false)
                            {
                                bNewFile = true;
                            }
                            // Opening in Append mode creates the file if it is absent; the stream
                            // is closed at once so File.AppendText can open it next.
                            FileStream fsUnassigned = new FileStream(strUnassignedFile, FileMode.Append,
                                FileAccess.Write, FileShare.None);
                            fsUnassigned.Close();

                            StreamWriter outFile = File.AppendText(strUnassignedFile);
                            if (bNewFile == true)
                            {
                                outFile.WriteLine(arrLines[0]);
                            }
                            outFile.WriteLine(newRow.Content);
                            outFile.Close();
                            continue;
                        }

                        // First row for a key: count 1, chunk 1, file key_yyyyMMddHHmmss.csv.
                        // Later rows raise the count, e.g. the third row of key A has count 3.
                        if (oCountHash.ContainsKey(newRow.FileName598) == false)
                        {
                            oCountHash.Add(newRow.FileName598, 1);
                            oFileHash.Add(newRow.FileName598, newRow.FileName598 + "_" +
                                DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv");
                            oChunkHash.Add(newRow.FileName598, 1);
                        }
                        else
                        {
                            // The count is never reset between chunks, so CreateNewFileSet
                            // receives the running total for the key together with the current
                            // chunk number.
                            oCountHash[newRow.FileName598] = Convert.ToInt32(oCountHash[newRow.FileName598]) + 1;
                            int iCount = Convert.ToInt32(oCountHash[newRow.FileName598]);

                            // start a new output file once the current chunk is full; the chunk
                            // number keeps it apart from a chunk stamped in the same second
                            if (CreateNewFileSet(iCount, Convert.ToInt32(oChunkHash[newRow.FileName598])) == true)
                            {
                                // When a new chunk starts, e.g. chunk 1 to 2, the file becomes
                                // key_yyyyMMddHHmmss_2.csv; later rows of that key go to it.
                                oChunkHash[newRow.FileName598] = Convert.ToInt32(oChunkHash[newRow.FileName598]) + 1;
                                oFileHash[newRow.FileName598] = newRow.FileName598 + "_" +
                                    DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + oChunkHash[newRow.FileName598] + ".csv";
                            }
                        }

                        string strFileName = oFileHash[newRow.FileName598].ToString();
                        IsoFileWriter oRecord = new IsoFileWriter(newRow);

                        // The Create598 check comes after the counting, so rows that are not
                        // written still count toward a key's chunk size.
                        if (bValid == false)
                        {
                            continue;
                        }
                        if (bUpload == true)
                        {
                            // A key with directory parts such as .. could resolve outside the
                            // output folder; the check turns that into an IOException, which the
                            // outer catch reports, leaving files already written.
                            if (IsInsideFolder(strOutputFolder, strOutputFolder + @"\" + strFileName) == false)
                            {
                                throw new IOException("Record key " + newRow.FileName598 +
                                    " does not form a valid output file name.");
                            }
                            oRecord.CreatePaperFile(iRecordType, strOutputFolder + @"\" + strFileName, false);
                            // Records in the shared CSVDetailsHash which input file produced each
                            // output file name, replacing any earlier entry for that name.
                            CSVDetailHash.Instance.CSVDetailsHash[strFileName] = csvFile;
                            // Each created file name is added to the message once, however many
                            // rows go into it.
                            if (oResult.Message.Contains(strFileName) == false)
                            {
                                oResult.Message = oResult.Message + " Created file " + strFileName;
                            }
                        }
                        else
                        {
                            // In validation every valid row goes to the single OutputFile whatever
                            // its key; the per-key bookkeeping above still runs but its names are
                            // not used.
                            oRecord.CreatePaperFile(iRecordType, OutputFile, false);
                        }
                    }

                    if (bUpload == true)
                    {
                        // archive the processed input file
                        string strArchiveFolder = Configuration.Instance.UploadHistoryFolder + @"\" +
                            DateTime.Now.ToString("yyyyMMdd") + @"\";
                        if (Directory.Exists(strArchiveFolder) == false)
                        {
                            Directory.CreateDirectory(strArchiveFolder);
                        }
                        // The archive name carries a date and time stamp, unlike the failure copy,
                        // which keeps the input's own file name.
                        string strArchiveName = Path.GetFileNameWithoutExtension(csvFile) + "_" +
                            DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") +
                            Path.GetExtension(csvFile);
                        CreateOutputFile(strArchiveFolder, csvFile, strArchiveName);
                        if (oResult.Message.Contains(strArchiveFolder) == false)
                        {
                            oResult.Message = oResult.Message + " File archived as " + strArchiveName +
                                " in " + strArchiveFolder;
                        }
                    }
                }

                // Rejected lines are also written on the success path, so a partly rejected input
                // yields both record files and a reject file.
                if (sbRejected.ToString() != string.Empty)
                {
                    StringBuilder sbRejectFile = new StringBuilder();
                    sbRejectFile.Append(arrLines[0].ToString());
                    sbRejectFile.AppendLine();
                    sbRejectFile.Append(sbRejected.ToString());
                    sbRejectFile.AppendLine();

                    string strRejectFolder = Configuration.Instance.OutputFolderPath + @"\" +
                        DateTime.Now.ToString("yyyyMMdd") + @"\";
                    if (Directory.Exists(strRejectFolder) == false)
                    {
                        Directory.CreateDirectory(strRejectFolder);
                    }
                    string strRejectFile = Path.GetFileNameWithoutExtension(csvFile) + "_" +
                        DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") +
                        Path.GetExtension(csvFile);
                    File.WriteAllText(strRejectFolder + @"\" + strRejectFile, sbRejectFile.ToString());
                    oResult.Message = oResult.Message + " Rejected records written to " + strRejectFolder +
                        " file " + strRejectFile;
                }
            }
            catch( Exception exc )
			{
				// An empty input file also ends here, as reading its first line for the header
				// throws.
				oResult.Success = false;
				oResult.Message = exc.Message;
			}
		}

		/// <summary>
		/// Returns true when strPath resolves to a location under strFolder. The folder's full path
		/// is trimmed of trailing separators and given exactly one, so C:\out matches C:\out\a.csv
		/// but not C:\output\a.csv; C:\out\..\a.csv resolves to C:\a.csv and fails. The comparison
		/// ignores case.
		/// </summary>
		private static bool IsInsideFolder(string strFolder, string strPath)
		{
			string strBase = Path.GetFullPath(strFolder).TrimEnd(Path.DirectorySeparatorChar,
				Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(strPath).StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
		}
	}
}
