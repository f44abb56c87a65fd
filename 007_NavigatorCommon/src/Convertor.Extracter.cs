/*
 * Unpacks each pending archive listed in a DataTable into its own folder under outputPath, checks
 * the names of the unpacked files, and passes the accepted ones one by one to ExtractFile, which
 * writes into the single file at actOutputPath. Each outcome, both for an archive row and for each
 * unpacked file, is copied into resultTable, which has the same columns as the input and is
 * returned in OperationResult.Obj. The input rows are also updated in place with rollBackMsg and
 * part1StatusFlag. The unpacked folder is deleted after each archive, whether it succeeded or
 * failed. An exception ends the whole loop and sets the result's message.
 */
using System.Data;
using System.Windows.Forms;
using System;
using System.IO;


namespace Navigator.Common
{
    /// <summary>
    /// Convertor is helpful to extract the big compressed file to small files .
    /// </summary>
    /// <remarks>extracting any compressed file </remarks>
    /// 

	using DataTypes;
	using global::Common;
	public partial class Convertor
	{
		/// <summary>
		/// sends the filesTable contains the table of file path, Actual output path, output path
		/// </summary>
		/// <param name="filesTable">Table containing the files to extract</param>
		/// <param name="actOutputPath">Actual output path where the big file is extracted in</param>
		/// <param name="outputPath">Output path where the extracted small files are </param>
		/// <returns>OperationResult to be returned if the operation Successfull</returns>
		/// <remarks>extracting the small files  </remarks>
		public OperationResult Extracter(DataTable filesTable,String actOutputPath, String outputPath)
		{
			// resultTable takes the columns of filesTable so that both archive rows and
			// unpacked-file rows can be copied into it with ImportRow.
			DataTable resultTable = new DataTable();
			resultTable = filesTable.Clone();
			resultTable.Rows.Clear();
			XCeedCompressor aCompressor = new XCeedCompressor();
			String mystr = String.Empty;
			String extension = String.Empty;
			String firstExtension = String.Empty;
			String outputPathToRemove = String.Empty;
			// bError is never reset between rows, so once one archive fails it stays true for
			// every later archive. bProceed is set back to true after a failed row.
			bool bError = false;
			bool bFirst = false;
			bool bProceed = true;
			OperationResult opResult = new OperationResult(true);
			String realFile = String.Empty;
			String basePath = String.Empty;
			basePath = outputPath;
			XCeedCompressor fileCompressor = null;
			DataSet ds = new DataSet();
			DataTable fileTable = null;
			int i = 0;
			try
            {
				// Rows whose part1StatusFlag holds anything other than NONE are skipped entirely
				// and never appear in resultTable.
				for (i = 0; i < filesTable.Rows.Count; i++)
				{
					if (i == 0)
					{
						bFirst = true;
					}
					else
						bFirst = false;
					// Each archive gets a fresh table with the input schema, so the unpacked-file
					// rows also have rollBackMsg and part2StatusFlag columns.
					fileTable = new DataTable();
					fileTable = filesTable.Clone();
					fileTable.Rows.Clear();
					if (filesTable.Rows[i]["part1StatusFlag"] == DBNull.Value || (StatusFlag)filesTable.Rows[i]["part1StatusFlag"] == StatusFlag.NONE)
					{
						String strToProcess = filesTable.Rows[i]["filePath"].ToString();
						extension = Path.GetExtension(strToProcess);
						// The folder is named after the archive without its last extension. For
						// example, basePath C:\out and filePath C:\in\data.big.zip give outputPath
						// C:\out\data.big, and the table name becomes big, the text after the last
						// dot of outputPath.
						realFile = strToProcess.Substring(0, strToProcess.Length - extension.Length);
						String[] myFiles = realFile.Split('\\');
						outputPath = basePath + "\\" + myFiles[myFiles.Length - 1];
						String[] pplFiles = outputPath.Split('.');
						if (!Directory.Exists(outputPath))
						{
							Directory.CreateDirectory(outputPath);
						}
						fileCompressor = new XCeedCompressor();
						fileCompressor.ZipFileName = strToProcess;
						fileCompressor.UnZipFolderName = outputPath;
						fileCompressor.UnZip();
						fileTable.TableName = pplFiles[pplFiles.Length - 1].ToString();
						// Rows.Add below passes a single value, which lands in this first column.
						fileTable.Columns[0].ColumnName = "filePath";
						String[] extractedFiles = Directory.GetFiles(outputPath);
						// If the archive unpacked into a subfolder instead of loose files, the
						// files are looked for in outputPath\TableName. The outer folder is
						// remembered so that it can be deleted later.
						if (extractedFiles.Length == 0)
						{
							outputPathToRemove = outputPath.ToString();
							outputPath = outputPath + "\\" + fileTable.TableName;
							if (Directory.Exists(outputPath))
							{
								String[] innerFiles = Directory.GetFiles(outputPath);
								if (innerFiles.Length != 0)
								{
									// Every file from GetFiles gets a row of fileTable.
									fileTable.Clear();
									foreach (String file in innerFiles)
									{
										fileTable.Rows.Add(file.ToString());
									}
								}
								else
								{
									opResult.Success = false;
									bError = true;
									opResult.Message = "The file doesn't exist";
									filesTable.Rows[i]["rollBackMsg"] = opResult.Message;
									filesTable.Rows[i]["part1StatusFlag"] = StatusFlag.Failure;
									// The archive row is imported here and bProceed is cleared, so
									// the failure branch further down does not import it a second
									// time.
									resultTable.ImportRow(filesTable.Rows[i]);
									resultTable.AcceptChanges();
									bProceed = false;
								}
							}
							else
							{
								opResult.Success = false;
								bError = true;
								opResult.Message = "The file doesn't exist";
								filesTable.Rows[i]["rollBackMsg"] = opResult.Message;
								filesTable.Rows[i]["part1StatusFlag"] = StatusFlag.Failure;
								resultTable.ImportRow(filesTable.Rows[i]);
								resultTable.AcceptChanges();
								bProceed = false;
							}
						}
						else
						{
							fileTable.Clear();
							foreach (String file in extractedFiles)
							{
								fileTable.Rows.Add(file.ToString());
							}
						}

						if (bProceed)
						{
							if (fileTable.Rows[0][0].ToString() != null)
							{
								firstExtension = Path.GetExtension(fileTable.Rows[0][0].ToString());
								// An archive is processed further only if the extension of its
								// first file contains "small". Otherwise it fails with a "not for
								// this centre" message and is imported later, in the failure
								// branch.
								if (firstExtension.ToLower().Contains("small") || firstExtension.ToLower().Contains("Small"))
								{
									for (int j = 0; j < fileTable.Rows.Count; j++)
									{
										mystr = Path.GetExtension(fileTable.Rows[j][0].ToString());
										mystr = mystr.ToLower();
										// A file whose name ends in ACTUAL counts as already
										// loaded: it is recorded as a success, deleted from disk
										// and removed from fileTable. The row was only added and
										// never accepted, so Delete removes it from Rows at once,
										// and j steps back to check the row that moved into its
										// place.
										if (fileTable.Rows[j][0].ToString().EndsWith("ACTUAL"))
										{
											opResult.Message = "the records are already inserted";
											filesTable.Rows[i]["rollBackMsg"] = opResult.Message;
											filesTable.Rows[i]["part1StatusFlag"] = StatusFlag.Success;
											fileTable.Rows[j]["rollBackMsg"] = opResult.Message;
											fileTable.Rows[j]["part2StatusFlag"] = StatusFlag.Success;
											resultTable.ImportRow(fileTable.Rows[j]);
											resultTable.AcceptChanges();
											String fileToRemove = Path.GetFullPath(fileTable.Rows[j][0].ToString());
											File.Delete(fileToRemove);
											fileTable.Rows[j].Delete();
											j--;
										}
										else if (mystr.Contains("Actual") || mystr.Contains("actual"))
										{
											opResult.Success = true;
										}
										else
										{
											// Any other extension fails the whole archive. The
											// folder is emptied and removed, and clearing
											// fileTable ends the loop because Rows.Count becomes
											// 0.
											opResult.Success = false;
											opResult.Message = "The file is not for this centre" + filesTable.Rows[i]["filePath"].ToString();
											bError = true;
											filesTable.Rows[i]["rollBackMsg"] = opResult.Message;
											filesTable.Rows[i]["part1StatusFlag"] = StatusFlag.Failure;
											fileTable.Rows[j]["rollBackMsg"] = opResult.Message;
											fileTable.Rows[j]["part2StatusFlag"] = StatusFlag.Failure;
											resultTable.ImportRow(fileTable.Rows[j]);
											resultTable.AcceptChanges();
											foreach (String file in Directory.GetFiles(outputPath))
												File.Delete(file);
											Directory.Delete(outputPath);
											fileTable.Rows.Clear();
										}
									}
									// Success reflects the last row checked above. If every row
									// was an ACTUAL file, Success keeps whatever value it had
									// before the loop, which may come from the previous archive.
									if (opResult.Success)
									{
										if (!File.Exists(actOutputPath))
										{
											// The target file is created empty if it is missing,
											// so that ReadAllText can tell whether it already
											// holds data.
											System.IO.FileStream myFile = (System.IO.FileStream)File.Create(actOutputPath);
											myFile.Close();
										}
										String strSize = File.ReadAllText(actOutputPath);
										bool isEmpty;
										if (strSize.Length == 0)
										{
											isEmpty = true;
										}
										else
										{
											isEmpty = false;
										}
										bool isFirstTime = true;
										for (int k = 0; k < fileTable.Rows.Count; k++)
										{
											// isEmpty is true only on the first call, and only if
											// the target file was empty. isFirstTime is passed as
											// true on every call.
											opResult = ExtractFile(fileTable.Rows[k][0].ToString(), actOutputPath, isEmpty, isFirstTime);
											isEmpty = false;
											if (opResult.Success)
											{
												fileTable.Rows[k]["rollBackMsg"] = "extracted";
												fileTable.Rows[k]["part2StatusFlag"] = StatusFlag.Success;
												resultTable.ImportRow(fileTable.Rows[k]);
												resultTable.AcceptChanges();
											}
											else
											{
												// A failed ExtractFile still marks the row as
												// Success together with its message. Success is set
												// back to true so that the archive is not failed
												// because of this file.
												opResult.Success = true;
												fileTable.Rows[k]["rollBackMsg"] = opResult.Message;
												fileTable.Rows[k]["part2StatusFlag"] = StatusFlag.Success;
												resultTable.ImportRow(fileTable.Rows[k]);
												resultTable.AcceptChanges();
											}
										}
									}
								}
								else
								{
									opResult.Message = "the file is no for this centre" + filesTable.Rows[i]["filePath"].ToString();
									bError = true;
									opResult.Success = false;
									filesTable.Rows[i]["rollBackMsg"] = opResult.Message;
								}
							}
							else
							{
								opResult.Success = false;
								opResult.Message = "the operation failure";
								bError = true;
								filesTable.Rows[i]["rollBackMsg"] = opResult.Message;
								filesTable.Rows[i]["part1StatusFlag"] = StatusFlag.Failure;
								resultTable.ImportRow(filesTable.Rows[i]);
								resultTable.AcceptChanges();
								foreach (String file in Directory.GetFiles(outputPath))
									File.Delete(file);
								Directory.Delete(outputPath);
								fileTable.Rows.Clear();
							}
						}
						if (opResult.Success)
						{
							// ErrorCode comes from the last ExtractFile result and only picks
							// the message text.
							if (opResult.ErrorCode == 1)
							{
								// Only the message differs: the archive row is marked as a success
								// in both cases.
								filesTable.Rows[i]["rollBackMsg"] = "the records are inserted";
							}
							else
							{
								filesTable.Rows[i]["rollBackMsg"] = "extracted";
							}
							filesTable.Rows[i]["part1StatusFlag"] = StatusFlag.Success;
							resultTable.ImportRow(filesTable.Rows[i]);
							resultTable.AcceptChanges();
						}
						else
						{
							filesTable.Rows[i]["rollBackMsg"] = opResult.Message;
							filesTable.Rows[i]["part1StatusFlag"] = StatusFlag.Failure;
							// When bProceed is false, the row was already imported earlier, so it
							// is imported here only in the other case.
							if (bProceed)
							{
								resultTable.ImportRow(filesTable.Rows[i]);
								resultTable.AcceptChanges();
								bError = true;
							}
							bProceed = true;
						}
						if (!bError)
						{
							// This cleanup removes only outputPath. When the files came from a
							// subfolder, the outer folder is left in place on this path.
							foreach (String file in Directory.GetFiles(outputPath))
								File.Delete(file);
							Directory.Delete(outputPath);
						}
						if (bError)
						{
							opResult.Success = false;
							opResult.Message = "the records are already inserted";
							// The inner folder is deleted before outputPathToRemove, because
							// Directory.Delete without the recursive flag throws on a folder that
							// still holds files or subfolders. The Exists checks cover folders
							// that a failure branch already removed.
							if (Directory.Exists(outputPath))
							{
								foreach (String file in Directory.GetFiles(outputPath))
									File.Delete(file);
								Directory.Delete(outputPath);
							}
							if (Directory.Exists(outputPathToRemove))
							{
								foreach (String file in Directory.GetFiles(outputPathToRemove))
									File.Delete(file);
								Directory.Delete(outputPathToRemove);
							}
						}
						else
						{
							opResult.Success = true;
						}
					}
				}
            }
            catch (Exception ex)
            {
                // An exception stops the remaining rows. resultTable is still returned with the
                // rows imported up to that point.
                opResult.Success = false;
                opResult.Message = ex.Message;
                bError = true;
            }
            finally
            {
                aCompressor = null;
                fileCompressor = null;
            }
            opResult.Obj = resultTable;
            return opResult;
		}
		
	}
}
