/*
 * Static helpers that turn in-memory data into files and clean up the strings that name or fill
 * them. A DataTable can be written or appended as comma-separated text, a byte buffer can be
 * written to a file or a stream (optionally cut at its last "8z"), and a list of messages can be
 * spread across numbered files of 50 entries each. The string helpers pull a name from between the
 * last dash and last dot, or collapse or remove pipe characters. None of the methods call each
 * other. The only shared state is the ServiceHandler.isDataFlowing flag and the CSVDetailHash
 * singleton map, both used by SplitMessages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WriteDataTabletoCSV(DataTable dt, string outputfilename)
        {
            // Nothing changes this flag, so a run that finishes returns true; file errors
            // propagate as exceptions instead of returning false.
            bool flag = true;
            var stringBuilder = new StringBuilder();
            // An existing file gets only the data rows appended, with no second header; a new file
            // gets a header line of column names first.
            if (File.Exists(outputfilename))
            {
                foreach (DataRow dataRow in dt.Rows)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        stringBuilder.Append(dataRow[i].ToString() + ",");
                    }
                    // Drops the trailing comma left by the loop, so a row with values x and y
                    // becomes "x,y". Values are not quoted, so a comma inside a value adds a
                    // column.
                    stringBuilder.Remove(stringBuilder.Length - 1, 1);
                    stringBuilder.AppendLine();
                }
                File.AppendAllText(outputfilename, stringBuilder.ToString());
            }
            else
            {
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    stringBuilder.Append(dataColumn.ToString() + ',');
                }
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
                stringBuilder.AppendLine();
                foreach (DataRow dataRow in dt.Rows)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        stringBuilder.Append(dataRow[i].ToString() + ",");
                    }
                    stringBuilder.Remove(stringBuilder.Length - 1, 1);
                    stringBuilder.AppendLine();
                }
                File.WriteAllText(outputfilename, stringBuilder.ToString());
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FileStream SignatureStripping(FileStream fs, byte[] strWriteBytes, int iStartCounter, int iEndCounter)
        {
            // Latin-1 maps each byte to one character and back, so bytes above 127 survive.
            string text = Encoding.GetEncoding(28591).GetString(strWriteBytes);
            if (text.Contains("8z"))
            {
                // For "ab8zcd8zef" the last "8z" is at index 6, so tailLength is 10 - 6 = 4 and
                // "8zef" is removed, leaving "ab8zcd"; only the last occurrence and what follows
                // it are cut.
                int tailLength = text.Length - text.LastIndexOf("8z");
                text = text.Remove(text.LastIndexOf("8z"), tailLength);
            }
            strWriteBytes = Encoding.GetEncoding(28591).GetBytes(text);
            // The stripped bytes are written from iStartCounter to the end of the shortened buffer.
            fs.Write(strWriteBytes, iStartCounter, strWriteBytes.Length - iStartCounter);
            return fs;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCSVFileName(string strDownloadString)
        {
            string result;
            string text = string.Empty;
            try
            {
                if (strDownloadString != string.Empty)
                {
                    // With no dash, LastIndexOf gives -1 and the adjustment makes nameStart 0,
                    // which the check below rejects. For "a-b-report.csv", nameStart is 4,
                    // dotIndex is 10, and the result is "report".
                    int nameStart = strDownloadString.LastIndexOf("-");
                    nameStart += "-".Length;
                    int dotIndex = strDownloadString.LastIndexOf(".");
                    if (nameStart > 0 && dotIndex > 0)
                    {
                        text = strDownloadString.Substring(nameStart, dotIndex - nameStart);
                    }
                }
                result = text;
            }
            catch (Exception)
            {
                text = string.Empty;
                result = text;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveBlankEntries(string strSource)
        {
            if (strSource.Contains("||"))
            {
                // Each Replace pass only halves runs, so "a|||b" becomes "a||b" and then "a|b";
                // the loop repeats until no adjacent pair is left.
                while (strSource.Contains("||"))
                {
                    strSource = strSource.Replace("||", "|");
                }
            }
            return strSource;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SplitMessages(string strFilepath, List<MessageBase> objMessage, string csvFileName)
        {
            // When the flag is false, no file is created and nothing is recorded.
            if (ServiceHandler.isDataFlowing)
            {
                StreamWriter streamWriter = File.CreateText(strFilepath);
                int partNumber = 0;
                int remainder;
                if (!string.IsNullOrEmpty(csvFileName))
                {
                    // Maps the bare file name, without its folder, to the CSV name so each output
                    // file can be traced back to it later.
                    CSVDetailHash.Instance.CSVDetailsHash.Add(Path.GetFileName(strFilepath), csvFileName);
                }
                for (int i = 1; i <= objMessage.Count; i++)
                {
                    int quotient = Math.DivRem(i, 50, out remainder);
                    // Every 50th message ends the current file. With 120 messages, the base file
                    // holds 1 to 50, "part1" holds 51 to 100 and "part2" holds 101 to 120.
                    if (remainder == 0)
                    {
                        partNumber++;
                        streamWriter.Write(objMessage[i - 1].FileContent + "FENDENIA_MARKER!");
                        streamWriter.Flush();
                        streamWriter.Close();
                        // No new file is opened after the final message, so exactly 100 messages
                        // produce only the base file and "part1".
                        if (i != objMessage.Count)
                        {
                            string extension = Path.GetExtension(strFilepath);
                            // Part files sit in the same folder as the base path and insert
                            // "partN" before the extension, so "out.txt" becomes "outpart1.txt".
                            streamWriter = File.CreateText(Path.GetDirectoryName(strFilepath) + "\\" + Path.GetFileNameWithoutExtension(strFilepath) + "part" + partNumber + extension);
                            if (!string.IsNullOrEmpty(csvFileName))
                            {
                                CSVDetailHash.Instance.CSVDetailsHash.Add(Path.GetFileNameWithoutExtension(strFilepath) + "part" + partNumber + extension, csvFileName);
                            }
                        }
                    }
                    else
                    {
                        quotient++;
                        streamWriter.Write(objMessage[i - 1].FileContent + "FENDENIA_MARKER!");
                        streamWriter.Flush();
                    }
                }
                streamWriter.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveEmptySequence(string strSource)
        {
            if (strSource.Contains("|"))
            {
                while (strSource.Contains("|"))
                {
                    // A single Replace already removes every pipe; the loop then ends after one
                    // pass.
                    strSource = strSource.Replace("|", "");
                }
            }
            // Trimming after the removal also strips spaces the pipes had surrounded, so "| a |"
            // becomes "a".
            strSource = strSource.Trim();
            return strSource;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WriteFileData(string strFilePath, byte[] strWriteBytes, int iStartCounter, int iEndCounter)
        {
            FileStream fileStream = null;
            bool result = true;
            try
            {
                // A bare file name has no folder part to create.
                if (!File.Exists(strFilePath) && !string.IsNullOrEmpty(Path.GetDirectoryName(strFilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(strFilePath));
                }
                // FileMode.Create truncates any existing file, so earlier content is replaced and
                // never appended.
                fileStream = new FileStream(strFilePath, FileMode.Create);
                // iEndCounter is passed as the byte count, not an end index, so it must not exceed
                // strWriteBytes.Length minus iStartCounter.
                fileStream.Write(strWriteBytes, iStartCounter, iEndCounter);
            }
            catch (Exception)
            {
                if (fileStream != null)
                {
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }
                // Any failure, including directory creation or a bad offset, is reported only
                // through the false return, and the exception itself is dropped.
                result = false;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
            return result;
        }
    }
}
