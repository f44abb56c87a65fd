/*
 * Reads rejection codes from a text file beside the executable, and checks one order row against
 * rules for message type, DIP/DIS number, buy/sell match and broker/customer mapping. The row is
 * an object array indexed by the column enums. The row check reads switches from
 * Configuration.Instance and may call SaveDIPDIS to assign a DIP/DIS number. Rejection text builds
 * up in the caller's OperationResult.ErrorMsg, one line per rejected row, so a single result can
 * gather messages across many calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using DataTypes;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Returns the text before the first '-' on each line of CSEUCICRejections_Codes.txt,
        /// trimmed; any error reading the file reaches the caller.
        /// </summary>
        public static List<string> GetAllRejectionCodes()
        {
            try
            {
                List<string> objLstRejCodes = new List<string>();

                // Splitting on the carriage return alone leaves the '\n' of a CRLF pair at the
                // start of the next row, which the Replace below strips; for example "A1 - x\r\nB2
                // - y" yields "A1" and "B2".
                char[] RowSpliter = { Convert.ToChar(13) };
                char[] Coulmnspliter = { '-' };

                var RejData = System.IO.File.ReadAllText(System.Windows.Forms.Application.StartupPath + "\\CSEUCICRejections_Codes.txt");
                var RejDatarows = RejData.Split(RowSpliter);

                foreach (var rejRow in RejDatarows)
                {
                    string[] fields = rejRow.Split(Coulmnspliter);

                    if (fields.Length > 0)
                    {
                        objLstRejCodes.Add(fields[0].ToString().Trim().Replace("\n", ""));
                    }
                }
                return objLstRejCodes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Save

        /// <summary>
        /// Returns true when the row is rejected, and the rejection text is then appended to
        /// oprOperation.ErrorMsg. Only the first failing check in the chain reports, so each
        /// row adds at most one message.
        /// </summary>
        private static bool TryAddOrder(object[] _strdata, int intRowNo, bool blnSkipBlankDIPDIS, ref OperationResult oprOperation)
        {
            bool blnReturn = false;
            string value = string.Empty;

            List<string> objCompanyMessageType = new List<string>();
            // The accepted message types are the four strings "540" to "543".
            for (int intRow = 540; intRow < 544; intRow++)
            {
                objCompanyMessageType.Add(intRow.ToString());
            }

            string strMessageType54x = Convert.ToString(_strdata[(int)Convertor.enumColCSV54x.MessageType]);
            string strMessageType = Convert.ToString(_strdata[(int)Convertor.enumColCSV.MessageType]);

            // A blank message type is allowed only when the configuration permits it and the
            // caller passed blnSkipBlankDIPDIS as true; if either is false, the row is rejected.
            if (strMessageType54x == "" && (!Configuration.Instance.AllowBlankMessageType || !blnSkipBlankDIPDIS))
            {
                blnReturn = true;
                value = value + (string.IsNullOrEmpty(value) ? "" : ", ") + "Message type is blank at row " + intRowNo + ".";
            }
            else if (!objCompanyMessageType.Contains(strMessageType) && strMessageType != "")
            {
                blnReturn = true;
                value = value + (string.IsNullOrEmpty(value) ? "" : ", ") + "Invalid message type at row " + intRowNo + ".";
            }
            else if (Convert.ToString(_strdata[(int)Convertor.enumColCSV54x.DIPDISNo]) == "" && (!Configuration.Instance.AllowBlankDIPDIS || !blnSkipBlankDIPDIS))
            {
                blnReturn = true;
                value = value + (string.IsNullOrEmpty(value) ? "" : ", ") + "DIP/DIS number is blank at row " + intRowNo + ".";
            }
            else if (Convert.ToString(_strdata[(int)Convertor.enumColCSV.DIPDISNo]) == "" && (Configuration.Instance.AllowBlankDIPDIS || !blnSkipBlankDIPDIS))
            {
                string strDIPDISNo = string.Empty;
                bool boolIsDIPDISSeriesExpired;

                SaveDIPDIS(out strDIPDISNo, false, Configuration.Instance.DIPDISChar, Configuration.Instance.DIPDISCounter, out boolIsDIPDISSeriesExpired);

                if (boolIsDIPDISSeriesExpired)
                {
                    blnReturn = true;
                    value = value + (string.IsNullOrEmpty(value) ? "" : ", ") + "DIP/DIS number could not be assigned at row " + intRowNo + ".";
                }
            }
            else
            {
                // The buy/sell match and the mapping are checked only after every message type and
                // DIP/DIS check has passed.
                string strBuySell54x = Convert.ToString(_strdata[(int)Convertor.enumColCSV54x.BuySell]);

                if (strBuySell54x == "1" && (strMessageType54x == "[INVALID_BUY_MESSAGE_TYPE_1]" || strMessageType54x == "[INVALID_BUY_MESSAGE_TYPE_2]"))
                {
                    blnReturn = true;
                    value = value + (string.IsNullOrEmpty(value) ? "" : ", ") + "Message type does not match buy instruction at row " + intRowNo + ".";
                }
                else if (strBuySell54x == "[SELL_FLAG]" && (strMessageType54x == "[INVALID_SELL_MESSAGE_TYPE_1]" || strMessageType54x == "[INVALID_SELL_MESSAGE_TYPE_2]"))
                {
                    blnReturn = true;
                    value = value + (string.IsNullOrEmpty(value) ? "" : ", ") + "Message type does not match sell instruction at row " + intRowNo + ".";
                }
                else if (Convert.ToString(_strdata[(int)Convertor.enumColCSV54x.BrokerSebiNo]) == ""
                    && Convert.ToString(_strdata[(int)Convertor.enumColCSV54x.CustMapInId]) == "")
                {
                    blnReturn = true;
                    value = value + (string.IsNullOrEmpty(value) ? "" : ", ") + "Broker and customer mapping are blank at row " + intRowNo + ".";
                }
            }

            if (blnReturn)
            {
                StringBuilder strRejMsg = new StringBuilder();

                // Earlier messages are kept, and this row's message starts on a new line.
                if (!string.IsNullOrEmpty(oprOperation.ErrorMsg))
                {
                    strRejMsg.Append(oprOperation.ErrorMsg);
                    strRejMsg.AppendLine();
                }

                strRejMsg.Append(Convert.ToString(value));
                oprOperation.ErrorMsg = strRejMsg.ToString();
            }

            return blnReturn;
        }
        #endregion
    }
}
