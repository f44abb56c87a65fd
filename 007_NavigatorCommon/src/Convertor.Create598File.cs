/*
 * Turns one CSV file into .598 output files and files the source away in dated folders. The lines
 * are parsed by ObCsvArrayToCsvIsoBuffer into rows that each carry a group name (FileName598), a
 * Create598 flag, a record number and the raw line. In upload mode, named rows go to timestamped
 * .598 files in the upload folder, unnamed rows are appended to a CSV in the startup folder, and
 * the source is handed to CreateOutputFile for a success or failed folder. Otherwise output goes
 * to a dated backup folder. Status and messages are returned through oResult.
 */
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Management;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

using CAPICOM;

using Common;
using DataTypes;


namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// oResult is updated in place: its message grows line by line, and Success is set false on
        /// an exception. bUpload chooses between the upload run and the local backup run.
        /// </summary>
        public static void Create598File(string csvFile, ref OperationResult oResult, bool bUpload)
        {
            try
            {
                CsvIsoDS csvDS = new CsvIsoDS();
                string[] o = File.ReadAllLines(csvFile);
                string operator598FilePath = string.Empty;

                //.598文件的目录
                if (bUpload)
                {
                    operator598FilePath = Configuration.Instance.UploadFolder;
                }
                else
                {
                    // Outside upload mode the target folder is
                    // UploadHistoryFolder\yyyyMMdd_backup, so each day gets a separate folder.
                    operator598FilePath = Configuration.Instance.UploadHistoryFolder + "\\" + DateTime.Now.ToString("yyyyMMdd") + "_backup";
                }
                if (!Directory.Exists(operator598FilePath))
                {
                    Directory.CreateDirectory(operator598FilePath);
                }

                StringBuilder sbResult = new StringBuilder();
                string csvName = Path.GetFileNameWithoutExtension(csvFile);
                // Each line is split on every comma before parsing. Whatever the parser writes to
                // sbResult is saved later, together with the CSV header, as the error file.
                csvDS = ObCsvArrayToCsvIsoBuffer(Array.ConvertAll(o, line => line.Split(',')), ref oResult, ref sbResult, true, csvName);

                // On a failed parse the method returns before any .598 file or error file is
                // written. Outside upload mode nothing is filed away.
                if (!oResult.Success)
                {
                    //读取失败，上送时备份原文件
                    if (bUpload)
                    {
                        string failedPath = Configuration.Instance.UploadHistoryFolder + "\\" + DateTime.Now.ToString("yyyyMMdd") + "_failed";
                        if (!Directory.Exists(failedPath))
                        {
                            Directory.CreateDirectory(failedPath);
                        }
                        // For a source named data.csv this gives data_yyyyMMdd_HHmmss.csv, so
                        // repeated failures on the same day keep separate copies.
                        string failedFile = Path.GetFileNameWithoutExtension(csvFile) + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + Path.GetExtension(csvFile);
                        CreateOutputFile(failedPath, csvFile, failedFile);
                        // The Contains check stops the same folder note from being added again
                        // when oResult is reused across calls.
                        if (!oResult.Message.Contains(failedPath))
                        {
                            oResult.Message = oResult.Message + "\r\n文件 " + csvFile + " 已备份至 " + failedPath;
                            oResult.Message = oResult.Message + "\r\n" + failedPath + failedFile;
                        }
                    }
                    return;
                }

                if (csvDS.CsvIso.Rows.Count > 0)
                {
                    // All three tables are keyed by FileName598, and a key is added only when its
                    // group is first seen.
                    Hashtable htFileCountByLaQuBH = new Hashtable();   //同一个拉取编号下的记录条数
                    Hashtable htFileNameByLaQuBH = new Hashtable();    //同一个拉取编号下的.598文件名
                    Hashtable htFileNumByLaQuBH = new Hashtable();     //同一个拉取编号下的.598文件个数

                    for (int i = 0; i < csvDS.CsvIso.Rows.Count; i++)
                    {
                        CsvIsoDS.CsvIsoRow row = (CsvIsoDS.CsvIsoRow)csvDS.CsvIso.Rows[i];
                        bool bCreate = row.Create598;
                        int recordType = row.RecordNo;

                        //没有拉取编号的记录写入临时文件
                        if (row.FileName598 == "")
                        {
                            // Rows with an empty group name are never written to a .598 file. In
                            // upload mode they are appended to a CSV with the same name in the
                            // startup folder, and the header line o[0] is written only when that
                            // file did not exist beforehand.
                            if (bUpload)
                            {
                                bool bNewFile = false;
                                string tempFile = Application.StartupPath + "\\" + Path.GetFileName(csvFile);
                                if (!File.Exists(tempFile))
                                {
                                    bNewFile = true;
                                }
                                // Opening in Append mode creates the file if it is missing.
                                // FileShare.None makes this throw if another handle already holds
                                // the file, and the outer catch reports that.
                                FileStream fs = new FileStream(tempFile, FileMode.Append, FileAccess.Write, FileShare.None);
                                fs.Close();
                                fs = null;
                                StreamWriter sw = File.AppendText(tempFile);
                                if (bNewFile)
                                {
                                    sw.WriteLine(o[0]);
                                }
                                sw.WriteLine(row.Content);
                                sw.Close();
                            }
                            continue;
                        }

                        if (htFileCountByLaQuBH.ContainsKey(row.FileName598))
                        {
                            htFileCountByLaQuBH[row.FileName598] = Convert.ToInt32(htFileCountByLaQuBH[row.FileName598]) + 1;
                        }
                        else
                        {
                            htFileCountByLaQuBH.Add(row.FileName598, 1);
                            // The .598 name is fixed the first time a group appears. For example,
                            // group A becomes A_yyyyMMddHHmmss.598, and every later row of A
                            // reuses that name even after the clock moves on.
                            htFileNameByLaQuBH.Add(row.FileName598, row.FileName598 + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".598");
                            htFileNumByLaQuBH.Add(row.FileName598, 1);
                        }
                        string file598 = htFileNameByLaQuBH[row.FileName598].ToString();

                        IsoFileWriter record = new IsoFileWriter(row);

                        //生成.598文件
                        if (bUpload)
                        {
                            if (bCreate)
                            {
                                // CreatePaperFile is called once per row with the group's shared
                                // path. The group's rows therefore all target the same file.
                                record.CreatePaperFile(recordType, operator598FilePath + "\\" + file598, false);
                                // This records in the shared CSVDetailHash singleton which source
                                // CSV produced each .598 file.
                                CSVDetailHash.Instance.CSVDetailsHash[file598] = csvFile;
                                if (!oResult.Message.Contains(file598))
                                {
                                    oResult.Message = oResult.Message + "\r\n" + file598;
                                }
                            }
                        }
                        else if (bCreate)
                        {
                            // Outside upload mode every row with Create598 set targets a single
                            // .598 file named after the CSV, whatever its group.
                            record.CreatePaperFile(recordType, operator598FilePath + "\\" + Path.GetFileNameWithoutExtension(csvFile) + ".598", false);
                        }
                    }//end for

                    //上送后备份原文件
                    if (bUpload)
                    {
                        // The success copy is made whenever at least one row was parsed, even if
                        // every row had an empty group name.
                        string backupPath = Configuration.Instance.UploadHistoryFolder + "\\" + DateTime.Now.ToString("yyyyMMdd") + "_success";
                        if (!Directory.Exists(backupPath))
                        {
                            Directory.CreateDirectory(backupPath);
                        }
                        string backupFile = Path.GetFileNameWithoutExtension(csvFile) + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + Path.GetExtension(csvFile);
                        CreateOutputFile(backupPath, csvFile, backupFile);
                        if (!oResult.Message.Contains(backupPath))
                        {
                            oResult.Message = oResult.Message + "\r\n文件已备份: " + backupFile + " 至 " + backupPath;
                        }
                    }
                }

                //保存有错误的记录
                if (sbResult.ToString() != string.Empty)
                {
                    // The error file holds the original header line followed by the rejected
                    // records that sbResult collected.
                    StringBuilder sbError = new StringBuilder();
                    sbError.Append(o[0].ToString());
                    sbError.AppendLine();
                    sbError.Append(sbResult.ToString());
                    sbError.AppendLine();

                    string errorPath = Configuration.Instance.UploadHistoryFolder + "\\" + DateTime.Now.ToString("yyyyMMdd") + "_error";
                    if (!Directory.Exists(errorPath))
                    {
                        Directory.CreateDirectory(errorPath);
                    }
                    string errorFile = Path.GetFileNameWithoutExtension(csvFile.ToString()) + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + Path.GetExtension(csvFile.ToString());
                    // The name only has a resolution of one second, so a second run within the
                    // same second overwrites the earlier error file.
                    File.WriteAllText(errorPath + "\\" + errorFile, sbError.ToString());
                    sbResult = null;
                    oResult.Message = oResult.Message + "\r\n错误记录已保存: " + errorPath + "\\" + errorFile;
                }
            }
            catch (Exception ex)
            {
                // Any exception replaces the whole message with the exception text, so earlier
                // notes are lost. Files already written stay in place.
                oResult.Success = false;
                oResult.Message = ex.ToString();
            }
        }
    }
}
