/*
 * Turns a CSV text into one joined control string by grouping rows on fields 3, 4 and 7 and
 * appending a reason text per row from HelperFunctions.GetReason. Both CreateFile overloads first
 * load up to ten client-code pairs from the file named by GetClientInfoFile. They then run a date
 * check over every row and stop with an empty string if the result is marked failed. A second pass
 * maps the client code, zero-pads a date field and gathers reasons per key; rows whose reason is
 * the invalid-date marker are logged into oResult.Message instead. The second overload also strips
 * invalid characters from each field and copies flagged raw rows into a builder the caller
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using DataTypes;
using Common;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Returns the joined reason text for all row groups, or an empty string with
        /// oResult.Success set to false when reading the mapping file or any later step throws. A
        /// row with fewer than eight fields after splitting, or fewer than fifteen for IFN598, is
        /// one such case, since fields 3, 4, 7 and the padded field are read without checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CreateFile(string csvFile, string messageType, ref OperationResult oResult)
        {

            StringBuilder serControl = new StringBuilder();
            try
            {

                StringBuilder sbInvalidDateInfo = new StringBuilder();
                // Splitting on Environment.NewLine with RemoveEmptyEntries drops blank lines, so
                // the row numbers reported later (i + 1) count only non-empty lines. Text whose
                // line endings differ from the platform's stays a single row.
                string[] retLines = csvFile.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                string[] x = null, y = null;
                string[] _tmp = null;

                Dictionary<CSVRowKey, List<string[]>> histFiles = new Dictionary<CSVRowKey, List<string[]>>();
                Dictionary<CSVRowKey, StringBuilder> reprocessCtrlMsgFiles = new Dictionary<CSVRowKey, StringBuilder>();

                FileStream fileStream = null;
                StreamReader streamReader = null;

                // Fixed room for ten pairs: mapping lines past the tenth are split but ignored,
                // and countArray records how many slots are filled so lookups never touch the null
                // slots.
                string[,] arrClientCodeMapping = new string[10, 2];
                string[] arrMapping;
                int countArray = 0;


                bool bIsValidDate = false;
                string strReason = string.Empty;

                string strTemp = string.Empty;
                string strMessage = string.Empty;


                try
                {
                    // Opened read-only with shared read access; the finally block below closes
                    // reader and stream whether loading succeeds or fails, and both catches return
                    // before any CSV row is processed.
                    fileStream = new System.IO.FileStream(GetClientInfoFile(), FileMode.Open, FileAccess.Read, FileShare.Read);
                    streamReader = new StreamReader(fileStream);
                    // Each line read is kept with its newline, so the split below gives one
                    // entry per mapping line.
                    while (!streamReader.EndOfStream)
                        strMessage += streamReader.ReadLine() + Environment.NewLine;

                    arrMapping = strMessage.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                    if (arrMapping.Length > 0)
                    {
                        for (int iOuter = 0; iOuter < arrMapping.Length; iOuter++)
                        {
                            strTemp = arrMapping[iOuter].ToString();
                            // Each mapping line is split, with empty parts removed, into a
                            // from-code and a to-code, e.g. parts "A" and "B" map client code A to
                            // B. A line that yields fewer than two parts throws on _tmp[1], which
                            // the catch below turns into a failed result.
                            _tmp = strTemp.Split(new string[] { OBVATOConstants.STR_HASHMARK }, StringSplitOptions.RemoveEmptyEntries);
                            if (countArray < arrClientCodeMapping.GetLength(0))
                            {
                                arrClientCodeMapping[countArray, 0] = _tmp[0];
                                arrClientCodeMapping[countArray, 1] = _tmp[1];
                                countArray++;
                            }

                        }
                    }
                }
                catch (FileNotFoundException ex)
                {
                    // FileNotFoundException and any other error are handled the same way: the
                    // message goes to oResult and nothing from the CSV is processed.
                    oResult.Message = ex.Message;
                    oResult.Success = false;
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    oResult.Message = ex.Message;
                    oResult.Success = false;
                    return string.Empty;
                }
                finally
                {
                    if (streamReader != null)
                    {
                        streamReader.Close();
                        streamReader = null;
                    }
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream = null;
                    }
                }

                // First pass: every row is split on the comma delimiter and handed to
                // DateValidation with its 1-based row number. The loop does not stop early, so
                // later rows are still checked after a bad one.
                for (int i = 0; i < retLines.Length; i++)
                {
                    x = retLines[i].Split(new string[] { OBVATOConstants.OnsetCommaDelimiterString }, StringSplitOptions.None);
                    DateValidation(x, i + 1, ref oResult);
                }

                // Success is not reset anywhere here, so a result that was already failed on entry
                // also ends the call with an empty string.
                if (!oResult.Success)
                    return string.Empty;




                for (int i = 0; i < retLines.Length; i++)
                {
                    bool bDateMatched = false;


                    // The second pass splits on OnsetDelimiterString, not the comma delimiter used
                    // for validation, so the field positions below follow this split.
                    x = retLines[i].Split(new string[] { OBVATOConstants.OnsetDelimiterString }, StringSplitOptions.None);


                    // Only the first countArray slots are searched and the first matching
                    // from-code wins; a code with no match stays as it is.
                    for (int iCount = 0; iCount < countArray; iCount++) //Client code mapping
                    {
                        if (arrClientCodeMapping[iCount, 0] == Convert.ToString(x[3].ToString()))
                        {
                            x[3] = arrClientCodeMapping[iCount, 1];
                            break;
                        }
                    }


                    // Index of the field that gets zero-padded: field 3 normally, field 14 for
                    // IFN598 messages.
                    int _replacedLength = 3;
                    if (messageType == OBVATOConstants.STR_IFN598)// if it is 598, then delimiter will be vary.
                    {
                        _replacedLength = 14;
                    }


                    // A one-character value gets a leading zero, so "7" becomes "07", and an empty
                    // field becomes "0". For messages other than IFN598 this is field 3, padded
                    // after the client-code mapping, so the grouping key sees the padded value.
                    if (x[_replacedLength].Length < 2)//Date Info doesn't come at end of file. It comes in between
                    { x[_replacedLength] = "0" + x[_replacedLength]; }



                    // y holds the previous row's fields after mapping and padding, so the first
                    // row never compares and bDateMatched stays false.
                    if (y != null)
                        bDateMatched = IsLatest(y, x); // check for the latest date between 2 records


                    List<string[]> sFiles = null;
                    histFiles.TryGetValue(new CSVRowKey(x[3], x[4], x[7]), out sFiles); //Check if record exists in History File. 
                    if (sFiles == null) // is 1st record with the array key
                    {
                        sFiles = new List<string[]>();
                        if (bDateMatched) sFiles.Add(y);// if true, then add current record to array. Older record is to be overwritten
                        sFiles.Add(x);
                        histFiles.Add(new CSVRowKey(x[3], x[4], x[7]), sFiles);
                    }
                    else
                    {
                        sFiles.Add(x); //Add current record to list
                    }



                    // bSearch tells GetReason whether this key was seen before. It ends up true
                    // for a repeat key whose builder is still empty, or for an MGA630 repeat whose
                    // builder has text, and false otherwise.
                    bool bSearch = false;
                    StringBuilder sbSerControl = null;
                    reprocessCtrlMsgFiles.TryGetValue(new CSVRowKey(x[3], x[4], x[7]), out sbSerControl); //Check if we have ser control for the report number
                    if (sbSerControl != null)
                    {
                        bSearch = true;
                        if (sbSerControl.Length > 0)
                        {
                            // For MGA630 every comma is removed from the stored reasons before the
                            // next one is appended. StringBuilder.Replace changes the same
                            // instance held in the dictionary, so the assignment keeps that
                            // object.
                            if (messageType == ((MessageType)MessageType.MGA630).ToString())
                                sbSerControl = sbSerControl.Replace(OBVATOConstants.STR_COMMA, string.Empty);
                            else
                                bSearch = false;
                        }


                        strReason = Convert.ToString(HelperFunctions.GetReason(x, messageType, bSearch));
                        // A row whose reason equals the invalid-date marker adds nothing to its
                        // key's builder; only the log line with its 1-based row number is
                        // prepared.
                        if (strReason == OBVATOConstants.STR_INVALID_DATE)
                        {
                            strTemp = OBVATOConstants.STR_INVALID_DATE_LOG1 + (i + 1) + OBVATOConstants.STR_INVALID_DATE_LOG2;
                            bIsValidDate = true;
                        }
                        else
                        {
                            sbSerControl.Append(strReason); // Get the reason for the last insert value for the report number in the array
                        }
                    }

                    else //No Record was found previously in the array for this report number
                    {
                        // New key: the builder is stored even when this first row is flagged, so
                        // later rows with the key take the repeat path with an empty builder and
                        // get bSearch true.
                        sbSerControl = new StringBuilder();
                        strReason = Convert.ToString(HelperFunctions.GetReason(x, messageType, bSearch));
                        if (strReason == OBVATOConstants.STR_INVALID_DATE)
                        {
                            strTemp = OBVATOConstants.STR_INVALID_DATE_LOG1 + (i + 1) + OBVATOConstants.STR_INVALID_DATE_LOG2;
                            bIsValidDate = true;
                        }
                        else
                        {
                            sbSerControl.Append(strReason);
                        }

                        reprocessCtrlMsgFiles.Add(new CSVRowKey(x[3], x[4], x[7]), sbSerControl);
                        bSearch = false;
                    }

                    // Set after grouping so the next row compares against this one.
                    y = x;
                    // Despite its name, bIsValidDate is set only for flagged rows and is cleared
                    // after logging so the next row starts unflagged. Success is left unchanged,
                    // so flagged rows do not make the call fail.
                    if (bIsValidDate)
                    {
                        sbInvalidDateInfo.Append(strTemp);
                        HelperFunctions.Append_Line_Feed(sbInvalidDateInfo);
                        // Message is replaced each time with the whole log gathered so
                        // far, not just the latest entry.
                        oResult.Message = sbInvalidDateInfo.ToString();
                        bIsValidDate = false;
                    }
                }

                // Reasons are joined with no separator between keys, in the dictionary's
                // enumeration order; a key whose rows were all flagged adds nothing.
                foreach (StringBuilder content in reprocessCtrlMsgFiles.Values)
                {
                    serControl.Append(content.ToString());
                }

                return serControl.ToString();
            }
            catch (Exception ex)
            {
                // Any exception from the CSV passes, such as one from a short row, discards the
                // partial output and reports the exception message.
                oResult.Message = ex.Message;
                oResult.Success = false;
                return string.Empty;
            }
        }

        /// <summary>
        /// Same flow as the first overload, plus per-field cleaning and a copy of each flagged
        /// row's text into strInvalidCSVContent. The caller's builder is appended to, never
        /// replaced, and must be non-null if any row gets flagged; otherwise the append throws and
        /// the call fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CreateFile(string csvFile, string messageType, ref OperationResult oResult, ref StringBuilder strInvalidCSVContent)
        {

            StringBuilder serControl = new StringBuilder();

            try
            {

                StringBuilder sbInvalidDateInfo = new StringBuilder();
                string[] retLines = csvFile.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                string[] x = null, y = null;

                Dictionary<CSVRowKey, List<string[]>> histFiles = new Dictionary<CSVRowKey, List<string[]>>();
                Dictionary<CSVRowKey, StringBuilder> reprocessCtrlMsgFiles = new Dictionary<CSVRowKey, StringBuilder>();

                FileStream fileStream = null;
                StreamReader streamReader = null;

                string[,] arrClientCodeMapping = new string[10, 2];
                string[] arrMapping;
                int countArray = 0;


                bool bIsValidDate = false;
                string strReason = string.Empty;

                string strTemp = string.Empty;
                string strMessage = string.Empty;


                try
                {
                    // Reads the mapping file the same way as the first overload: one entry per
                    // line, for at most 10 entries.
                    fileStream = new System.IO.FileStream(GetClientInfoFile(), FileMode.Open, FileAccess.Read, FileShare.Read);
                    streamReader = new StreamReader(fileStream);
                    while (!streamReader.EndOfStream)
                        strMessage += streamReader.ReadLine() + Environment.NewLine;

                    arrMapping = strMessage.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                    if (arrMapping.Length > 0)
                    {
                        for (int iOuter = 0; iOuter < arrMapping.Length; iOuter++)
                        {
                            strTemp = arrMapping[iOuter].ToString();
                            string[] _tmp = strTemp.Split(new string[] { OBVATOConstants.STR_HASHMARK }, StringSplitOptions.RemoveEmptyEntries);
                            if (countArray < arrClientCodeMapping.GetLength(0))
                            {
                                arrClientCodeMapping[countArray, 0] = _tmp[0];
                                arrClientCodeMapping[countArray, 1] = _tmp[1];
                                countArray++;
                            }
                        }
                    }
                }
                catch (FileNotFoundException ex)
                {
                    oResult.Message = ex.Message;
                    oResult.Success = false;
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    oResult.Message = ex.Message;
                    oResult.Success = false;
                    return string.Empty;
                }
                finally
                {
                    if (streamReader != null)
                    {
                        streamReader.Close();
                        streamReader = null;
                    }
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream = null;
                    }
                }


                // Validation sees the raw lines, before invalid characters are removed below.
                for (int i = 0; i < retLines.Length; i++)
                {
                    x = retLines[i].Split(new string[] { OBVATOConstants.OnsetCommaDelimiterString }, StringSplitOptions.None);
                    DateValidation(x, i + 1, ref oResult);
                }

                if (!oResult.Success)
                    return string.Empty;

                for (int i = 0; i < retLines.Length; i++)
                {
                    bool bDateMatched = false;


                    x = retLines[i].Split(new string[] { OBVATOConstants.OnsetDelimiterString }, StringSplitOptions.None);


                    // Cleaning runs before client-code mapping, so the mapping compares cleaned
                    // codes, and the grouping key and GetReason also see cleaned fields.
                    for (int substr = 0; substr < x.Length; substr++) //Remove invalid characters in each field
                    {
                        x[substr] = Convert.ToString(HelperFunctions.RemoveInvalidChars(x[substr]));
                    }

                    for (int iCount = 0; iCount < countArray; iCount++) //Client code mapping
                    {
                        if (arrClientCodeMapping[iCount, 0] == Convert.ToString(x[3].ToString()))
                        {
                            x[3] = arrClientCodeMapping[iCount, 1];
                            break;
                        }


                    }




                    int _replacedLength = 3;
                    if (messageType == OBVATOConstants.STR_IFN598)// if it is 598, then delimiter will be vary.
                    {
                        _replacedLength = 14;
                    }




                    // Padding applies to the cleaned field, so a field that cleaning shortens to
                    // one character is padded as well.
                    if (x[_replacedLength].Length < 2)//Date Info doesn't come at end of file. It comes in between
                    { x[_replacedLength] = "0" + x[_replacedLength]; }

                    if (y != null)
                        bDateMatched = IsLatest(y, x); // check for the latest date between 2 records


                    List<string[]> sFiles = null;
                    histFiles.TryGetValue(new CSVRowKey(x[3], x[4], x[7]), out sFiles); //Check if record exists in History File. 
                    if (sFiles == null) // is 1st record with the array key
                    {
                        sFiles = new List<string[]>();
                        if (bDateMatched) sFiles.Add(y);// if true, then add current record to array. Older record is to be overwritten
                        sFiles.Add(x);

                        histFiles.Add(new CSVRowKey(x[3], x[4], x[7]), sFiles);
                    }
                    else
                    {
                        sFiles.Add(x); //Add current record to list
                    }



                    // Same bSearch rules as the first overload; the MGA630 comma removal and the
                    // reason lookup work on the cleaned, mapped fields.
                    bool bSearch = false;
                    StringBuilder sbSerControl = null;
                    reprocessCtrlMsgFiles.TryGetValue(new CSVRowKey(x[3], x[4], x[7]), out sbSerControl); //Check if we have ser control for the report number
                    if (sbSerControl != null)
                    {
                        bSearch = true;
                        if (sbSerControl.Length > 0)
                        {
                            if (messageType == ((MessageType)MessageType.MGA630).ToString())
                                sbSerControl = sbSerControl.Replace(OBVATOConstants.STR_COMMA, string.Empty);
                            else
                                bSearch = false;
                        }

                        strReason = Convert.ToString(HelperFunctions.GetReason(x, messageType, bSearch));
                        if (strReason == OBVATOConstants.STR_INVALID_DATE)
                        {
                            strTemp = OBVATOConstants.STR_INVALID_DATE_LOG1 + (i + 1) + OBVATOConstants.STR_INVALID_DATE_LOG2;
                            bIsValidDate = true;
                        }
                        else
                        {
                            sbSerControl.Append(strReason); // Get the reason for the last insert value for the report number in the array
                        }
                    }

                    else //No Record was found previously in the array for this report number
                    {
                        sbSerControl = new StringBuilder();
                        strReason = Convert.ToString(HelperFunctions.GetReason(x, messageType, bSearch));
                        if (strReason == OBVATOConstants.STR_INVALID_DATE)
                        {
                            strTemp = OBVATOConstants.STR_INVALID_DATE_LOG1 + (i + 1) + OBVATOConstants.STR_INVALID_DATE_LOG2;
                            bIsValidDate = true;
                        }
                        else
                        {
                            sbSerControl.Append(strReason);
                        }

                        reprocessCtrlMsgFiles.Add(new CSVRowKey(x[3], x[4], x[7]), sbSerControl);
                        bSearch = false;
                    }

                    y = x;

                    if (true == bIsValidDate)
                    {
                        // retLines[i] is the row text before cleaning and mapping, so the copied
                        // content holds the input line as split from csvFile.
                        strInvalidCSVContent.Append(retLines[i].ToString());
                        HelperFunctions.Append_Line_Feed(strInvalidCSVContent);
                        sbInvalidDateInfo.Append(strTemp);
                        HelperFunctions.Append_Line_Feed(sbInvalidDateInfo);
                        oResult.Message = sbInvalidDateInfo.ToString();
                        bIsValidDate = false;
                    }
                }
                // Flagged rows appear only in strInvalidCSVContent and the log, never in the
                // returned text.
                foreach (StringBuilder content in reprocessCtrlMsgFiles.Values)
                {
                    serControl.Append(content.ToString());
                }

                return serControl.ToString();
            }
            catch (Exception ex)
            {
                // On failure strInvalidCSVContent keeps whatever rows were appended before the
                // exception.
                oResult.Message = ex.Message;
                oResult.Success = false;
                return string.Empty;
            }
        }
    }
}
