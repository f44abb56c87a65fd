/*
 * Splits a comma-separated consignment file into lines, checks the header row against a fixed 34-
 * or 35-column layout, then sorts the lines into a valid and an invalid builder owned by the
 * caller. Only the red bin message type gets per-line checks: column count, a numeric first field,
 * blank trailing columns, and several field rules. For any other type, every line, the header
 * included, is copied to the valid builder unchecked. Each rejected line adds one message to
 * oResult.Log. A final pass compares column counts against the last processed line before the
 * result is returned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Common;
using DataTypes;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Returns true only when at least one line reached strValidCSVContent and every line after
        /// the header has the same column count as the last line processed. The builders are
        /// appended to and never cleared, so any text the caller already put in them stays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidCSVHeader(string csvFile, string strMessageType, bool remarks, ref StringBuilder strValidCSVContent, ref StringBuilder strInvalidCSVContent, ref OperationResult oResult)
        {
            bool isInvalidLine = false;
            bool IsValideCSV = false;
            string[] strLines;
            string strLine = string.Empty;
            int columnsCount = -1;
            int invalidConsignmentCount = 0;
            string errorMessage;
            StringBuilder errorSb = new StringBuilder();

            // Lines are split only on Environment.NewLine, and blank lines are dropped; an input
            // that is empty after trimming yields no lines and returns false.
            strLines = csvFile.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            if (strLines.Length <= 0)
            {
                return IsValideCSV;
            }

            string[] strCsvHeaders = strLines[0].Split(new char[] { ',' }); // index number
            // A header with any other field count puts its message into strValidCSVContent, not
            // the invalid builder, and returns false.
            if (strCsvHeaders.Length != 35 && strCsvHeaders.Length != 34)
            {
                strValidCSVContent.Append("Invalid CSV header");
                return IsValideCSV;
            }

            // Header names are compared after upper-casing, so letter case does not matter. Only
            // the listed indices are checked; other positions such as 6, 9 or 11 may hold any
            // name. Index 34 is checked only when the header has 35 fields.
            if (string.Compare(strCsvHeaders[0].ToUpper(), "CONID") != 0
                || string.Compare(strCsvHeaders[1].ToUpper(), "CONDTE") != 0
                || string.Compare(strCsvHeaders[2].ToUpper(), "CONTIM") != 0
                || string.Compare(strCsvHeaders[3].ToUpper(), "CUSACC") != 0
                || string.Compare(strCsvHeaders[4].ToUpper(), "CUSNAM") != 0
                || string.Compare(strCsvHeaders[5].ToUpper(), "CUSSTR") != 0
                || string.Compare(strCsvHeaders[7].ToUpper(), "CUSSUB") != 0
                || string.Compare(strCsvHeaders[8].ToUpper(), "CUSPOST") != 0
                || string.Compare(strCsvHeaders[10].ToUpper(), "CUSREF") != 0
                || string.Compare(strCsvHeaders[12].ToUpper(), "CUSINST") != 0
                || string.Compare(strCsvHeaders[17].ToUpper(), "CUSEMAIL") != 0
                || string.Compare(strCsvHeaders[18].ToUpper(), "AD1NAME") != 0
                || string.Compare(strCsvHeaders[20].ToUpper(), "AD1STRT") != 0
                || string.Compare(strCsvHeaders[24].ToUpper(), "AD1SURB") != 0
                || string.Compare(strCsvHeaders[25].ToUpper(), "AD1POST") != 0
                || string.Compare(strCsvHeaders[26].ToUpper(), "AD1PHON") != 0
                || string.Compare(strCsvHeaders[30].ToUpper(), "AD1EMAIL") != 0
                || string.Compare(strCsvHeaders[31].ToUpper(), "SRVTYP") != 0
                || string.Compare(strCsvHeaders[32].ToUpper(), "SRVVER") != 0
                || string.Compare(strCsvHeaders[33].ToUpper(), "SRVREG") != 0
                || (strCsvHeaders.Length == 35 && string.Compare(strCsvHeaders[34].ToUpper(), "SRVHCP") != 0))
            {
                // On a header-name mismatch, the whole input goes to the invalid builder and no
                // line is processed.
                strInvalidCSVContent.Append(csvFile.ToString()); // Invalid CSV content
                return IsValideCSV;
            }

            // For the red bin message type the loop starts at index 1, so the header row is not
            // validated as a record.
            for (int j = strMessageType == MessageType.ConsignmentListRedBin.ToString() ? 1 : 0; j < strLines.Length; j++)
            {
                errorMessage = string.Empty;
                strLine = strLines[j];
                string[] values = strLines[j].Split(new string[] { "," }, StringSplitOptions.None);
                // columnsCount always equals values.Length. It is overwritten on every pass, so
                // after the loop it holds the last line's count.
                columnsCount = strLine.Split(new string[] { "," }, StringSplitOptions.None).Length;

                if (strMessageType == MessageType.ConsignmentListRedBin.ToString())
                {
                    // With more than 35 columns, extra trailing columns are allowed when blank.
                    // For example, with remarks false and 36 columns, values[34] and values[35]
                    // must each be "" or a single space.
                    if (columnsCount > 35)
                    {
                        if (!IsNumeric(values[0]))
                        {
                            errorMessage = "Line " + (j + 1) + ": consignment number is invalid";
                            invalidConsignmentCount++;
                            isInvalidLine = true;
                        }
                        else
                        {
                            // columns after the last expected one may only be blank
                            for (int k = remarks ? 35 : 34; k < columnsCount; k++)
                            {
                                // Only an empty string or exactly one space counts as blank here;
                                // two spaces make the line invalid.
                                if (values[k] != "" && values[k] != " ")
                                {
                                    if (remarks)
                                    {
                                        errorMessage = "Line " + (j + 1) + ": unexpected values after the remarks column";
                                    }
                                    else
                                    {
                                        errorMessage = "Line " + (j + 1) + ": unexpected values after the last column";
                                    }
                                    isInvalidLine = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if (columnsCount == 34 || columnsCount == 35)
                    {
                        if (!IsNumeric(values[0]))
                        {
                            errorMessage = "Line " + (j + 1) + ": consignment number is invalid";
                            invalidConsignmentCount++;
                            isInvalidLine = true;
                        }
                        else if (remarks)
                        {
                            // With remarks on, a line of exactly 34 columns is rejected.
                            if (columnsCount != 35)
                            {
                                errorMessage = "Line " + (j + 1) + ": remarks column is missing";
                                isInvalidLine = true;
                            }
                        }
                        else if (columnsCount != 34 || !values[33].Contains(" "))
                        {
                            errorMessage = "Line " + (j + 1) + ": last column is invalid";
                            isInvalidLine = true;
                        }
                    }
                    else
                    {
                        errorMessage = "Line " + (j + 1) + ": invalid number of columns";
                        isInvalidLine = true;
                    }

                    #region Checking Valid Fields in CSV file
                    // Field rules run only when the structural checks passed. The first failing
                    // rule sets the message, so each line gets at most one error. Column numbers
                    // in the messages are 1-based, so values[4] is reported as column 5.
                    if (!isInvalidLine)
                    {
                        // For example, a 14-character value in values[4] fails; 13 characters
                        // pass.
                        if (values[4].Length > 13)
                        {
                            errorMessage = "Line " + (j + 1) + ": column 5 must be a string of maximum length 13";
                            isInvalidLine = true;
                        }
                        else if (!string.IsNullOrEmpty(values[3].ToString().Trim()))
                        {
                            errorMessage = "Line " + (j + 1) + ": column 4 must be empty";
                            isInvalidLine = true;
                        }
                        else if (values[6].Length != 8)
                        {
                            errorMessage = "Line " + (j + 1) + ": column 7 must be 8 characters long";
                            isInvalidLine = true;
                        }
                        else if (values[7].Length != 8)
                        {
                            errorMessage = "Line " + (j + 1) + ": column 8 must be 8 characters long";
                            isInvalidLine = true;
                        }
                        else if (values[12].Contains("<") && values[12].Contains(">"))
                        {
                            errorMessage = "Line " + (j + 1) + ": column 13 contains invalid characters";
                            isInvalidLine = true;
                        }
                        else if (values[13].Contains("<") && values[13].Contains(">"))
                        {
                            errorMessage = "Line " + (j + 1) + ": column 14 contains invalid characters";
                            isInvalidLine = true;
                        }
                        else if (columnsCount > 35 && values[23].Contains("<") && values[23].Contains(">"))
                        {
                            errorMessage = "Line " + (j + 1) + ": column 24 contains invalid characters";
                            isInvalidLine = true;
                        }
                    }
                    #endregion
                }

                // Each line lands in exactly one builder. Each line is followed by a newline.
                if (isInvalidLine)
                {
                    strInvalidCSVContent.Append(strLines[j].ToString()); // Invalid CSV content
                    strInvalidCSVContent.AppendLine();
                    // errorSb is cleared first so that each log entry holds only this line's
                    // message.
                    errorSb.Clear();
                    errorSb.Append(errorMessage);
                    errorSb.AppendLine();
                    oResult.Log.Add(errorSb.ToString());
                    // The flag carries across iterations, so without this reset every later line
                    // would be treated as invalid.
                    isInvalidLine = false;
                }
                else
                {
                    strValidCSVContent.Append(strLines[j].ToString()); // Valid CSV content
                    strValidCSVContent.AppendLine();
                    // One valid line is enough to set the flag; invalid lines never clear it.
                    IsValideCSV = true;
                }
            }

            // "No valid records found" is written only when every record line failed
            // the consignment-number check. Lines that failed for other reasons keep this from
            // firing.
            if (strValidCSVContent.ToString() == "" && invalidConsignmentCount == strLines.Length - 1)
            {
                IsValideCSV = false;
                strValidCSVContent.Append("No valid records found");
            }

            if (IsValideCSV)
            {
                // The check starts at index 1 and compares each line with the last processed
                // line's count. For example, if the last line has 35 fields and an earlier one has
                // 36, the result becomes false. The builders keep the content already appended.
                for (int k = 1; k < strLines.Length; k++)
                {
                    if (columnsCount != strLines[k].Split(new string[] { "," }, StringSplitOptions.None).Length)
                    {
                        IsValideCSV = false;
                    }
                }
            }

            return IsValideCSV;
        }
    }
}
