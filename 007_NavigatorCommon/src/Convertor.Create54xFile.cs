/*
 * Turns one CSV file into 54x output files and files the CSV and its row reports into dated
 * folders under the configured output path. CsvToFunctionalData parses the lines into CsvIso rows
 * and sets oResult.Success. On success, each row with a 54x name is optionally validated and then,
 * if selected, passed to WriteIsoRecord. After the loop the method writes the Rejected and
 * Validated reports. In upload mode it also archives the CSV, or places it in the Failed folder
 * when parsing fails. Progress lines are appended to oResult.Message, and any exception replaces
 * that message.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Navigator.Common
{
	public partial class Convertor
	{

		/// <summary>
		/// Create 54x file from CSV file
		/// </summary>
		/// <param name="csvFile">CSV file name</param>
		/// <param name="oResult">Operation result</param>
		/// <param name="bUpload"></param>
		public static void Create54xFile(string csvFile, ref global::Common.OperationResult oResult, bool bUpload)
		{
			string[] rgstrLines;
			string strImageFolder;
			StringBuilder sbErrors;
			string strFileName;
			Hashtable htCount;
			Hashtable htFileNames;
			Hashtable htAdded;
			CsvIsoDS.CsvIsoRow tempCsvIsoRow;
			int i;
			bool bSelected;
			int iImageIndex;
			string strLogFolder;
			bool bWriteHeader;
			string strLogFile;
			FileStream fsLog;
			StreamWriter swLog;
			string strImageFile;
			string strErrorFolder;
			object[] profile;
			string strArchiveFolder, strArchiveFile;
			StringBuilder sbErrorReport;
			string strErrorReportFolder, strErrorReportFile;
			StringBuilder sbValidReport;
			string strValidFolder, strValidFile;
			string strFailedFolder, strFailedFile;
			string[] rgstrErrorParam, rgstrArchiveParam, rgstrErrorReportParam, rgstrValidParam, rgstrFailedParam;

			try
			{
				CsvIsoDS tempCsvIsoDS = new CsvIsoDS();
				StringBuilder sbValidLines = new StringBuilder();
				// The first line read here is used as the header line of the log file and of the
				// Rejected and Validated reports.
				rgstrLines = File.ReadAllLines(csvFile);
				strImageFolder = String.Empty;
				// Upload mode writes into the configured upload folder. Otherwise output goes to a
				// subfolder of the output path named by today's date in yyyyMMdd form.
				if(bUpload)
				{
					strImageFolder = Configuration.Instance.UploadFolder;
				}
				else
				{
					strImageFolder = String.Concat(Configuration.Instance.OutputFolderPath, "\\", DateTime.Now.ToString("yyyyMMdd"), "\\");
				}
				if(!Directory.Exists(strImageFolder))
				{
					Directory.CreateDirectory(strImageFolder);
				}
				sbErrors = new StringBuilder();
				strFileName = Path.GetFileNameWithoutExtension(csvFile);
				// The value true and the file name go to CsvToFunctionalData as given. The success flag and
				// the rejected rows come back through oResult and sbErrors.
				tempCsvIsoDS = CsvToFunctionalData(rgstrLines, ref oResult, ref sbErrors, true, strFileName);

				// When parsing fails, no row is processed and only the Failed handling in the else
				// branch runs.
				if(oResult.Success)
				{
					if(tempCsvIsoDS.CsvIso.Rows.Count > 0)
					{
						htCount = new Hashtable();
						htFileNames = new Hashtable();
						htAdded = new Hashtable();
						for(i = 0; i < tempCsvIsoDS.CsvIso.Rows.Count; i++)
						{
							tempCsvIsoRow = (CsvIsoDS.CsvIsoRow)tempCsvIsoDS.CsvIso.Rows[i];
							bSelected = tempCsvIsoRow.Create54X;
							iImageIndex = tempCsvIsoRow.RecordNo;
							// A row with an empty 54x name produces no output. In upload mode its
							// raw content is appended to a log in the application's startup
							// folder, named like the CSV file.
							if(tempCsvIsoRow.FileName54X == "")
							{
								//rows without a system name are logged when uploading
								if(bUpload)
								{
									strLogFolder = Application.StartupPath;
									bWriteHeader = false;
									strLogFile = String.Concat(strLogFolder, "\\", Path.GetFileName(csvFile));
									// The CSV header line is written only when this log file does
									// not exist yet, so it appears once at the top.
									if(!File.Exists(strLogFile))
									{
										bWriteHeader = true;
									}
									// Opening in Append mode creates the log file if it is
									// missing, before File.AppendText reopens it for writing.
									fsLog = new FileStream(strLogFile, FileMode.Append, FileAccess.Write, FileShare.None);
									fsLog.Close();
									fsLog = null;
									swLog = File.AppendText(strLogFile);
									if(bWriteHeader)
									{
										swLog.WriteLine(rgstrLines[0]);
									}
									swLog.WriteLine(tempCsvIsoRow.Content);
									swLog.Close();
								}
								continue;
							}

							strImageFile = String.Empty;
							// The first row with a given 54x name fixes its output file name,
							// which every later row with that name reuses. For example, name ABC
							// becomes ABC_ followed by the yyyyMMddHHmmss time and .54x, so all
							// ABC rows land in one file.
							if(htCount.ContainsKey(tempCsvIsoRow.FileName54X))
							{
								htCount[tempCsvIsoRow.FileName54X] = Convert.ToInt32(htCount[tempCsvIsoRow.FileName54X]) + 1;
							}
							else
							{
								htCount.Add(tempCsvIsoRow.FileName54X, 1);
								htFileNames.Add(tempCsvIsoRow.FileName54X, String.Concat(tempCsvIsoRow.FileName54X, "_", DateTime.Now.ToString("yyyyMMddHHmmss"), ".54x"));
								htAdded.Add(tempCsvIsoRow.FileName54X, 1);
							}

							// Validation runs only when the license enables it and at least one of
							// the two configuration flags is set.
							if(LicenseConstants.Instance.ValidationEnabled && (Configuration.Instance.ValidateOnUpload || Configuration.Instance.ValidateOnSave))
							{
								tempCsvIsoRow.Content = ValidateLine(tempCsvIsoRow.Content);
								// ValidateLine returning the text ERROR aborts the whole run. Rows
								// already written stay written, and the catch below turns the
								// thrown message into the result.
								if(tempCsvIsoRow.Content == "ERROR")
								{
									strErrorFolder = String.Concat(Configuration.Instance.OutputFolderPath, "\\Errors\\", DateTime.Now.ToString("yyyyMMdd"), "\\");
									CreateOutputFile(strErrorFolder, csvFile, Path.GetFileName(csvFile));
									rgstrErrorParam = new string[6];
									rgstrErrorParam[0] = "Invalid data in CSV file.";
									rgstrErrorParam[1] = Environment.NewLine;
									rgstrErrorParam[2] = csvFile;
									rgstrErrorParam[3] = " has been copied to ";
									rgstrErrorParam[4] = strErrorFolder;
									rgstrErrorParam[5] = ".";
									throw new Exception(String.Concat(rgstrErrorParam));
								}
								// Every row that passes validation is collected here, whether
								// selected or not, for the Validated report.
								sbValidLines.Append(tempCsvIsoRow.Content.ToString());
								sbValidLines.AppendLine();
							}

							strImageFile = htFileNames[tempCsvIsoRow.FileName54X].ToString();
							// Content is split on every comma, with no handling of quoted fields.
							profile = tempCsvIsoRow.Content.Split(',');
							if(bUpload)
							{
								// Only selected rows are written. Each output file name is added
								// to the message once, and CSVDetailHash maps that file to its
								// source CSV.
								if(bSelected)
								{
									WriteIsoRecord(profile, iImageIndex, String.Concat(strImageFolder, "\\", strImageFile), false);
									if(!oResult.Message.Contains(strImageFile))
									{
										oResult.Message = String.Concat(oResult.Message, "\r\n", strImageFile);
									}
									CSVDetailHash.Instance.CSVDetailsHash[strImageFile] = csvFile;
								}
							}
							else if(bSelected)
							{
								// Outside upload mode, selected rows ignore the per-name files and
								// all go into a single file named after the CSV in the dated
								// folder.
								WriteIsoRecord(profile, iImageIndex, String.Concat(strImageFolder, Path.GetFileNameWithoutExtension(csvFile), ".54x"), false);
							}
						}

						if(bUpload)
						{
							// The archive name puts the date and time before the extension. For
							// example, orders.csv becomes orders_yyyyMMdd_HHmmss.csv under
							// Archive\yyyyMMdd\.
							strArchiveFolder = String.Concat(Configuration.Instance.OutputFolderPath, "\\Archive\\", DateTime.Now.ToString("yyyyMMdd"), "\\");
							if(!Directory.Exists(strArchiveFolder))
							{
								Directory.CreateDirectory(strArchiveFolder);
							}
							rgstrArchiveParam = new string[6];
							rgstrArchiveParam[0] = Path.GetFileNameWithoutExtension(csvFile);
							rgstrArchiveParam[1] = "_";
							rgstrArchiveParam[2] = DateTime.Now.ToString("yyyyMMdd");
							rgstrArchiveParam[3] = "_";
							rgstrArchiveParam[4] = DateTime.Now.ToString("HHmmss");
							rgstrArchiveParam[5] = Path.GetExtension(csvFile);
							strArchiveFile = String.Concat(rgstrArchiveParam);
							CreateOutputFile(strArchiveFolder, csvFile, strArchiveFile);
							// The archive line is added only if this folder is not already named
							// in the message.
							if(!oResult.Message.Contains(strArchiveFolder))
							{
								oResult.Message = String.Concat(new string[] { oResult.Message, "\r\nFile ", strArchiveFile, " archived to ", strArchiveFolder });
							}
						}
					}

					// sbErrors holds the rows that CsvToFunctionalData rejected. This report is written
					// even when no row loaded.
					if(sbErrors.ToString() != String.Empty)
					{
						// The report holds the CSV header line followed by the rejected rows. It
						// is saved as Rejected_ plus the timestamped CSV name.
						sbErrorReport = new StringBuilder();
						sbErrorReport.Append(rgstrLines[0].ToString());
						sbErrorReport.AppendLine();
						sbErrorReport.Append(sbErrors.ToString());
						sbErrorReport.AppendLine();
						strErrorReportFolder = String.Concat(Configuration.Instance.OutputFolderPath, "\\Rejected\\", DateTime.Now.ToString("yyyyMMdd"), "\\");
						if(!Directory.Exists(strErrorReportFolder))
						{
							Directory.CreateDirectory(strErrorReportFolder);
						}
						rgstrErrorReportParam = new string[6];
						rgstrErrorReportParam[0] = Path.GetFileNameWithoutExtension(csvFile.ToString());
						rgstrErrorReportParam[1] = "_";
						rgstrErrorReportParam[2] = DateTime.Now.ToString("yyyyMMdd");
						rgstrErrorReportParam[3] = "_";
						rgstrErrorReportParam[4] = DateTime.Now.ToString("HHmmss");
						rgstrErrorReportParam[5] = Path.GetExtension(csvFile.ToString());
						strErrorReportFile = String.Concat(rgstrErrorReportParam);
						File.WriteAllText(String.Concat(strErrorReportFolder, "Rejected_", strErrorReportFile), sbErrorReport.ToString());
						sbErrors = null;
						oResult.Message = String.Concat(new string[] { oResult.Message, "\r\nRejected rows written to ", strErrorReportFolder, "Rejected_", strErrorReportFile });
					}

					if(LicenseConstants.Instance.ValidationEnabled && (Configuration.Instance.ValidateOnUpload || Configuration.Instance.ValidateOnSave))
					{
						// The Validated report is written only if at least one row passed
						// validation, using the same header and timestamped naming as the Rejected
						// report.
						if(sbValidLines.ToString() != String.Empty)
						{
							sbValidReport = new StringBuilder();
							sbValidReport.Append(rgstrLines[0].ToString());
							sbValidReport.AppendLine();
							sbValidReport.Append(sbValidLines.ToString());
							sbValidReport.AppendLine();
							strValidFolder = String.Concat(Configuration.Instance.OutputFolderPath, "\\Validated\\", DateTime.Now.ToString("yyyyMMdd"), "\\");
							if(!Directory.Exists(strValidFolder))
							{
								Directory.CreateDirectory(strValidFolder);
							}
							rgstrValidParam = new string[6];
							rgstrValidParam[0] = Path.GetFileNameWithoutExtension(csvFile.ToString());
							rgstrValidParam[1] = "_";
							rgstrValidParam[2] = DateTime.Now.ToString("yyyyMMdd");
							rgstrValidParam[3] = "_";
							rgstrValidParam[4] = DateTime.Now.ToString("HHmmss");
							rgstrValidParam[5] = Path.GetExtension(csvFile.ToString());
							strValidFile = String.Concat(rgstrValidParam);
							File.WriteAllText(String.Concat(strValidFolder, "Validated_", strValidFile), sbValidReport.ToString());
							sbErrors = null;
							oResult.Message = String.Concat(new string[] { oResult.Message, "\r\nValidated rows written to ", strValidFolder, "Validated_", strValidFile });
						}
					}
				}
				else
				{
					if(bUpload)
					{
						// A failed parse affects files only in upload mode. The CSV and a
						// timestamped name go to CreateOutputFile for the Failed folder, and the
						// message gets the move note and the full target path.
						strFailedFolder = String.Concat(Configuration.Instance.OutputFolderPath, "\\Failed\\", DateTime.Now.ToString("yyyyMMdd"), "\\");
						if(!Directory.Exists(strFailedFolder))
						{
							Directory.CreateDirectory(strFailedFolder);
						}
						rgstrFailedParam = new string[6];
						rgstrFailedParam[0] = Path.GetFileNameWithoutExtension(csvFile);
						rgstrFailedParam[1] = "_";
						rgstrFailedParam[2] = DateTime.Now.ToString("yyyyMMdd");
						rgstrFailedParam[3] = "_";
						rgstrFailedParam[4] = DateTime.Now.ToString("HHmmss");
						rgstrFailedParam[5] = Path.GetExtension(csvFile);
						strFailedFile = String.Concat(rgstrFailedParam);
						CreateOutputFile(strFailedFolder, csvFile, strFailedFile);
						if(!oResult.Message.Contains(strFailedFolder))
						{
							oResult.Message = String.Concat(new string[] { oResult.Message, "\r\nFile ", csvFile, " moved to ", strFailedFolder });
							oResult.Message = String.Concat(oResult.Message, "\r\n", strFailedFolder, strFailedFile);
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				// Any exception, including the validation abort and file system errors, sets
				// Success to false. Its message then replaces all progress text gathered so far.
				oResult.Success = false;
				oResult.Message = ex.Message;
			}
		}
	}
}
