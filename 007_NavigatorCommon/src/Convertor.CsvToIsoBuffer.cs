/*
 * Turns a parsed CSV, given as an array of string arrays, into a CsvIsoDS dataset of rows marked
 * for 598 file creation, and collects rejected lines and messages for the caller. The first row
 * must be a 29-column header that matches CsvHeaderColumns. Each later row is screened by status,
 * by whether its sender is listed in LicenseConstants, and by ValidateRecord598. Rejected rows are
 * appended to lsbCsvLine as comma-joined text, and accepted rows become CsvIso rows with a
 * generated reference name. Success on lobjResult is decided at the end by whether any row was
 * accepted.
 */
using System;
using System.Linq;
using System.Text;

using DataTypes=System.Data;

using Common;
using Navigator.Common;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Expected header names, compared position by position against the trimmed, upper-cased
        /// cells of the first row; there are 29 of them, the same width every row must have.
        /// </summary>
        private static readonly string[] CsvHeaderColumns =
        {
            "COLUMN_01", "COLUMN_02", "COLUMN_03", "COLUMN_04", "COLUMN_05", "COLUMN_06", "COLUMN_07", "COLUMN_08",
            "COLUMN_09", "COLUMN_10", "COLUMN_11", "COLUMN_12", "COLUMN_13", "COLUMN_14", "COLUMN_15", "COLUMN_16",
            "COLUMN_17", "COLUMN_18", "COLUMN_19", "COLUMN_20", "COLUMN_21", "COLUMN_22", "COLUMN_23", "COLUMN_24",
            "COLUMN_25", "COLUMN_26", "COLUMN_27", "COLUMN_28", "COLUMN_29"
        };

        /// <summary>
        /// lsbCsvLine collects every rejected line, or every line of the file when the header is
        /// bad; lbIncluedHeader picks the reference format, and lOwner is used only when it is
        /// true.
        /// </summary>
        static CsvIsoDS ObCsvArrayToCsvIsoBuffer(object CsvArray, ref OperationResult lobjResult, ref StringBuilder lsbCsvLine,
                                            bool lbIncluedHeader, object lOwner)
        {
            object[] lobjRows = (object[])CsvArray;
            CsvIsoDS CsvIsoData = new CsvIsoDS();
            int lnTxIdRowIndex = 0; // Index of the current data row in the CsvArray
            int lnInvalidRows = 0;  // Number of rows rejected because of the sender

            try
            {
                for (int i = 0; i < lobjRows.Length; i++)
                {
                    bool Skip = false;
                    string[] CsvString = (string[])lobjRows[i]; //Convert each element into string

                    // A header of the wrong width ends the whole scan with an empty dataset; later
                    // rows of the wrong width are dropped without a message or a rejected line.
                    if (CsvString.Length != 29)
                    {
                        if (i == 0)
                            break;
                        continue;
                    }

                    // These cells are read before the header check, so on row 0 they hold header
                    // text that is never used.
                    string lsStatus = CsvString[(int)enumColCSV598.Status].ToString().Trim().ToUpper();
                    string lsBrokerSebiNo = CsvString[(int)enumColCSV598.BrokerSebiNo].ToString().Trim().ToUpper();
                    string lsFHSebiNo = CsvString[(int)enumColCSV598.FHSebiNo].ToString().Trim().ToUpper();
                    string lsScheme = CsvString[(int)enumColCSV598.Scheme].ToString().Trim().ToUpper();
                    bool? lbValid = null;

					#region "Validate Header Row"
                    if (i == 0)
                    {
                        bool lbInvalidHeader = false;
                        for (int lnCol = 0; lnCol < CsvHeaderColumns.Length; lnCol++)
                        {
                            if (CsvString[lnCol].ToUpper().Trim() != CsvHeaderColumns[lnCol])
                            {
                                lbInvalidHeader = true;
                                break;
                            }
                        }

                        if (!lbInvalidHeader)
                            continue;

                        lobjResult.Success = false;
                        lobjResult.Message = "Invalid File Format";

                        // On a bad header the whole file, header included, is returned as rejected
                        // and no data row is read.
                        for (int lnArrayRow = 0; lnArrayRow < lobjRows.Length; lnArrayRow++)
                        {
                            lsbCsvLine.Append(string.Join(",", (string[])lobjRows[lnArrayRow]));// Append each row of the rejected file
                            lsbCsvLine.AppendLine();
                        }
                        break;
                    }
			        #endregion

                    // Mandate-upload rows are neither accepted nor counted as rejected.
                    if (lsStatus == "MANDATE-UPLOAD")
                        continue;

                    // RecordNo and the row number in messages are array indices, so the first data
                    // row after the header is 1.
                    lnTxIdRowIndex = i;

                    // Sender rejections append a numbered line to the existing message and are
                    // counted, because the closing check compares that count with the number of
                    // data rows.
                    if (lsFHSebiNo == "" || !LicenseConstants.Instance.SenderInfo.Contains(lsFHSebiNo))
                    {
                        string lsMessage = string.Empty;
                        lsMessage = string.Format("Row {0} : {1}", i, "Sender is not registered");

                        StringBuilder lsbMessage = new StringBuilder();
                        lsbMessage.Append(lobjResult.Message);
                        lsbMessage.AppendLine();
                        lsbMessage.Append(lsMessage);
                        lobjResult.Message = lsbMessage.ToString();

                        lnInvalidRows++;
                        lsbCsvLine.Append(string.Join(",", CsvString));
                        lsbCsvLine.AppendLine();
                        continue;
                    }

                    if (lsStatus == "STATUS_A" || lsStatus == "STATUS_B")
                    {
                        // A true result from ValidateRecord598 rejects the row. The row's line is
                        // kept in lsbCsvLine and it never reaches the dataset.
                        if (ValidateRecord598(CsvString, lnTxIdRowIndex, ref lobjResult))
                        {
                            lbValid = false;
                            Skip = true;
                            lsbCsvLine.Append(string.Join(",", CsvString));
                            lsbCsvLine.AppendLine();
                        }
                        else
                            lbValid = true;
                    }
                    else
                    {
                        // Any status other than STATUS_A or STATUS_B is rejected without a
                        // message.
                        lbValid = false;
                        lsbCsvLine.Append(string.Join(",", CsvString));
                        lsbCsvLine.AppendLine();
                    }

                    string lsReference = string.Empty;

                    if (Skip || !lbValid.Value)
                        continue;

                    if (!lbIncluedHeader)
                    {
                        // Example: sender X1, broker B2 and scheme "S 3" give REFX1_B2_S 3_
                        // followed by a yyyyMMddHHmmss timestamp.
                        string[] lsParts = new string[8];
                        lsParts[0] = "REF";
                        lsParts[1] = lsFHSebiNo;
                        lsParts[2] = "_";
                        lsParts[3] = lsBrokerSebiNo;
                        lsParts[4] = "_";
                        lsParts[5] = lsScheme;
                        lsParts[6] = "_";
                        lsParts[7] = DateTime.Now.ToString("yyyyMMddHHmmss");
                        lsReference = string.Concat(lsParts);
                    }
                    else
                        lsReference = lOwner + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");

                    // This turns the example above into REFX1_B2_S3_ plus the timestamp, and it
                    // also strips spaces from lOwner; rows with the same parts built in the same
                    // second get the same name.
                    lsReference = lsReference.Replace(" ", "");

                    CsvIsoDS.CsvIsoRow lobjRow = CsvIsoData.CsvIso.NewCsvIsoRow();
                    lobjRow.Content = string.Join(",", CsvString);
                    lobjRow.Create54X = false;
                    // Only rows that passed validation reach this point, so Create598 is always
                    // true here.
                    lobjRow.Create598 = lbValid.Value;
                    lobjRow.FileName598 = lsReference;
                    lobjRow.RecordNo = lnTxIdRowIndex;
                    CsvIsoData.CsvIso.Rows.Add(lobjRow);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The generic message is used only when nothing else was reported, such as a valid
            // header with no data rows.
            if (CsvIsoData.CsvIso.Rows.Count == 0 && lobjResult.Message.Trim() == "")
            {
                lobjResult.Success = false;
                lobjResult.Message = "File should have atleast one data row";
            }

            // Example: a header plus three rows all rejected for their sender gives 3 == 4 - 1,
            // and "Invalid File" is appended directly after the last sender message; a file with
            // only a header also matches (0 == 0).
            if (CsvIsoData.CsvIso.Rows.Count == 0 && lnInvalidRows == lobjRows.Length - 1 && !lbIncluedHeader)
            {
                lobjResult.Success = false;
                lobjResult.Message = lobjResult.Message + "Invalid File";
            }

            if (CsvIsoData.CsvIso.Rows.Count <= 0)
            {
                lobjResult.Success = false;
                return CsvIsoData;
            }

            // Success ends true whenever at least one row was accepted, even if other rows were
            // rejected.
            lobjResult.Success = true;
            return CsvIsoData;
        }
    }
}
