/*
 * Turns one parsed CSV row, handed over as an object that must be an object array, into a
 * Data730New or a Data598 record. Each method casts the row and reads one cell per field, using a
 * nested enum member's integer value as the column position. It stores each cell's ToString
 * result, so amounts, quantities and dates all stay as text. The methods are static and keep no
 * state, so calls may come in any order.
 */
using System;
using DataTypes;
using Interfaces;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Builds a Data730New by reading every column that enumColCSV names. A row that is not an
        /// object array throws InvalidCastException. A row shorter than an enum position throws
        /// IndexOutOfRangeException. A null cell throws NullReferenceException on ToString.
        /// </summary>
        private static Data730New ConvertCSVToData730New(object e)
        {
            // The record is filled field by field and returned only after every read succeeds, so
            // a failing cell means the caller gets no partly filled object.
            Data730New EodFormat = new Data730New();
            // The enum member is cast to Int32 and used as the array index, so the enum's order
            // must match the column order in the CSV. Reordering enum members silently moves data
            // into the wrong fields.
            EodFormat.ReasonCode = ((object[])e)[(Int32)Convertor.enumColCSV.ReasonCode].ToString();
            EodFormat.ReasonDescription = ((object[])e)[(Int32)Convertor.enumColCSV.ReasonDescription].ToString();
            EodFormat.FormType = ((object[])e)[(Int32)Convertor.enumColCSV.FormType].ToString();
            EodFormat.ContractNo = ((object[])e)[(Int32)Convertor.enumColCSV.ContractNo].ToString();
            EodFormat.BuySell = ((object[])e)[(Int32)Convertor.enumColCSV.BuySell].ToString();
            EodFormat.Scrip = ((object[])e)[(Int32)Convertor.enumColCSV.Scrip].ToString();
            EodFormat.Exchange = ((object[])e)[(Int32)Convertor.enumColCSV.Exchange].ToString();
            // From here on the enum is written without the Convertor prefix. Inside Convertor this
            // names the same nested enumColCSV, so these lines index exactly like the ones above.
            EodFormat.Status = ((object[])e)[(Int32)enumColCSV.Status].ToString();
            EodFormat.CustMapInId = ((object[])e)[(Int32)enumColCSV.CustMapInId].ToString();
            EodFormat.MessageType = ((object[])e)[(Int32)enumColCSV.MessageType].ToString();
            EodFormat.BrokerageAmount = ((object[])e)[(Int32)enumColCSV.BrokerageAmount].ToString();
            EodFormat.BrokerSebiNo = ((object[])e)[(Int32)enumColCSV.BrokerSebiNo].ToString();
            EodFormat.MarketPrice = ((object[])e)[(Int32)enumColCSV.MarketPrice].ToString();
            EodFormat.ISINNo = ((object[])e)[(Int32)enumColCSV.ISINNo].ToString();
            EodFormat.DIPDISNo = ((object[])e)[(Int32)enumColCSV.DIPDISNo].ToString();
            EodFormat.Qty = ((object[])e)[(Int32)enumColCSV.Qty].ToString();
            EodFormat.NetAmount = ((object[])e)[(Int32)enumColCSV.NetAmount].ToString();
            // Date columns are copied as their string form and are not parsed. Any date format
            // check is left to whoever reads the record.
            EodFormat.LastModifiedDate = ((object[])e)[(Int32)enumColCSV.LastModifiedDate].ToString();
            EodFormat.SegmentType = ((object[])e)[(Int32)enumColCSV.SegmentType].ToString();
            EodFormat.SchemeUCCMapInId = ((object[])e)[(Int32)enumColCSV.SchemeUCCMapInId].ToString();
            EodFormat.NetRate = ((object[])e)[(Int32)enumColCSV.NetRate].ToString();
            EodFormat.SettNo = ((object[])e)[(Int32)enumColCSV.SettNo].ToString();
            EodFormat.AcceptReject = ((object[])e)[(Int32)enumColCSV.AcceptReject].ToString();
            EodFormat.SettlementType = ((object[])e)[(Int32)enumColCSV.SettlementType].ToString();
            EodFormat.CustSebiNo = ((object[])e)[(Int32)enumColCSV.CustSebiNo].ToString();
            EodFormat.TradeDate = ((object[])e)[(Int32)enumColCSV.TradeDate].ToString();
            EodFormat.SettlementDate = ((object[])e)[(Int32)enumColCSV.SettlementDate].ToString();
            EodFormat.FHSebiNo = ((object[])e)[(Int32)enumColCSV.FHSebiNo].ToString();
            EodFormat.Broker = ((object[])e)[(Int32)enumColCSV.Broker].ToString();
            EodFormat.BrokeragePerShare = ((object[])e)[(Int32)enumColCSV.BrokeragePerShare].ToString();
            EodFormat.Custodian = ((object[])e)[(Int32)enumColCSV.Custodian].ToString();
            EodFormat.STTAmount = ((object[])e)[(Int32)enumColCSV.STTAmount].ToString();
            // Each assignment reads its own cell, so the order of these lines does not matter.
            // Adding a field takes one more line here and one more enum member.
            EodFormat.Scheme = ((object[])e)[(Int32)enumColCSV.Scheme].ToString();



            return EodFormat;
        }

        /// <summary>
        /// Builds a Data598 the same way, but indexes with enumColCSV598, whose positions are
        /// separate from enumColCSV. It reads no MessageType, DIPDISNo, SegmentType or TradeDate
        /// cell, so a 598 row only needs the columns its own enum lists.
        /// </summary>
        private static Data598 ConvertCSVToData598(object e)
        {
            Data598 EodFormat = new Data598();

            // The cast to object[] is repeated on every line. An input that is not an array
            // therefore fails at this first read, before any field is set.
            EodFormat.FormType = ((object[])e)[(Int32)Convertor.enumColCSV598.FormType].ToString();
            EodFormat.ContractNo = ((object[])e)[(Int32)Convertor.enumColCSV598.ContractNo].ToString();
            EodFormat.BuySell = ((object[])e)[(Int32)Convertor.enumColCSV598.BuySell].ToString();
            EodFormat.Scrip = ((object[])e)[(Int32)Convertor.enumColCSV598.Scrip].ToString();
            EodFormat.Exchange = ((object[])e)[(Int32)Convertor.enumColCSV598.Exchange].ToString();
            EodFormat.Status = ((object[])e)[(Int32)Convertor.enumColCSV598.Status].ToString();

            EodFormat.CustMapInId = ((object[])e)[(Int32)enumColCSV598.CustMapInId].ToString();
            EodFormat.BrokerageAmount = ((object[])e)[(Int32)enumColCSV598.BrokerageAmount].ToString();
            EodFormat.BrokerSebiNo = ((object[])e)[(Int32)enumColCSV598.BrokerSebiNo].ToString();
            EodFormat.MarketPrice = ((object[])e)[(Int32)enumColCSV598.MarketPrice].ToString();
            EodFormat.ISINNo = ((object[])e)[(Int32)enumColCSV598.ISINNo].ToString();
            EodFormat.Qty = ((object[])e)[(Int32)enumColCSV598.Qty].ToString();
            EodFormat.NetAmount = ((object[])e)[(Int32)enumColCSV598.NetAmount].ToString();
            EodFormat.LastModifiedDate = ((object[])e)[(Int32)enumColCSV598.LastModifiedDate].ToString();
            EodFormat.SchemeUCCMapInId = ((object[])e)[(Int32)enumColCSV598.SchemeUCCMapInId].ToString();
            EodFormat.NetRate = ((object[])e)[(Int32)enumColCSV598.NetRate].ToString();
            EodFormat.SettNo = ((object[])e)[(Int32)enumColCSV598.SettNo].ToString();
            EodFormat.AcceptReject = ((object[])e)[(Int32)enumColCSV598.AcceptReject].ToString();
            EodFormat.SettlementType = ((object[])e)[(Int32)enumColCSV598.SettlementType].ToString();
            EodFormat.CustSebiNo = ((object[])e)[(Int32)enumColCSV598.CustSebiNo].ToString();

            EodFormat.SettlementDate = ((object[])e)[(Int32)enumColCSV598.SettlementDate].ToString();
            EodFormat.FHSebiNo = ((object[])e)[(Int32)enumColCSV598.FHSebiNo].ToString();
            EodFormat.Broker = ((object[])e)[(Int32)enumColCSV598.Broker].ToString();
            EodFormat.BrokeragePerShare = ((object[])e)[(Int32)enumColCSV598.BrokeragePerShare].ToString();
            EodFormat.Custodian = ((object[])e)[(Int32)enumColCSV598.Custodian].ToString();
            EodFormat.STTAmount = ((object[])e)[(Int32)enumColCSV598.STTAmount].ToString();
            EodFormat.Scheme = ((object[])e)[(Int32)enumColCSV598.Scheme].ToString();
            // The reason code and description are read last here but first in the 730 mapping.
            // Only the enum values decide which cells they take, not where these lines sit.
            EodFormat.ReasonCode = ((object[])e)[(Int32)enumColCSV598.ReasonCode].ToString();
            EodFormat.ReasonDescription = ((object[])e)[(Int32)enumColCSV598.ReasonDescription].ToString();


            return EodFormat;
        }
    }
}
