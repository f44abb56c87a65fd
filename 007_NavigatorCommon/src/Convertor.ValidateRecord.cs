/*
 * Decides whether one parsed CSV row, an object array indexed by column enums, fails validation,
 * and appends a message with the row number to an OperationResult shared across rows.
 * ValidateRecord handles the general layout and can also flag a row as not to be processed.
 * ValidateRecord598 applies the same rules to the 598 layout, with "-1" in place of "N" as the
 * reason code that needs a description. Each row reports at most one error, from the first rule
 * that matches.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Common;
using DataTypes;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Validates a response record and appends the validation messages to the operation result
        /// </summary>
        /// <returns>true when the record has validation errors</returns>
        private static bool ValidateRecord(Object record, Int32 rowNumber, bool checkBlankFields, ref OperationResult opResult, out bool canProcess)
        {
            Boolean returnValue = false;
            string result = string.Empty;
            // Fetched on every call, but only used for rejected rows whose reason code is neither
            // blank nor "N".
            List<string> lstRejCodes = GetAllRejectionCodes();
            // Only the two early exits below clear this flag.
            canProcess = true;

            // This check upper-cases the flag, so "n" also matches, while the checks further down
            // compare "R" exactly.
            if (((object[])record)[(int)enumColCSV.AcceptReject].ToString().ToUpper() == "N" && ((object[])record)[(int)enumColCSV.MessageType].ToString() == "")
            {
                // If message-type validation is off or blank fields are not being checked, the row
                // is skipped: canProcess becomes false and false is returned, so no error is
                // recorded. Otherwise the row goes on to normal validation.
                if (!Configuration.Instance.bValidateMessageType || !checkBlankFields)
                {
                    canProcess = false;
                    return returnValue;
                }
            }

            // Same skip rule for rejected rows with a blank DIPDISNo, controlled by
            // bValidateDIPDISNo.
            if (((object[])record)[(int)enumColCSV.AcceptReject].ToString().ToUpper() == "R" && ((object[])record)[(int)enumColCSV.DIPDISNo].ToString() == "")
            {
                if (!Configuration.Instance.bValidateDIPDISNo || !checkBlankFields)
                {
                    canProcess = false;
                    return returnValue;
                }
            }

            //Validate the individual csv record.
            if (((object[])record)[(int)enumColCSV.AcceptReject].ToString() == "")
            {
                returnValue = true;
                // A missing accept/reject flag yields only the row number, e.g. row 7 gives "7".
                result = result + "" + rowNumber + "";
            }
            else if (((object[])record)[(int)enumColCSV.AcceptReject].ToString() == "R" && ((object[])record)[(int)enumColCSV.ReasonCode].ToString() == "")
            {
                returnValue = true;
                result = result + "ReasonCode" + rowNumber + "";
            }
            else if (((object[])record)[(int)enumColCSV.AcceptReject].ToString() == "R")
            {
                // Reason code "N" requires a description: for the values R, N and blank at row 3
                // the message is "ReasonDescription3".
                if (((object[])record)[(int)enumColCSV.ReasonCode].ToString() == "N" && ((object[])record)[(int)enumColCSV.ReasonDescription].ToString() == "")
                {
                    returnValue = true;
                    result = result + "ReasonDescription" + rowNumber + "";
                }
                else if (((object[])record)[(int)enumColCSV.ReasonCode].ToString() != "" && ((object[])record)[(int)enumColCSV.ReasonCode].ToString() != "N"
                    && !lstRejCodes.Contains(((object[])record)[(int)enumColCSV.ReasonCode].ToString()))
                {
                    // Any other non-blank code must be in the known rejection code list.
                    returnValue = true;
                    result = result + "ReasonCode" + rowNumber + "";
                }
            }
            else if (((object[])record)[(int)enumColCSV.BrokerSebiNo].ToString() == "" && ((object[])record)[(int)enumColCSV.CustMapInId].ToString() == "")
            {
                // Only reached when the flag is non-blank and not "R". Either BrokerSebiNo or
                // CustMapInId is then enough.
                returnValue = true;
                result = result + "BrokerSebiNo" + rowNumber + "";
            }

            // Each failing row adds a new line to the existing opResult.Message, so messages from
            // earlier rows are kept. A row with no errors leaves the result unchanged.
            if (returnValue)
            {
                // AppendLine inserts a line break before each message, so even an empty Message
                // gains a leading break, e.g. "" becomes a newline followed by "BrokerSebiNo5".
                StringBuilder sb = new StringBuilder();
                sb.Append(opResult.Message);
                sb.AppendLine();
                sb.Append(result);
                opResult.Message = sb.ToString();
            }
            return returnValue;
        }

        /// <summary>
        /// Validates a 598 order allocation response record and appends the validation messages to the operation result
        /// </summary>
        /// <returns>true when the record has validation errors</returns>
        private static bool ValidateRecord598(Object record, Int32 rowNumber, ref OperationResult opResult)
        {
            Boolean returnValue = false;
            string result = string.Empty;
            // Unlike ValidateRecord, this has no config-driven skip and no canProcess output, so
            // every row is fully checked.
            List<string> lstRejCodes = GetAllRejectionCodes();

            //Validate the individual csv record.
            if (((object[])record)[(int)enumColCSV598.AcceptReject].ToString() == "")
            {
                returnValue = true;
                result = result + "" + rowNumber + "";
            }
            else if (((object[])record)[(int)enumColCSV598.AcceptReject].ToString() == "R" && ((object[])record)[(int)enumColCSV598.ReasonCode].ToString() == "")
            {
                returnValue = true;
                result = result + "ReasonCode" + rowNumber + "";
            }
            else if (((object[])record)[(int)enumColCSV598.AcceptReject].ToString() == "R")
            {
                // "-1" is the reason code that requires a description in this layout.
                if (((object[])record)[(int)enumColCSV598.ReasonCode].ToString() == "-1" && ((object[])record)[(int)enumColCSV598.ReasonDescription].ToString() == "")
                {
                    returnValue = true;
                    result = result + "ReasonDescription" + rowNumber + "";
                }
                else if (((object[])record)[(int)enumColCSV598.ReasonCode].ToString() != "" && ((object[])record)[(int)enumColCSV598.ReasonCode].ToString() != "-1"
                    && !lstRejCodes.Contains(((object[])record)[(int)enumColCSV598.ReasonCode].ToString()))
                {
                    returnValue = true;
                    result = result + "ReasonCode" + rowNumber + "";
                }
            }
            else if (((object[])record)[(int)enumColCSV598.BrokerSebiNo].ToString() == "" && ((object[])record)[(int)enumColCSV598.CustMapInId].ToString() == "")
            {
                returnValue = true;
                result = result + "BrokerSebiNo" + rowNumber + "";
            }

            // Same accumulation as ValidateRecord: a passing row leaves opResult.Message
            // unchanged.
            if (returnValue)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(opResult.Message);
                sb.AppendLine();
                sb.Append(result);
                opResult.Message = sb.ToString();
            }
            return returnValue;
        }
    }
}
