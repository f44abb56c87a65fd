/*
 * Turns already-split CSV rows into a typed dataset of import records. It first checks the header
 * against a fixed 33-column list. For each data row it then decides whether an order message, an
 * accept message, both or neither should be built. The per-row checks are done by ValidateRecord
 * and ValidateRecord598, and a true result from either means the row failed. Each rejected row is
 * copied back into failParams as comma-joined text, while reasons collect line by line in
 * o.Message through AppendOperationMessage. After the loop, o.Success is worked out again from the
 * number of stored rows and whether any message was recorded.
 */
using System;
using System.Data;
using System.Text;
using Common;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Converts parsed CSV rows into a CsvIsoDS. values must be an object[] whose items are
        /// string[]; the first item is the header row. Rejected rows are appended to failParams,
        /// and reasons go into o.Message.
        /// </summary>
        private static CsvIsoDS ConvertToCSV(object values, ref OperationResult o, ref StringBuilder failParams, bool bValidate, Object data)
        {
            CsvIsoDS dstXlsIso = new CsvIsoDS();
            // This cast is outside the try block, so a values argument that is not an object[]
            // throws to the caller instead of producing the import error message.
            object[] rows = (object[])values;
            // Holds the position of the current row once it has passed the sender checks, and is
            // written into RecordNo. The header counts as row 0, so the first data line becomes
            // record 1.
            int rowIndex = 0;
            // Counts rows dropped for an empty or unlicensed sender; after the loop it is compared
            // with the number of data rows.
            int rejectedSenders = 0;

            try
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    // A row that is not a string[] throws here. The catch below then replaces any
                    // collected messages with the generic import error.
                    string[] records = (string[])rows[i];

                    // A short data row is skipped silently, with no failParams entry and no
                    // message. A short header (i == 0) ends the loop, which leaves the dataset
                    // empty.
                    if (records.Length < 33)
                    {
                        if (i != 0)
                            continue;
                        break;
                    }

                    // These fields are also read for the header row, but they are only used for
                    // data rows.
                    string status = records[(int)enumColCSV.Status].ToString().Trim().ToUpper();
                    string acceptReject = records[(int)enumColCSV.AcceptReject].ToString().Trim().ToUpper();
                    string messageType = records[(int)enumColCSV.MessageType].ToString().Trim().ToUpper();
                    string brokerSebiNo = records[(int)enumColCSV.BrokerSebiNo].ToString().Trim().ToUpper();
                    string fhSebiNo = records[(int)enumColCSV.FHSebiNo].ToString().Trim().ToUpper();
                    string scheme = records[(int)enumColCSV.Scheme].ToString().Trim().ToUpper();
                    string customerSebiNo = records[(int)enumColCSV.CustSebiNo].ToString().Trim().ToUpper();
                    bool isAcceptValid = false;
                    bool isOrderValid = false;

                    if (i == 0)
                    {
                        bool headerValid = true;
                        // Compares the first 33 header cells, upper-cased and trimmed, position by
                        // position with the expected names; any extra trailing columns are
                        // ignored.
                        for (int col = 0; col < 33; col++)
                        {
                            if (records[col].ToUpper().Trim() != Constants.CSV_HEADER_COLUMNS[col])
                            {
                                headerValid = false;
                                break;
                            }
                        }

                        if (!headerValid)
                        {
                            o.Success = false;
                            o.Message = Resources.ResourceManager.GetString("ErrorHeader");
                            // When the header is bad, every row goes to failParams, the header
                            // included, and no data row is processed.
                            for (int k = 0; k < rows.Length; k++)
                            {
                                failParams.Append(string.Join(",", (string[])rows[k]));
                                failParams.AppendLine();
                            }
                            break;
                        }
                        continue;
                    }

                    // Skipped rows are not stored, not reported and not counted as rejected.
                    if (status == Constants.STATUS_SKIP)
                        continue;

                    if (fhSebiNo == "")
                    {
                        // The number in the message is i, the row's position in the input, where
                        // the header is 0.
                        AppendOperationMessage(ref o, string.Concat(Resources.ResourceManager.GetString("ErrorEmptySenderPrefix"), i, Resources.ResourceManager.GetString("ErrorEmptySenderSuffix")));
                        rejectedSenders++;
                        failParams.Append(string.Join(",", records));
                        failParams.AppendLine();
                        continue;
                    }

                    if (!LicenseConstants.Instance.SenderInfo.Contains(fhSebiNo))
                    {
                        AppendOperationMessage(ref o, string.Concat(Resources.ResourceManager.GetString("ErrorUnlicensedSenderPrefix"), i, Resources.ResourceManager.GetString("ErrorUnlicensedSenderSuffix")));
                        rejectedSenders++;
                        failParams.Append(string.Join(",", records));
                        failParams.AppendLine();
                        continue;
                    }

                    // From here on the row has a licensed sender and will appear either in the
                    // dataset or in the failure output.
                    rowIndex = i;

                    if (status.Equals(Constants.STATUS_ORDER) || status.Equals(Constants.STATUS_ORDER_MODIFY))
                    {
                        bool canAccept;
                        // A true return marks the order part as failed. The canAccept value
                        // decides whether the accept part is checked at all; when it is false,
                        // isAcceptValid stays false.
                        if (ValidateRecord(records, rowIndex, bValidate, ref o, out canAccept))
                        {
                            isOrderValid = false;
                            failParams.Append(string.Join(",", records));
                            failParams.AppendLine();
                        }
                        else
                            isOrderValid = true;

                        if (acceptReject.Equals(Constants.ACCEPT))
                        {
                            if (canAccept)
                            {
                                // The isOrderValid guard keeps a row from being written to
                                // failParams twice when both the order check and the accept check
                                // fail.
                                if (ValidateRecord598(records, rowIndex, ref o))
                                {
                                    isAcceptValid = false;
                                    if (isOrderValid)
                                    {
                                        failParams.Append(string.Join(",", records));
                                        failParams.AppendLine();
                                    }
                                }
                                else
                                    isAcceptValid = true;
                            }
                        }
                        else if (acceptReject.Equals(Constants.REJECT))
                        {
                            isAcceptValid = false;
                        }
                        else
                        {
                            // An accept/reject value that is neither constant clears both flags,
                            // so the row falls through to the drop branch further down.
                            isOrderValid = false;
                            isAcceptValid = false;
                        }
                    }
                    else if (status.Equals(Constants.STATUS_ACCEPT) || status.Equals(Constants.STATUS_ACCEPT_MODIFY))
                    {
                        // An accept-only status never produces an order message, whatever the row
                        // contains.
                        isOrderValid = false;
                        if (ValidateRecord598(records, rowIndex, ref o))
                        {
                            isAcceptValid = false;
                            failParams.Append(string.Join(",", records));
                            failParams.AppendLine();
                        }
                        else
                            isAcceptValid = true;
                    }
                    else
                    {
                        // An unknown status leaves both flags false, so after it is logged here
                        // the row is dropped at the final else.
                        AppendOperationMessage(ref o, string.Concat(Resources.ResourceManager.GetString("ErrorInvalidStatusPrefix"), i, Resources.ResourceManager.GetString("ErrorInvalidStatusSuffix")));
                        failParams.Append(string.Join(",", records));
                        failParams.AppendLine();
                    }

                    string orderRemarks = string.Empty;
                    string acceptRemarks = string.Empty;

                    // If the order is valid, the row is stored with order remarks, and with accept
                    // remarks too when the accept is valid. If only the accept is valid, the row
                    // is stored with accept-only remarks. If neither is valid, the row is dropped.
                    if (isOrderValid)
                    {
                        if (bValidate)
                        {
                            // In validate mode a shorter remark is used, which leaves out the
                            // sender, broker and scheme.
                            orderRemarks = Resources.ResourceManager.GetString("RemarkOrderValidated") + DateTime.Now.ToString(Constants.REMARK_DATE_FORMAT);
                        }
                        else
                        {
                            orderRemarks = string.Concat(new string[]
                            {
                                Resources.ResourceManager.GetString("RemarkOrderFH"), fhSebiNo,
                                Resources.ResourceManager.GetString("RemarkOrderBroker"), brokerSebiNo,
                                Resources.ResourceManager.GetString("RemarkOrderScheme"), scheme,
                                Resources.ResourceManager.GetString("RemarkOrderDate"), DateTime.Now.ToString(Constants.REMARK_DATE_FORMAT)
                            });
                        }
                        orderRemarks = orderRemarks.Replace(Constants.REMARK_STRIP_TOKEN, "");

                        if (isAcceptValid)
                        {
                            if (bValidate)
                            {
                                acceptRemarks = string.Concat(Resources.ResourceManager.GetString("RemarkAcceptValidated"), messageType, Resources.ResourceManager.GetString("RemarkAcceptValidatedDate"), DateTime.Now.ToString(Constants.REMARK_DATE_FORMAT));
                            }
                            else
                            {
                                acceptRemarks = string.Concat(new string[]
                                {
                                    Resources.ResourceManager.GetString("RemarkAcceptType"), messageType,
                                    Resources.ResourceManager.GetString("RemarkAcceptFH"), fhSebiNo,
                                    Resources.ResourceManager.GetString("RemarkAcceptCustomer"), customerSebiNo,
                                    Resources.ResourceManager.GetString("RemarkAcceptScheme"), scheme,
                                    Resources.ResourceManager.GetString("RemarkAcceptDate"), DateTime.Now.ToString(Constants.REMARK_DATE_FORMAT)
                                });
                            }
                            acceptRemarks = acceptRemarks.Replace(Constants.REMARK_STRIP_TOKEN, "");
                        }
                        else
                        {
                            // An order without a valid accept is still stored, with Create598
                            // false. This false is replaced by the recomputation after the loop.
                            o.Success = false;
                        }
                    }
                    else if (isAcceptValid)
                    {
                        // Unlike the other remarks, this one does not go through the strip-token
                        // replacement.
                        acceptRemarks = string.Concat(Resources.ResourceManager.GetString("RemarkAcceptOnly"), messageType, Resources.ResourceManager.GetString("RemarkAcceptOnlyDate"), DateTime.Now.ToString(Constants.REMARK_DATE_FORMAT));
                    }
                    else
                    {
                        o.Success = false;
                        continue;
                    }

                    // Each stored row keeps the original fields as Content, plus the two flags
                    // that tell later steps which kinds of message to build.
                    CsvIsoDS.CsvIsoRow dr = (CsvIsoDS.CsvIsoRow)dstXlsIso.CsvIso.NewRow();
                    dr.Content = string.Join(",", records);
                    dr.Create598 = isAcceptValid;
                    dr.Create54X = isOrderValid;
                    dr.FileName54X = orderRemarks;
                    dr.FileName598 = acceptRemarks;
                    dr.RecordNo = rowIndex;
                    dstXlsIso.CsvIso.Rows.Add(dr);
                }
            }
            catch (Exception)
            {
                // Rows added before the exception stay in the dataset; only the message is
                // replaced.
                o.Success = false;
                o.Message = Resources.ResourceManager.GetString("ErrorCSVImport");
            }

            // Trim() needs Message to be non-null here. The generic error applies only
            // when nothing was stored and no other reason was recorded.
            if (dstXlsIso.CsvIso.Rows.Count == 0 && o.Message.Trim() == "")
            {
                o.Success = false;
                o.Message = Resources.ResourceManager.GetString("ErrorInvalidFileData");
            }

            // Fires when every data row was rejected for its sender. For example, 4 input rows
            // (header plus 3) with 3 sender rejections gives 3 == 4 - 1. A header-only input also
            // matches, since 0 == 1 - 1. Skipped rows, short rows or rows with an invalid status
            // break the equality.
            if (dstXlsIso.CsvIso.Rows.Count == 0 && rejectedSenders == rows.Length - 1 && !bValidate)
            {
                o.Success = false;
                o.Message = o.Message + Resources.ResourceManager.GetString("ErrorLastRow");
            }

            // Replaces every Success value set above, so the outcome depends only on whether at
            // least one row was stored.
            o.Success = dstXlsIso.CsvIso.Rows.Count > 0;

            // After that, a run that recorded no message at all counts as a success.
            if (string.IsNullOrEmpty(o.Message))
                o.Success = true;

            return dstXlsIso;
        }

        /// <summary>
        /// Adds the text on a new line after the existing message. Because the line break comes
        /// first, the first reason follows a leading newline when o.Message was empty.
        /// </summary>
        private static void AppendOperationMessage(ref OperationResult o, string text)
        {
            StringBuilder message = new StringBuilder();
            message.Append(o.Message);
            message.AppendLine();
            message.Append(text);
            o.Message = message.ToString();
        }
    }
}
