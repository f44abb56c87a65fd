/*
 * Looks up fields in three key-value files, whose paths come from GetCodeMappingFile,
 * GetSebiRegistrationNoFile and GetClearingHouseCodeFile. Each method opens its file for shared
 * reading and keeps only the file's last line. It splits that line into records on "@@" and each
 * record into fields on ":". It then scans the records in order for the first whose field 0 (or,
 * for the validity check, field 1) equals the argument. A match returns a chosen field or true; no
 * match returns an empty string or false.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;


namespace Navigator.Common
{
    public partial class Convertor
    {
        #region Protected Static Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string GetExchangeMapinCode(string excahnge)
        {
          
            FileStream objFileStream = null;
            StreamReader objStreamReader = null;
            string strLine = string.Empty;
            try
            {
                // FileShare.Read lets other readers open the file at the same time but refuses any
                // writer while it is open.
                objFileStream = new FileStream(GetCodeMappingFile(), FileMode.Open, FileAccess.Read, FileShare.Read);
                objStreamReader = new StreamReader(objFileStream);

                // Every pass overwrites strLine, so only the final line survives. Earlier lines
                // are read and dropped. An empty file leaves strLine empty, the split below yields
                // no records, and the method returns an empty string.
                while (!objStreamReader.EndOfStream)
                {
                    strLine = objStreamReader.ReadLine().ToString();

                }
                // Only the whole line is trimmed, so spaces around "@@" or ":" stay part of the
                // keys and values. RemoveEmptyEntries drops empty records such as the one between
                // "@@@@".
                string[] strArrayLine = strLine.Trim().Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);

                if (strArrayLine.Length > 0)
                {
                    string[] arrayLine = null;
                    for (int i = 0; i < strArrayLine.Length; i++)
                    {
                        // RemoveEmptyEntries also drops empty fields, so "A::C:D" gives three
                        // fields and later fields shift left. A record with too few fields raises
                        // IndexOutOfRangeException, which reaches the caller through the catch
                        // blocks.
                        arrayLine = strArrayLine[i].ToString().Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                        // The == comparison is ordinal and case-sensitive. A null argument never
                        // matches a field, so the method falls through to an empty string.
                        if (excahnge == arrayLine[0].ToString())
                        {
                            // Returning here still runs the finally block, so the reader and
                            // stream are disposed on every path.
                            return arrayLine[3].ToString();
                        }
                    }

                }

            }
            catch (FileNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The reader is disposed before the stream it wraps. Each variable is
                // null-checked, so a failure in the FileStream constructor leaves nothing to
                // dispose.
                if (objStreamReader != null)
                {
                    objStreamReader.Dispose();
                    objStreamReader = null;
                }
                if (objFileStream != null)
                {
                    objFileStream.Dispose();
                    objFileStream = null;
                }

            }
            // Reached when the last line holds no record whose field 0 matches.
            return string.Empty;


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string GetExchangeSebiNo(string excahnge)
        {

            FileStream objFileStream = null;
            StreamReader objStreamReader = null;
            string strLine = string.Empty;

            try
            {
                objFileStream = new FileStream(GetSebiRegistrationNoFile(), FileMode.Open, FileAccess.Read, FileShare.Read);
                objStreamReader = new StreamReader(objFileStream);

                while (!objStreamReader.EndOfStream)
                {
                    strLine = objStreamReader.ReadLine().ToString();
                }
                // Same parsing as in the mapping lookup: the last line of the file is split on
                // "@@" after an outer trim.
                string[] strArrayLine = strLine.Trim().Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);
                if (strArrayLine.Length > 0)
                {
                    string[] arrayLine = null;
                    for (int i = 0; i < strArrayLine.Length; i++)
                    {
                        arrayLine = strArrayLine[i].ToString().Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                        if (excahnge == arrayLine[0].ToString())
                        {
                            return arrayLine[1].ToString();
                        }
                    }

                }

            }
            catch (FileNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objStreamReader != null)
                {
                    objStreamReader.Dispose();
                    objStreamReader = null;
                }
                if (objFileStream != null)
                {
                    objFileStream.Dispose();
                    objFileStream = null;
                }

            }
            return string.Empty;
        }
        /// <summary>
        /// Reads the clearing-house file and returns field 2 of the first record whose field 0
        /// matches. Each record therefore needs at least three non-empty fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string GetClearingHouseCode(string exchange)
        {
            FileStream objFileStream = null;
            StreamReader objStreamReader = null;
            string strLine = string.Empty;

            try
            {
                objFileStream = new FileStream(GetClearingHouseCodeFile(), FileMode.Open, FileAccess.Read, FileShare.Read);
                objStreamReader = new StreamReader(objFileStream);
                while (!objStreamReader.EndOfStream)
                {
                    strLine = objStreamReader.ReadLine().ToString();

                }
                string[] strArrayLine = strLine.Trim().Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);
                if (strArrayLine.Length > 0)
                {
                    string[] arrayLine = null;
                    for (int i = 0; i < strArrayLine.Length; i++)
                    {
                        arrayLine = strArrayLine[i].ToString().Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                        if (exchange == arrayLine[0].ToString())
                        {
                            // For "A:B:C@@E:F:G", "E" yields "G".
                            return arrayLine[2].ToString();
                        }
                    }

                }

            }
            catch (FileNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objStreamReader != null)
                {
                    objStreamReader.Dispose();
                    objStreamReader = null;
                }
                if (objFileStream != null)
                {
                    objFileStream.Dispose();
                    objFileStream = null;
                }

            }
            return string.Empty;
        }

        /// <summary>
        /// Reports whether the argument appears as field 0 or field 1 of any record in the same
        /// mapping file that GetExchangeMapinCode reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool IsExchangeCodeVaild(string exchange)
        {
            FileStream objFileStream = null;
            StreamReader objStreamReader = null;
            string strLine = string.Empty;
            try
            {
                objFileStream = new FileStream(GetCodeMappingFile(), FileMode.Open, FileAccess.Read, FileShare.Read);
                objStreamReader = new StreamReader(objFileStream);

                while (!objStreamReader.EndOfStream)
                {
                    strLine = objStreamReader.ReadLine().ToString();

                }
                string[] strArrayLine = strLine.Trim().Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);

                if (strArrayLine.Length > 0)
                {
                    string[] arrayLine = null;
                    for (int i = 0; i < strArrayLine.Length; i++)
                    {
                        arrayLine = strArrayLine[i].ToString().Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                        // Field 0 is tested before field 1 in each record. For "A:B:C:D", both "A"
                        // and "B" return true.
                        if (exchange == arrayLine[0].ToString())
                        {
                            return true;
                        }
                        // If field 0 does not match and the record has a single field, reading
                        // field 1 throws instead of moving on to the next record.
                        if (exchange == arrayLine[1].ToString())
                        {
                            return true;
                        }
                    }

                }

            }
            catch (FileNotFoundException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objStreamReader != null)
                {
                    objStreamReader.Dispose();
                    objStreamReader = null;
                }
                if (objFileStream != null)
                {
                    objFileStream.Dispose();
                    objFileStream = null;
                }

            }
            // An empty file, an unmatched argument or a null argument ends here.
            return false;
        }
        #endregion
    }


}
