using System;
using System.Data;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Common;
namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Casts the argument to string, so any other type throws InvalidCastException. A null
        /// passes the cast and reaches GetExchangeMapinCode as null.
        /// </summary>
        internal static object MapinCodeOf(object e) { return GetExchangeMapinCode((string)e); }
#if false // serves only members that exist nowhere here
        /// <summary>
        /// Passes the argument through unchanged, with no cast or check.
        /// </summary>
        internal static object ForwardToHelper1(object e) { return BGNMyb7M5K(e); }
#endif
#if false // serves only members that exist nowhere here
        /// <summary>
        /// Passes the argument through unchanged, with no cast or check.
        /// </summary>
        internal static object ForwardToHelper2(object e) { return R82MsPrdcw(e); }
#endif
        /// <summary>
        /// Replaces every occurrence of the character, not just the first. A null string throws
        /// NullReferenceException.
        /// </summary>
        internal static object ReplaceChar(object e, char o, char x) { return ((string)e).Replace(o, x); }
        internal static object ClearingHouseCodeOf(object e) { return GetClearingHouseCode((string)e); }
        internal static object ExchangeSebiNoOf(object e) { return GetExchangeSebiNo((string)e); }
        /// <summary>
        /// The second argument must be an IFormatProvider. The same text can yield a different date
        /// under another culture, so the caller's provider decides how it is read.
        /// </summary>
        internal static System.DateTime ParseDate(object e, object o) { return System.DateTime.Parse((string)e, (IFormatProvider)o); }
        /// <summary>
        /// Uses the current thread culture. A null string gives DateTime.MinValue instead of
        /// throwing, so an empty cell can quietly become year 1.
        /// </summary>
        internal static System.DateTime ToDateTimeFromString(object e) { return System.Convert.ToDateTime((string)e); }
        /// <summary>
        /// An empty or null separator array splits on whitespace, not on nothing. Empty entries are
        /// kept, so adjacent separators give "" elements.
        /// </summary>
        internal static object SplitString(object e, object o) { return ((string)e).Split((char[])o); }
        internal static bool CheckExchangeCode(object e) { return IsExchangeCodeVaild((string)e); }
        /// <summary>
        /// Copies both the schema and the data, with row states kept, so edits to the copy never
        /// reach the source table.
        /// </summary>
        internal static object CopyTable(object e) { return ((System.Data.DataTable)e).Copy(); }
        /// <summary>
        /// Removes rows outright. No Deleted state is left, so AcceptChanges has nothing to undo.
        /// </summary>
        internal static void ClearRows(object e) { ((System.Data.DataRowCollection)e).Clear(); }
        internal static object GetRowValueByName(object e, object o) { return ((System.Data.DataRow)e)[(string)o]; }
        /// <summary>
        /// Throws ArgumentOutOfRangeException when the start plus the length runs past the end of
        /// the string.
        /// </summary>
        internal static object SubstringOf(object e, int o, int x) { return ((string)e).Substring(o, x); }
        /// <summary>
        /// The string must hold exactly one character. Empty or longer text throws FormatException,
        /// and null throws ArgumentNullException.
        /// </summary>
        internal static char ToCharFromString(object e) { return System.Convert.ToChar((string)e); }
        internal static void SetZipFileName(object e, object o) { ((global::Common.XCeedCompressor)e).ZipFileName = (string)o; }
        internal static void SetUnZipFolderName(object e, object o) { ((global::Common.XCeedCompressor)e).UnZipFolderName = (string)o; }
        /// <summary>
        /// Uses whatever ZipFileName and UnZipFolderName were last set, so set both before calling
        /// this.
        /// </summary>
        internal static global::Common.xcdError UnZipArchive(object e) { return ((global::Common.XCeedCompressor)e).UnZip(); }
        internal static void SetTableName(object e, object o) { ((System.Data.DataTable)e).TableName = (string)o; }
        internal static object GetColumns(object e) { return ((System.Data.DataTable)e).Columns; }
        internal static object GetColumnAt(object e, int o) { return ((System.Data.DataColumnCollection)e)[o]; }
        internal static void SetColumnName(object e, object o) { ((System.Data.DataColumn)e).ColumnName = (string)o; }
        internal static object GetTableName(object e) { return ((System.Data.DataTable)e).TableName; }
        /// <summary>
        /// The values are matched to columns by position, so the array must follow the table's
        /// column order.
        /// </summary>
#if false // One AddRow is built: the one in Convertor.TagAndTextWrappers.cs.
        internal static object AddRow(object e, object o) { return ((System.Data.DataRowCollection)e).Add((object[])o); }
#endif
        /// <summary>
        /// Copies the row with its values and RowState. A row already in the Deleted state is not
        /// imported.
        /// </summary>
        internal static void ImportTableRow(object e, object o) { ((System.Data.DataTable)e).ImportRow((System.Data.DataRow)o); }
        /// <summary>
        /// Commits pending edits: rows marked Deleted are dropped for good and Added or Modified
        /// rows become Unchanged.
        /// </summary>
        internal static void AcceptTableChanges(object e) { ((System.Data.DataTable)e).AcceptChanges(); }
        internal static object GetRowValueAt(object e, int o) { return ((System.Data.DataRow)e)[o]; }
        internal static object FullPathOf(object e) { return System.IO.Path.GetFullPath((string)e); }
        internal static void DeleteFile(object e) { System.IO.File.Delete((string)e); }
        /// <summary>
        /// A newly added row is removed at once. Any other row is only marked Deleted and stays in
        /// Rows until AcceptChanges, so reading its values before then throws.
        /// </summary>
        internal static void DeleteRow(object e) { ((System.Data.DataRow)e).Delete(); }
        /// <summary>
        /// Non-recursive: throws IOException if the folder still holds files or subfolders, so
        /// empty it first.
        /// </summary>
        internal static void DeleteDirectory(object e) { System.IO.Directory.Delete((string)e); }
        /// <summary>
        /// Returns an open FileStream and truncates an existing file. The caller must dispose it or
        /// the file stays locked.
        /// </summary>
        internal static object CreateFile(object e) { return System.IO.File.Create((string)e); }
        internal static object ReadFileDataOf(object e) { return GenericFunctions.ReadFileData((string)e); }
        internal static object ConsolidateDataAndSignatureOf(object e, object o, bool IsFirstTime, bool zipFile) { return ConsolidateDataAndSignature((string)e, (string)o, IsFirstTime, zipFile); }
        internal static int GetErrorCode(object e) { return ((global::Common.OperationResult)e).ErrorCode; }
        internal static void DisposeCompressor(object e) { ((global::Common.XCeedCompressor)e).Dispose(); }
        internal static void SetResultObject(object e, object o) { ((global::Common.OperationResult)e).Obj = o; }
        /// <summary>
        /// Uses culture-sensitive comparison, and returns -1 when the text is not found.
        /// </summary>
        internal static int LastIndexOfString(object e, object o) { return ((string)e).LastIndexOf((string)o); }
        /// <summary>
        /// Characters outside 7-bit ASCII become '?' when encoded with this.
        /// </summary>
        internal static object GetAsciiEncoding() { return System.Text.Encoding.ASCII; }
        internal static object GetBytesOf(object e, object o) { return ((System.Text.Encoding)e).GetBytes((string)o); }
        internal static bool CopyFileContentOf(object e, object o, int iStartCounter, int iEndCounter, bool IsFirstTime) { return GenericFunctions.CopyFileContent((string)e, (byte[])o, iStartCounter, iEndCounter, IsFirstTime); }
        internal static void SetErrorCode(object e, int o) { ((global::Common.OperationResult)e).ErrorCode = o; }
        internal static void SetErrorMessage(object e, object o) { ((global::Common.OperationResult)e).ErrorMsg = (string)o; }
        internal static int GetMessageGroupCount(object e) { return ((Dictionary<string, List<MessageBase>>)e).Count; }
        internal static object GetFileContent(object e) { return ((MessageBase)e).FileContent; }
        internal static int GetMessageCount(object e) { return ((List<MessageBase>)e).Count; }
        internal static object FileNameWithTimeStampOf(object e) { return GenericFunctions.GetFileNameWithTimeStamp((string)e); }
        internal static bool WriteObvatoFile(object e, object o, object x) { return GenericFunctions.OBVATOFileWrite((string)e, (string)o, (string)x); }
        internal static object DirectoryNameOf(object e) { return System.IO.Path.GetDirectoryName((string)e); }
        internal static void SetCommandType(object e, System.Data.CommandType o) { ((System.Data.Common.DbCommand)e).CommandType = o; }
        internal static void SetCommandConnection(object e, object o) { ((System.Data.OleDb.OleDbCommand)e).Connection = (System.Data.OleDb.OleDbConnection)o; }
        internal static void OpenConnection(object e) { ((System.Data.Common.DbConnection)e).Open(); }
        /// <summary>
        /// The object array holds schema restriction values; null entries mean no restriction on
        /// that position.
        /// </summary>
        internal static object GetSchemaTable(object e, System.Guid o, object x) { return ((System.Data.OleDb.OleDbConnection)e).GetOleDbSchemaTable(o, (object[])x); }
        internal static void SetCommandText(object e, object o) { ((System.Data.Common.DbCommand)e).CommandText = (string)o; }
        internal static void SetSelectCommand(object e, object o) { ((System.Data.OleDb.OleDbDataAdapter)e).SelectCommand = (System.Data.OleDb.OleDbCommand)o; }
        /// <summary>
        /// Returns the number of rows added. Fill opens and then closes the connection itself if it
        /// was closed.
        /// </summary>
        internal static int FillTable(object e, object o) { return ((System.Data.Common.DbDataAdapter)e).Fill((System.Data.DataTable)o); }
        internal static void CloseConnection(object e) { ((System.Data.Common.DbConnection)e).Close(); }
        internal static bool WriteTableToCsv(object e, object o) { return GenericFunctions.WriteDataTabletoCSV((System.Data.DataTable)e, (string)o); }
        internal static object GetDealFormat(object e) { return ((Configuration)e).DealFormat; }
        /// <summary>
        /// Text outside -32768..32767 throws OverflowException, and null gives 0.
        /// </summary>
        internal static short ToInt16FromString(object e) { return System.Convert.ToInt16((string)e); }
        internal static object GetColumnName(object e) { return ((System.Data.DataColumn)e).ColumnName; }
        internal static object GetColumnByName(object e, object o) { return ((System.Data.DataColumnCollection)e)[(string)o]; }
        /// <summary>
        /// Moving a column shifts the ordinals of the columns between its old and new places, so
        /// cached indexes go stale.
        /// </summary>
        internal static void SetColumnOrdinal(object e, int o) { ((System.Data.DataColumn)e).SetOrdinal(o); }
        /// <summary>
        /// Later columns shift down by one, so remove columns from the highest index first when
        /// removing by position.
        /// </summary>
        internal static void RemoveColumnAt(object e, int o) { ((System.Data.DataColumnCollection)e).RemoveAt(o); }
        internal static object IntToString(int e) { return System.Convert.ToString(e); }
        internal static System.Type TypeFromHandle(System.RuntimeTypeHandle e) { return System.Type.GetTypeFromHandle(e); }
        internal static object AddColumn(object e, object o, System.Type x) { return ((System.Data.DataColumnCollection)e).Add((string)o, x); }
        internal static object GetDealTradeType(object e) { return ((Configuration)e).DealTradeType; }
        internal static object GetDealDateFormat(object e) { return ((Configuration)e).DealDateFormat; }
        internal static object GetCurrentThread() { return System.Threading.Thread.CurrentThread; }
        internal static object GetCurrentCulture(object e) { return ((System.Threading.Thread)e).CurrentCulture; }
        internal static object GetDateTimeFormat(object e) { return ((System.Globalization.CultureInfo)e).DateTimeFormat; }
        internal static object GetShortDatePattern(object e) { return ((System.Globalization.DateTimeFormatInfo)e).ShortDatePattern; }
        internal static void SetRowValueAt(object e, int o, object x) { ((System.Data.DataRow)e)[o] = x; }
        internal static object GetDataSource(object e) { return ((System.Data.Common.DbConnection)e).DataSource; }
        internal static void WriteDealLog(object e) { WriteDealXLStoCSVLog((string)e); }
        /// <summary>
        /// Null or DBNull gives DateTime.MinValue, and any other non-convertible value throws.
        /// </summary>
        internal static System.DateTime ToDateTimeFromObject(object e) { return System.Convert.ToDateTime(e); }
        internal static object GetLogObvatoGateCode(object e) { return ((Configuration)e).LogOBVATOGateCode; }
        internal static object GetErrorLogFolder(object e) { return ((Configuration)e).ErrorLogFolder; }
        internal static object GetMachineName() { return System.Environment.MachineName; }
        internal static bool WriteDealLogFile(object e, object o) { return GenericFunctions.WriteDealXLStoCSVLogFile((string)e, (string)o); }
        internal static bool WriteFileContentOf(object e, object o, int iStartCounter, int iEndCounter) { return GenericFunctions.WriteFileContent((string)e, (byte[])o, iStartCounter, iEndCounter); }

        /// <summary>
        /// Field order matches enumColCSV54x, one field per column.
        /// </summary>
        private struct DealRow54x
        {
            public string Status;
            public string LastModifiedDate;
            public string Broker;
            public string ContractNo;
            public string SettNo;
            public string Scrip;
            public string ISINNo;
            public string Qty;
            public string MarketPrice;
            public string BrokeragePerShare;
            public string BrokerageAmount;
            public string STTAmount;
            public string NetRate;
            public string NetAmount;
            public string SettlementDate;
            public string Exchange;
            public string Scheme;
            public string Custodian;
            public string BrokerSebiNo;
            public string FHSebiNo;
            public string CustSebiNo;
            public string CustMapInId;
            public string FormType;
            public string SchemeUCCMapInId;
            public string TradeDate;
            public string SegmentType;
            public string BuySell;
            public string SettlementType;
            public string MessageType;
            public string DIPDISNo;
        }

        /// <summary>
        /// The first 30 values match enumColCSV54x. The last three hold the accept or reject
        /// outcome that is appended after them.
        /// </summary>
        public enum enumColCSV : int
        {
            Status = 0,
            LastModifiedDate = 1,
            Broker = 2,
            ContractNo = 3,
            SettNo = 4,
            Scrip = 5,
            ISINNo = 6,
            Qty = 7,
            MarketPrice = 8,
            BrokeragePerShare = 9,
            BrokerageAmount = 10,
            STTAmount = 11,
            NetRate = 12,
            NetAmount = 13,
            SettlementDate = 14,
            Exchange = 15,
            Scheme = 16,
            Custodian = 17,
            BrokerSebiNo = 18,
            FHSebiNo = 19,
            CustSebiNo = 20,
            CustMapInId = 21,
            FormType = 22,
            SchemeUCCMapInId = 23,
            TradeDate = 24,
            SegmentType = 25,
            BuySell = 26,
            SettlementType = 27,
            MessageType = 28,
            DIPDISNo = 29,
            AcceptReject = 30,
            ReasonCode = 31,
            ReasonDescription = 32,
            /// <summary>The field separator, read as (char)Comma.</summary>
            Comma = ',',
        }

        /// <summary>
        /// Column positions for the 515-layout CSV. This layout does not share ordinals with the
        /// other layouts.
        /// </summary>
        public enum enumColCSV515 : int
        {
            BrokerSebiNumber = 0,
            CustodianSebiNumber = 1,
            ContractType = 2,
            Exchange = 3,
            ContactNumber = 4,
            MsgPrepDate = 5,
            SettlementDate = 6,
            TradeDate = 7,
            TradePrice = 8,
            BrokerRate = 9,
            ExchangeIdent = 10,
            ClearingHouse = 11,
            BuySell = 12,
            TradePay = 13,
            ClientName = 14,
            ClientSebiNumber = 15,
            ExchClientCode = 16,
            TradeQty = 17,
            ISIN = 18,
            ScripDesc = 19,
            SegmentType = 20,
            SettlementNumber = 21,
            BuySellBroker = 22,
            AgentType = 23,
            GrossSettAmt = 24,
            BrokrageAmt = 25,
            ServiceTaxAmt = 26,
            NetSettAmt = 27,
            TradeReferenceNumber = 28,
            TradeReferenceQty = 29,
            TradeReferencePrice = 30,
            TradeReferenceDateTime = 31,
            OrdNumber = 32,
            STTAmt = 33,
        }

        /// <summary>
        /// Same ordinals as the first 30 of enumColCSV. Change the two together or column lookups
        /// will drift.
        /// </summary>
        public enum enumColCSV54x : int
        {
            Status = 0,
            LastModifiedDate = 1,
            Broker = 2,
            ContractNo = 3,
            SettNo = 4,
            Scrip = 5,
            ISINNo = 6,
            Qty = 7,
            MarketPrice = 8,
            BrokeragePerShare = 9,
            BrokerageAmount = 10,
            STTAmount = 11,
            NetRate = 12,
            NetAmount = 13,
            SettlementDate = 14,
            Exchange = 15,
            Scheme = 16,
            Custodian = 17,
            BrokerSebiNo = 18,
            FHSebiNo = 19,
            CustSebiNo = 20,
            CustMapInId = 21,
            FormType = 22,
            SchemeUCCMapInId = 23,
            TradeDate = 24,
            SegmentType = 25,
            BuySell = 26,
            SettlementType = 27,
            MessageType = 28,
            DIPDISNo = 29,
        }

        /// <summary>
        /// BuySell sits at 8 and SettlementType at 16 here, so every column from MarketPrice on is
        /// one or two places later than in enumColCSV54x. Do not index these rows with the other
        /// enums.
        /// </summary>
        public enum enumColCSV598 : int
        {
            Status = 0,
            LastModifiedDate = 1,
            Broker = 2,
            ContractNo = 3,
            SettNo = 4,
            Scrip = 5,
            ISINNo = 6,
            Qty = 7,
            BuySell = 8,
            MarketPrice = 9,
            BrokeragePerShare = 10,
            BrokerageAmount = 11,
            STTAmount = 12,
            NetRate = 13,
            NetAmount = 14,
            SettlementDate = 15,
            SettlementType = 16,
            Exchange = 17,
            Scheme = 18,
            Custodian = 19,
            BrokerSebiNo = 20,
            FHSebiNo = 21,
            CustSebiNo = 22,
            CustMapInId = 23,
            FormType = 24,
            SchemeUCCMapInId = 25,
            AcceptReject = 26,
            ReasonCode = 27,
            ReasonDescription = 28,
        }

        /// <summary>
        /// Field order matches enumColCSV598, including BuySell before MarketPrice.
        /// </summary>
        private struct DealRow598
        {
            public string Status;
            public string LastModifiedDate;
            public string Broker;
            public string ContractNo;
            public string SettNo;
            public string Scrip;
            public string ISINNo;
            public string Qty;
            public string BuySell;
            public string MarketPrice;
            public string BrokeragePerShare;
            public string BrokerageAmount;
            public string STTAmount;
            public string NetRate;
            public string NetAmount;
            public string SettlementDate;
            public string SettlementType;
            public string Exchange;
            public string Scheme;
            public string Custodian;
            public string BrokerSebiNo;
            public string FHSebiNo;
            public string CustSebiNo;
            public string CustMapInId;
            public string FormType;
            public string SchemeUCCMapInId;
            public string AcceptReject;
            public string ReasonCode;
            public string ReasonDescription;
        }

        /// <summary>
        /// Field order matches enumColCSV across all 33 columns.
        /// </summary>
        private struct DealRow
        {
            public string Status;
            public string LastModifiedDate;
            public string Broker;
            public string ContractNo;
            public string SettNo;
            public string Scrip;
            public string ISINNo;
            public string Qty;
            public string MarketPrice;
            public string BrokeragePerShare;
            public string BrokerageAmount;
            public string STTAmount;
            public string NetRate;
            public string NetAmount;
            public string SettlementDate;
            public string Exchange;
            public string Scheme;
            public string Custodian;
            public string BrokerSebiNo;
            public string FHSebiNo;
            public string CustSebiNo;
            public string CustMapInId;
            public string FormType;
            public string SchemeUCCMapInId;
            public string TradeDate;
            public string SegmentType;
            public string BuySell;
            public string SettlementType;
            public string MessageType;
            public string DIPDISNo;
            public string AcceptReject;
            public string ReasonCode;
            public string ReasonDescription;
        }
    }
}
