/*
 * Converts one raw CSV 54x row into a Convertor.LiUHyQO3FQDNWC6YxE record, reads a configured
 * string, and supplies a row check that can add a message to a shared OperationResult.
 * ParseCsv54xRow is the data path: it indexes the row by enumColCSV54x columns and copies each
 * cell, as a string, into a field of the record. GetConfiguredValue fetches a value through the
 * Configuration singleton and passes it on to one more call before returning it. ValidateRow works
 * on the result by reference, so any message it builds stays with the caller's result.
 */
using System.Text;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// The row must be an object[] holding a non-null cell at every position that
        /// VXYRuZoKjc5rq1eSbil maps a column to. Otherwise the cast throws InvalidCastException, a
        /// short array throws IndexOutOfRangeException, and a null cell throws
        /// NullReferenceException from ToString. Cells are read by column position and not by
        /// header name.
        /// </summary>
        private static Convertor.LiUHyQO3FQDNWC6YxE ParseCsv54xRow(object row)
        {
            Convertor.LiUHyQO3FQDNWC6YxE record = default(Convertor.LiUHyQO3FQDNWC6YxE);
            // Every assignment below follows the same pipeline. For example,
            // enumColCSV54x.SettlementDate goes to VXYRuZoKjc5rq1eSbil to get an array index. The
            // cell at that index is turned into text with ToString, passed through
            // viacw5oOFnGsFV6KmW4 and then UOb2RrolJtHXY0jcwCG, and the result is cast to string
            // and stored in Qq84A1eP2i.
            record.Qq84A1eP2i = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.SettlementDate)].ToString()));
            record.LbYThUJsk4 = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.CustSebiNo)].ToString()));
            record.zTs4Xtg6Ns = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.LastModifiedDate)].ToString()));
            record.PPU4zNlfoD = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.Custodian)].ToString()));
            record.y1o42EQgHT = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.Broker)].ToString()));
            record.Gow4gK1V1v = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.NetRate)].ToString()));
            record.U7aTwjPSfk = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.SegmentType)].ToString()));
            record.VTiTdKedSv = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.SettlementType)].ToString()));
            record.GHXTTWCgrs = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.SchemeUCCMapInId)].ToString()));
            record.DEQ4xYtqDg = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.Exchange)].ToString()));
            record.c6QTHNHcNY = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.MessageType)].ToString()));
            record.dqFTtha3T7 = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.FHSebiNo)].ToString()));
            record.a67TMdd1kL = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.CustMapInId)].ToString()));
            record.Ec44Ob5pIx = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.Scheme)].ToString()));
            record.B5g40NVExa = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.ISINNo)].ToString()));
            record.pYS48LRREo = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.SettNo)].ToString()));
            record.qqw4pZts8J = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.BrokeragePerShare)].ToString()));
            record.DJS43TA76E = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.Scrip)].ToString()));
            record.PuiTvIJSVM = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.BrokerSebiNo)].ToString()));
            record.UYW4fSCWK0 = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.MarketPrice)].ToString()));
            record.lS54idK2x6 = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.Status)].ToString()));
            record.UGt4lxRain = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.NetAmount)].ToString()));
            record.lfZ4PP9K1A = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.BrokerageAmount)].ToString()));
            record.dJu4jYMPnT = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.STTAmount)].ToString()));
            record.OvuTqayPA6 = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.BuySell)].ToString()));
            record.KMW4m89B56 = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.ContractNo)].ToString()));
            record.uOGTCMbyJh = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.TradeDate)].ToString()));
            record.A314bpqI4C = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.Qty)].ToString()));
            record.f95TBr1yQr = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.DIPDISNo)].ToString()));
            record.vXkT4vHS3t = (string) UOb2RrolJtHXY0jcwCG(viacw5oOFnGsFV6KmW4(((object[]) row)[VXYRuZoKjc5rq1eSbil(Convertor.enumColCSV54x.FormType)].ToString()));
            // All thirty fields are now filled from their columns. No field is left at its default
            // unless the pipeline itself produced that value.
            return record;
        }

        /// <summary>
        /// The lookup key and format strings come from HiddenStrings.StringTable entries 19698,
        /// 19704 and 19724. The value from uxQKGxoZnpPG3R0NxFk is formatted with entry 19704 and
        /// passed to ACkYcFove2sixJVorXw along with the other arguments.
        /// </summary>
        private static string GetConfiguredValue()
        {
            string value = (string) ACkYcFove2sixJVorXw(UMIFpNoEKfblcrj4Ux1(Configuration.Instance), HiddenStrings.StringTable.GetString(19698), uxQKGxoZnpPG3R0NxFk().ToString(HiddenStrings.StringTable.GetString(19704)), HiddenStrings.StringTable.GetString(19724));
            // Ovu9oRo3EkBwl0ceZrd is called only when tSUfrAonq86d1f2XCCA returns false for the
            // fetched value.
            if (!tSUfrAonq86d1f2XCCA(value))
                Ovu9oRo3EkBwl0ceZrd(value);
            // The value is returned whether or not the extra call above ran.
            return value;
        }

        /// <summary>
        /// Returns flag. The result is changed only inside the branch below, and because it is
        /// passed by ref, those changes are seen by the caller.
        /// </summary>
        private static bool ValidateRow(object row, int rowIndex, ref global::Common.OperationResult result)
        {
            bool flag = false;
            string str = string.Empty;
            if (flag)
            {
                // Builds the new message in order: first the text k0YuyMockRpwE0G1nOA reads from
                // the result, then the effect of sCM7wlo9uFKmoWV4Us4, then str after
                // viacw5oOFnGsFV6KmW4.
                StringBuilder stringBuilder = new StringBuilder();
                Rahx3foshcHgtCYxk9C(stringBuilder, k0YuyMockRpwE0G1nOA(result));
                sCM7wlo9uFKmoWV4Us4(stringBuilder);
                Rahx3foshcHgtCYxk9C(stringBuilder, viacw5oOFnGsFV6KmW4(str));
                // The combined text is written back to the result, and axZU1aoQdHsVVjDyfqB is then
                // given false for that same result.
                AOKvc9oiHPrFa9X34OQ(result, stringBuilder.ToString());
                axZU1aoQdHsVVjDyfqB(result, false);
            }
            return flag;
        }
    }
}
