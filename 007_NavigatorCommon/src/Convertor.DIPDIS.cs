/*
 * Fills in missing fields on one comma-separated order row. SetDIPDIS splits the row, can derive
 * an empty message type from a STOCKBUY or STOCKSELL side, and asks SaveDIPDIS for the next DIPDIS
 * number when that column is empty. It rejoins the row only when one of these steps ran.
 * SaveDIPDIS builds each number from the date, a configured character and a seven-digit counter
 * that restarts on a new day. It stores the counter both in the offline dataset and in
 * Configuration, then writes the dataset through EncryptedXMLWriter.
 */
using System;
using System.Data;
using System.Xml;
using Common;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Sets successful get-ins as per UAT Feedback on 01/27/2009
        /// </summary>
        public static string SetDIPDIS(string FileContent)
        {
            bool bSeriesExpire, bSetGetIn, bSetDIPDIS;
            string[] RowValue;
            string strDIPDIS = string.Empty;
            bSetGetIn = false;
            bSetDIPDIS = false;
            // The column indexes used below assume the row has at least that many fields.
            RowValue = FileContent.Split((char)Convertor.enumColCSV.Comma);

            if (string.IsNullOrEmpty(RowValue[(int)Convertor.enumColCSV.MessageType].ToString()))
            {
                if (Configuration.Instance.AutoMsgType)
                {
                    // We need to take care of the Messages which are 
                    // sent as STOCKBUY or STOCKSELL and set the message type for them.
                    if (RowValue[(int)Convertor.enumColCSV.BuySell].ToString().ToUpper().Equals("STOCKBUY"))
                    {
                        RowValue[(int)Convertor.enumColCSV.MessageType] = Configuration.Instance.BUYMsgType.ToString();
                    }
                    else if (RowValue[(int)Convertor.enumColCSV.BuySell].ToString().ToUpper().Equals("STOCKSELL"))
                    {
                        RowValue[(int)Convertor.enumColCSV.MessageType] = Configuration.Instance.SELLMsgType.ToString();
                    }
                    // This flag is set whenever the type was empty and AutoMsgType is on, even if
                    // the side matched neither value; the row is then rejoined unchanged.
                    bSetGetIn = true;
                }
            }

            // We need to make sure that there is a DIPDIS on this order
            if (string.IsNullOrEmpty(RowValue[(int)Convertor.enumColCSV.DIPDISNo].ToString()))
            {
                if (Configuration.Instance.AutoDIPDIS)
                {
                    SaveDIPDIS(out strDIPDIS, true, Configuration.Instance.DIPDISChar,
                        Configuration.Instance.DIPDISCounter, out bSeriesExpire);
                    RowValue[(int)Convertor.enumColCSV.DIPDISNo] = strDIPDIS;
                    bSetDIPDIS = true;
                    if (bSeriesExpire)
                    {
                        // The caller receives the SeriesExpired command code as text in place of
                        // the row.
                        return ((int)Convertor.enumCommand.SeriesExpired).ToString();
                    }
                }
            }

            // Rejoining keeps the field count, so "A,,B" with a new number in the middle field
            // becomes "A,X,B".
            if (bSetGetIn || bSetDIPDIS)
            {
                for (int iLoop = 0; iLoop < RowValue.Length; iLoop++)
                {
                    if (iLoop != 0)
                    {
                        FileContent = FileContent +
                            ((char)Convertor.enumColCSV.Comma)
                            + RowValue[iLoop].ToString();
                    }
                    else
                    {
                        FileContent = RowValue[iLoop].ToString();
                    }
                }
            }
            return FileContent;
        }

        /// <summary>
        /// Method to Create DIP/DIS
        /// </summary>
        public static void SaveDIPDIS(out string sDIPDISNo, bool bSave,
            string DIPDISChar, int Counter, out bool bSeriesExpire)
        {
            string currentDate;
            DataRow CounterRow;
            sDIPDISNo = string.Empty;

            currentDate = DateTime.Now.ToString("yyyyMMdd");
            bSeriesExpire = false;
            // The first row of dtCounter holds the persisted counter, so that table must have at
            // least one row.
            CounterRow = Configuration.m_dsoffline.Tables["dtCounter"].Rows[0];

            // The counter passed in only continues when the stored update date equals today in
            // yyyyMMdd form.
            if (!currentDate.Equals(Configuration.Instance.DIPDISUpdateDate.ToString()))
            {
                // This is a new day so, we need to start a new series
                Counter = 0;
            }
            Counter++;

            // On a new day the counter goes from 0 to 1, giving date, character and "0000001". If
            // the counter is already 9999999 on the same day, it becomes 10000000, no number is
            // made and nothing is saved.
            if (Counter <= 9999999)
            {
                sDIPDISNo = currentDate + DIPDISChar + Counter.ToString().PadLeft(7, '0');
            }
            else
            {
                //Report User and Break
                sDIPDISNo = string.Empty;
                bSeriesExpire = true;
                return;
            }

            if (bSave)
            {
                try
                {
                    // Both the data row and Configuration are updated, so the next call in the
                    // same run continues from this counter.
                    CounterRow["CounterDate"] = currentDate;
                    Configuration.Instance.DIPDISUpdateDate = currentDate;
                    CounterRow["CurrentCounter"] = Counter.ToString();
                    Configuration.Instance.DIPDISCounter = Counter;
                    CounterRow["DIPDISNumberMessage"] = sDIPDISNo;
                    Configuration.Instance.CurrentDIPDIS = sDIPDISNo;

                    XmlDocument doc = new XmlDocument();
                    // The whole dataset containing dtCounter is serialized and written, not just
                    // the counter row.
                    doc.LoadXml(CounterRow.Table.DataSet.GetXml());
                    //Save the Settings File now
                    EncryptedXMLWriter writer = new EncryptedXMLWriter(Configuration.OBVATOOfflinePath);
                    writer.Write(doc);
                    writer.Close();
                }
                catch (System.Exception e)
                {
                    GenericFunctions.WriteLog(OBVATOConstants.LogMessageType.Exception.ToString(),
                        DateTime.Now.ToString(),
                        "Exception", "Exception", "Exception in SaveDIPDIS",
                        e.Message.ToString());
                    // After a logged failure the generated number is still handed back through
                    // sDIPDISNo.
                    return;
                }
            }
        }
    }
}
