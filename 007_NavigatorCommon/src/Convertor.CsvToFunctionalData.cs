/*
 * Turns a set of CSV lines into a CsvIsoDS table of rows to be turned into 54X files. The first
 * line must be a 30-column header that matches the expected names; otherwise every line is
 * rejected and parsing stops. Each later row is filtered by status and sender number, then passed
 * to TryAddOrder, which can write into the shared OperationResult. Rows that pass get a generated
 * file name. Rejected lines are appended to sbRejectedRows, and the final result is set from the
 * outcome.
 */
using System;
using System.Text;

namespace Navigator.Common
{
    public partial class Convertor
    {
        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static CsvIsoDS CsvToFunctionalData(object objCsvRows, ref global::Common.OperationResult o, ref System.Text.StringBuilder sbRejectedRows, bool blnOnInit, object objFileNameFormat)
        {
            CsvIsoDS objDS = new CsvIsoDS();
            CsvIsoDS.CsvIsoRow myRow;
            // objCsvRows must be an object[], and each element's ToString() is taken as one CSV
            // line.
            object[] arrCsvRows = (object[])objCsvRows;
            int intRowNo = 0;
            int intErrorCount = 0;
            string[] aRow;
            string sStatus, sMessageType, sSenderSebiNo, sScheme, sCustSebiNo;
            bool? bIsValid;
            string sFileName;
            string sErrorMessage;
            StringBuilder sbMessageLog;

            try
            {
                for (int intRow = 0; intRow < arrCsvRows.Length; intRow++)
                {
                    // The line is split on every comma, with no handling of quotes, so a field
                    // that contains a comma changes the column count.
                    aRow = arrCsvRows[intRow].ToString().Split(',');

                    // A row without exactly 30 fields is skipped silently and is not counted as an
                    // error. If that row is the first one, the whole loop ends and no row is
                    // produced.
                    if (aRow.Length != 30)
                    {
                        if (intRow == 0)
                        {
                            break;
                        }
                        continue;
                    }

                    // These fields are read before the header check, so the header row is also
                    // split into them, but its values are never used.
                    sStatus = aRow[(int)Convertor.enumColCSV54x.Status].ToString().Trim().ToUpper();
                    sMessageType = aRow[(int)Convertor.enumColCSV54x.MessageType].ToString().Trim().ToUpper();
                    sSenderSebiNo = aRow[(int)Convertor.enumColCSV54x.FHSebiNo].ToString().Trim().ToUpper();
                    sScheme = aRow[(int)Convertor.enumColCSV54x.Scheme].ToString().Trim().ToUpper();
                    sCustSebiNo = aRow[(int)Convertor.enumColCSV54x.CustSebiNo].ToString().Trim().ToUpper();
                    bIsValid = null;

                    // The first row must be the expected header.
                    if (intRow == 0)
                    {
                        // Each of the 30 header cells is trimmed, upper-cased and compared with
                        // the expected name at the same position; one mismatch rejects the file.
                        if (aRow[0].ToUpper().Trim() != HiddenStrings.StringTable.GetString(25790) ||
                            aRow[1].ToUpper().Trim() != HiddenStrings.StringTable.GetString(25806) ||
                            aRow[2].ToUpper().Trim() != HiddenStrings.StringTable.GetString(25846) ||
                            aRow[3].ToUpper().Trim() != HiddenStrings.StringTable.GetString(25862) ||
                            aRow[4].ToUpper().Trim() != HiddenStrings.StringTable.GetString(25886) ||
                            aRow[5].ToUpper().Trim() != HiddenStrings.StringTable.GetString(25902) ||
                            aRow[6].ToUpper().Trim() != HiddenStrings.StringTable.GetString(25916) ||
                            aRow[7].ToUpper().Trim() != HiddenStrings.StringTable.GetString(25934) ||
                            aRow[8].ToUpper().Trim() != HiddenStrings.StringTable.GetString(25944) ||
                            aRow[9].ToUpper().Trim() != HiddenStrings.StringTable.GetString(25970) ||
                            aRow[10].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26008) ||
                            aRow[11].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26042) ||
                            aRow[12].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26064) ||
                            aRow[13].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26082) ||
                            aRow[14].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26104) ||
                            aRow[15].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26136) ||
                            aRow[16].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26156) ||
                            aRow[17].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26172) ||
                            aRow[18].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26194) ||
                            aRow[19].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26222) ||
                            aRow[20].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26242) ||
                            aRow[21].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26266) ||
                            aRow[22].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26292) ||
                            aRow[23].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26312) ||
                            aRow[24].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26352) ||
                            aRow[25].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26374) ||
                            aRow[26].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26400) ||
                            aRow[27].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26420) ||
                            aRow[28].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26452) ||
                            aRow[29].ToUpper().Trim() != HiddenStrings.StringTable.GetString(26478))
                        {
                            o.Success = false;
                            o.Message = HiddenStrings.StringTable.GetString(26498);
                            // When the header fails, every line, the header included, goes to the
                            // rejected output before the loop stops.
                            for (int intCtr = 0; intCtr < arrCsvRows.Length; intCtr++)
                            {
                                sbRejectedRows.Append(arrCsvRows[intCtr].ToString());
                                sbRejectedRows.AppendLine();
                            }
                            break;
                        }
                        continue;
                    }

                    // Rows with this status are skipped without being rejected or counted as
                    // errors.
                    if (sStatus.ToUpper() == HiddenStrings.StringTable.GetString(25448))
                    {
                        continue;
                    }

                    // The record number is the index in the input array, so with the header at
                    // index 0 the first data row is record 1.
                    intRowNo = intRow;

                    // The sender number must be non-empty and present in the licensed sender list.
                    if (sSenderSebiNo == "" || !LicenseConstants.Instance.SenderInfo.Contains(sSenderSebiNo))
                    {
                        // Each error is added on a new line after the messages already in
                        // o.Message, so earlier messages are kept.
                        sErrorMessage = HiddenStrings.StringTable.GetString(25464) + intRow + HiddenStrings.StringTable.GetString(25494);
                        sbMessageLog = new StringBuilder();
                        sbMessageLog.Append(o.Message);
                        sbMessageLog.AppendLine();
                        sbMessageLog.Append(sErrorMessage);
                        o.Message = sbMessageLog.ToString();
                        // Only sender rejections are counted here; the check after the loop uses
                        // this count.
                        intErrorCount++;
                        sbRejectedRows.Append(arrCsvRows[intRow].ToString());
                        sbRejectedRows.AppendLine();
                        continue;
                    }

                    // TryAddOrder receives o by reference, so it can add its own messages for the
                    // row.
                    bIsValid = !TryAddOrder(aRow, intRowNo, blnOnInit, ref o);
                    sFileName = string.Empty;

                    if (!bIsValid.Value)
                    {
                        o.Success = false;
                        sbRejectedRows.Append(arrCsvRows[intRow].ToString());
                        sbRejectedRows.AppendLine();
                        continue;
                    }

                    if (blnOnInit)
                    {
                        // On init, objFileNameFormat must be a string. A placeholder in it is
                        // replaced by the current time in a fixed format.
                        sFileName = ((string)objFileNameFormat).Replace(HiddenStrings.StringTable.GetString(25544), DateTime.Now.ToString(HiddenStrings.StringTable.GetString(25550)));
                    }
                    else
                    {
                        // Otherwise the name is built from message type, sender, customer number,
                        // scheme and the current time, joined by separators from the table.
                        sFileName = HiddenStrings.StringTable.GetString(25570) + sMessageType + HiddenStrings.StringTable.GetString(25580) + sSenderSebiNo + HiddenStrings.StringTable.GetString(25586) + sCustSebiNo + HiddenStrings.StringTable.GetString(25592) + sScheme + HiddenStrings.StringTable.GetString(25598) + DateTime.Now.ToString(HiddenStrings.StringTable.GetString(25604));
                    }
                    // One token is removed from the finished name, whichever branch built it.
                    sFileName = sFileName.Replace(HiddenStrings.StringTable.GetString(25624), "");

                    // Accepted rows are marked for 54X output only; Create598 is always false.
                    myRow = objDS.CsvIso.NewCsvIsoRow();
                    myRow.Content = arrCsvRows[intRow].ToString();
                    myRow.Create54X = bIsValid.Value;
                    myRow.Create598 = false;
                    myRow.FileName54X = sFileName;
                    myRow.RecordNo = intRowNo;
                    objDS.CsvIso.Rows.Add(myRow);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // o.Message must not be null here, because Trim() is called on it. If no row was
            // produced and no message was set, a general message is given.
            if (objDS.CsvIso.Rows.Count == 0 && o.Message.Trim().Equals(""))
            {
                o.Success = false;
                o.Message = HiddenStrings.StringTable.GetString(26566);
            }

            // Example: 4 lines, made of a header and 3 rows that all fail the sender check, give
            // intErrorCount 3 == 4 - 1, so this extra message is added. A row that was skipped for
            // its status or its column count breaks the equality.
            if (objDS.CsvIso.Rows.Count == 0 && intErrorCount == arrCsvRows.Length - 1 && !blnOnInit)
            {
                o.Success = false;
                o.Message = o.Message + HiddenStrings.StringTable.GetString(26634);
            }

            // The final Success depends only on whether any row was added, and it replaces every
            // value set earlier.
            o.Success = objDS.CsvIso.Rows.Count > 0;
            return objDS;
        }

        #endregion
    }
}
