/*
 * Groups thin static wrappers that each read or assign one property, or call one library method,
 * on an argument passed in as object. Most wrappers cast that argument to Configuration,
 * LicenseConstants, a DataSet/DataTable/DataColumn/DataRow type, Stream, StringBuilder, an XmlNode
 * type or ServiceController, so a wrong argument type fails with InvalidCastException at the cast,
 * before any property is touched. No state is held here; the only shared values read are the
 * class-level ServiceConfiguration and ApplicationPath members. Several wrappers work as chains:
 * GetTableColumns then AddColumn; GetCollectionEnumerator, then EnumeratorMoveNext, then
 * GetEnumeratorCurrent; WriteToStream, FlushStream and then DisposeStream. Each is marked
 * NoInlining, so the JIT keeps it as a separate call instead of folding it into its caller.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Management;
using System.ServiceProcess;
using System.Text;
using System.Collections.Generic;
using CAPICOM;
using Microsoft.Win32;
using DataTypes;
using global::Common;

namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        /// <summary>
        /// The value is cast with (string), so null is stored as null while a boxed number or other
        /// non-string throws InvalidCastException; the same holds for each setter below that casts
        /// o to string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCurrentDIPDIS(object e, object o) { ((Configuration)e).CurrentDIPDIS = (string)o; }

        /// <summary>
        /// Returns the property typed as CustodianFunctionality rather than boxed to object, so
        /// callers use the value without casting it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static CustodianFunctionality GetCustodianSubscribedFunctionality(object e) { return ((LicenseConstants)e).CustodianSubscribedFunctionality; }

        /// <summary>
        /// Pairs with GetSerialNo further down; both act on the Configuration instance passed in,
        /// not on anything held by this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSerialNo(object e, object o) { ((Configuration)e).SerialNo = (string)o; }

        /// <summary>
        /// Takes a plain bool rather than object, so no unboxing cast can fail here; only the cast
        /// of e to Configuration can throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEnableLogs(object e, bool value) { ((Configuration)e).EnableLogs = value; }

        /// <summary>
        /// The path setters that follow store the string exactly as given; nothing here checks that
        /// the folder exists or normalises separators, so a trailing backslash or a relative path
        /// reaches Configuration unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllFilesInOnePath(object e, object o) { ((Configuration)e).AllFilesInOnePath = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetConversionPath(object e, object o) { ((Configuration)e).ConversionPath = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSigAndDataPath(object e, object o) { ((Configuration)e).SigAndDataPath = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSignPath(object e, object o) { ((Configuration)e).SignPath = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetISOFolderPath(object e, object o) { ((Configuration)e).ISOFolderPath = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetXLSFolderPath(object e, object o) { ((Configuration)e).XLSFolderPath = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetOBVATOFileConvpath(object e, object o) { ((Configuration)e).OBVATOFileConvpath = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDealXLSFileConvpath(object e, object o) { ((Configuration)e).DealXLSFileConvpath = (string)o; }

        /// <summary>
        /// The deal settings are stored as raw text; any string, including an empty one, is
        /// accepted without being parsed or validated here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDealFormat(object e, object o) { ((Configuration)e).DealFormat = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDealDateFormat(object e, object o) { ((Configuration)e).DealDateFormat = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDealTradeType(object e, object o) { ((Configuration)e).DealTradeType = (string)o; }

        /// <summary>
        /// Splits on any single character found in the separator array and keeps empty entries, so
        /// "a,,b" split on ',' yields three items: "a", "" and "b"; a null or empty array splits on
        /// white space instead. The string[] comes back as object and must be cast before indexing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SplitString(object e, object o) { return ((string)e).Split((char[])o); }

        /// <summary>
        /// Stores the int unchanged; a zero or negative delay is not rejected here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetConnectivityStatusDelay(object e, int value) { ((Configuration)e).ConnectivityStatusDelay = value; }

        /// <summary>
        /// Start and end times are separate strings, so nothing here makes sure the end comes after
        /// the start.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDownloadStartTime(object e, object o) { ((Configuration)e).DownloadStartTime = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDownloadEndTime(object e, object o) { ((Configuration)e).DownloadEndTime = (string)o; }

        /// <summary>
        /// Convert.ToInt16 parses strings with the current culture and rounds fractional numbers to
        /// the nearest even value, so 2.5 gives 2 and 3.5 gives 4; null gives 0, and "40000" or
        /// 40000 exceeds short.MaxValue (32767) and throws OverflowException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static short ConvertToInt16(object e) { return System.Convert.ToInt16(e); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTORRELIADownloadDelay(object e, int value) { ((Configuration)e).TORRELIADownloadDelay = value; }

        /// <summary>
        /// A second start/end pair, separate from DownloadStartTime and DownloadEndTime above;
        /// setting one pair leaves the other untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStartTimeDownload(object e, object o) { ((Configuration)e).StartTimeDownload = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEndTimeDownload(object e, object o) { ((Configuration)e).EndTimeDownload = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDelayDownload(object e, int value) { ((Configuration)e).DelayDownload = value; }

        /// <summary>
        /// The on/off flag and the type and file-type strings below are separate properties, so
        /// turning the flag off leaves the stored type strings in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoConsolidation(object e, bool value) { ((Configuration)e).AutoConsolidation = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoConsolidationType(object e, object o) { ((Configuration)e).AutoConsolidationType = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoConsolidationFileType(object e, object o) { ((Configuration)e).AutoConsolidationFileType = (string)o; }

        /// <summary>
        /// Date and time of the last consolidation are two independent strings; writing one leaves
        /// the other at its earlier value, and GetLastConsolidationDate and
        /// GetLastConsolidationTime at the end read them back separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLastConsolidationDate(object e, object o) { ((Configuration)e).LastConsolidationDate = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLastConsolidationTime(object e, object o) { ((Configuration)e).LastConsolidationTime = (string)o; }

        /// <summary>
        /// GetWindowsServiceEnabled further down reads this same property back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWindowsServiceEnabled(object e, bool value) { ((Configuration)e).WindowsServiceEnabled = value; }

        /// <summary>
        /// Overwrites Source on the exception object in place; the exception is neither rethrown
        /// nor wrapped here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetExceptionSource(object e, object o) { ((System.Exception)e).Source = (string)o; }

        /// <summary>
        /// Reads the class-level ServiceConfiguration member at each call, so callers get whatever
        /// instance is assigned at that moment; the Service* setters and getters below take their
        /// Configuration as an argument and can be handed this value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ServiceConfigurationValue() => ServiceConfiguration;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetServiceLoggedInUserCode(object e, object o) { ((Configuration)e).ServiceLoggedInUserCode = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetServiceDownloadFolder(object e, object o) { ((Configuration)e).ServiceDownloadFolder = (string)o; }

        /// <summary>
        /// Returns the stored string boxed as object; a null stored by SetServiceDownloadFolder
        /// comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServiceDownloadFolder(object e) { return ((Configuration)e).ServiceDownloadFolder; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetServiceErrorLogFolder(object e, object o) { ((Configuration)e).ServiceErrorLogFolder = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServiceErrorLogFolder(object e) { return ((Configuration)e).ServiceErrorLogFolder; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetServiceDownloadStartTime(object e, object o) { ((Configuration)e).ServiceDownloadStartTime = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetServiceDownloadEndTime(object e, object o) { ((Configuration)e).ServiceDownloadEndTime = (string)o; }

        /// <summary>
        /// Stored as an int; GetServiceDownloadDelay reads it back without boxing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetServiceDownloadDelay(object e, int value) { ((Configuration)e).ServiceDownloadDelay = value; }

        /// <summary>
        /// Type.GetType with only a name returns null rather than throwing when no type matches;
        /// "System.String" resolves, but a type from another assembly needs its assembly-qualified
        /// name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type GetTypeByName(object e) { return Type.GetType((string)e); }

        /// <summary>
        /// DataColumn rejects a new DataType with ArgumentException once the column already holds
        /// data, so this belongs before rows are added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnDataType(object e, Type o) { ((DataColumn)e).DataType = (Type)o; }

        /// <summary>
        /// Returns the table's live DataColumnCollection, not a copy, so AddColumn on the result
        /// changes the table itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object e) { return ((DataTable)e).Columns; }

        /// <summary>
        /// DataColumnCollection.Add throws DuplicateNameException when the table already has a
        /// column of that name, and ArgumentException when the column already belongs to a table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddColumn(object e, object o) { ((DataColumnCollection)e).Add((DataColumn)o); }

        /// <summary>
        /// Only the cast to string happens here; the work is done by this class's GetFileName,
        /// whose result is returned boxed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeGetFileName(object e) { return GetFileName((string)e); }

        /// <summary>
        /// The string is taken as a file path or URL; DataSet.ReadXml adds tables and rows to the
        /// existing DataSet and returns the XmlReadMode it used, for example InferSchema when the
        /// XML carries no schema.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static XmlReadMode ReadDataSetXml(object e, object o) { return ((DataSet)e).ReadXml((string)o); }

        /// <summary>
        /// x is the offset into the byte array and y the count, so writing 10 bytes from offset 4
        /// needs an array of at least 14 bytes; a larger sum throws ArgumentException before
        /// anything is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteToStream(object e, object o, int x, int y) { ((Stream)e).Write((byte[])o, x, y); }

        /// <summary>
        /// Pushes buffered bytes to the underlying store; DisposeStream below also releases the
        /// stream, after which it cannot be written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FlushStream(object e) { ((Stream)e).Flush(); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeStream(object e) { ((Stream)e).Dispose(); }

        /// <summary>
        /// Requires a FileStream, not just any Stream: a MemoryStream passed as e throws
        /// InvalidCastException. The byte array and both counters go through unchanged to
        /// SignatureStripping.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeSignatureStripping(object e, object o, int iStartCounter, int iEndCounter) { return SignatureStripping((FileStream)e, (byte[])o, iStartCounter, iEndCounter); }

        /// <summary>
        /// Accepts a DataTableCollection, DataColumnCollection or DataRowCollection, since they
        /// share InternalDataCollectionBase. The enumerator starts before the first item, so
        /// EnumeratorMoveNext has to return true before GetEnumeratorCurrent is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object e) { return ((InternalDataCollectionBase)e).GetEnumerator(); }

        /// <summary>
        /// Reading Current before the first MoveNext, or after MoveNext has returned false, is
        /// invalid for these enumerators.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object e) { return ((System.Collections.IEnumerator)e).Current; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object e) { return ((DataColumn)e).ColumnName; }

        /// <summary>
        /// String.Concat treats a null argument as an empty string and calls ToString on anything
        /// else, so ("a", null) gives "a" and ("n=", 5) gives "n=5".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object e, object o) { return String.Concat(e, o); }

        /// <summary>
        /// Appends in place and returns the same builder, so the result can be ignored or chained;
        /// unlike ConcatObjects, the value must already be a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendToBuilder(object e, object o) { return ((StringBuilder)e).Append((string)o); }

        /// <summary>
        /// Returns false once the last item has been passed; changing the collection during the
        /// walk, such as adding a column, can make the next call throw InvalidOperationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool EnumeratorMoveNext(object e) { return ((System.Collections.IEnumerator)e).MoveNext(); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBuilderLength(object e) { return ((StringBuilder)e).Length; }

        /// <summary>
        /// With GetBuilderLength this can trim a trailing separator: for a builder holding "a,b,"
        /// the length is 4, and Remove(3, 1) leaves "a,b". A start plus count beyond the length
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RemoveFromBuilder(object e, int o, int x) { return ((StringBuilder)e).Remove(o, x); }

        /// <summary>
        /// Reads the cell by zero-based column ordinal; an empty cell comes back as DBNull.Value
        /// rather than null, and an ordinal at or past the column count throws
        /// IndexOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowItem(object e, int o) { return ((DataRow)e)[o]; }

        /// <summary>
        /// A null reference in e fails here with NullReferenceException rather than returning 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object e) { return ((string)e).Length; }

        /// <summary>
        /// Searches from index x with a culture-sensitive comparison and returns -1 when nothing is
        /// found; in "k=v;t=u", searching "t" from 0 gives 4, and a start index above the string's
        /// length throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfString(object e, object o, int x) { return ((string)e).IndexOf((string)o, x); }

        /// <summary>
        /// The byte count depends on the encoding passed: "abc" gives 3 bytes in UTF-8 but 6 in
        /// UTF-16 (Encoding.Unicode).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEncodedBytes(object e, object o) { return ((System.Text.Encoding)e).GetBytes((string)o); }

        /// <summary>
        /// Takes a start index and a length, not an end index: "abcdef" with 2 and 3 gives "cde",
        /// and start plus length past the end throws ArgumentOutOfRangeException. Positions from
        /// IndexOfString can feed it directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSubstring(object e, int o, int x) { return ((string)e).Substring(o, x); }

        /// <summary>
        /// Only the cast to string happens here; RemoveBlankEntries does the work and its result is
        /// returned boxed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeRemoveBlankEntries(object e) { return RemoveBlankEntries((string)e); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetWindowsServiceEnabled(object e) { return ((Configuration)e).WindowsServiceEnabled; }

        /// <summary>
        /// Like ServiceConfigurationValue, reads the class-level ApplicationPath member at call
        /// time and returns it boxed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ApplicationPathValue() { return ApplicationPath; }

        /// <summary>
        /// The date comes back boxed as object whatever its declared type, so a caller needs the
        /// matching cast or a Convert call to use it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetIssueDate(object e) { return ((LicenseConstants)e).IssueDate; }

        /// <summary>
        /// XmlNodeList's indexer returns null for an index at or beyond Count instead of throwing,
        /// so passing that result on to SetNodeInnerText fails there with NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodeListItem(object e, int o) { return ((XmlNodeList)e)[o]; }

        /// <summary>
        /// Setting InnerText replaces all child nodes with one text node; characters such as &lt;
        /// and &amp; are kept as text and escaped on output, not parsed as markup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNodeInnerText(object e, object o) { ((XmlNode)e).InnerText = (string)o; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExpiryDate(object e) { return ((LicenseConstants)e).ExpiryDate; }

        /// <summary>
        /// Reads Configuration, while GetOBVATOPassword below reads LicenseConstants, so the two
        /// values come from different objects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOBVATOGateCode(object e) { return ((Configuration)e).OBVATOGateCode; }

        /// <summary>
        /// The string is passed straight to LogsAddedMethod_Service; nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeLogsAddedMethod_Service(object e) { LogsAddedMethod_Service((string)e); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOBVATOPassword(object e) { return ((LicenseConstants)e).OBVATOPassword; }

        /// <summary>
        /// Returns the int directly; ConvertIntToString below turns such a value into text, for
        /// example 42 into "42" and -7 into "-7".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetUserId(object e) { return ((LicenseConstants)e).UserId; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertIntToString(int e) { return System.Convert.ToString(e); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetEntityId(object e) { return ((LicenseConstants)e).EntityId; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEntityCode(object e) { return ((LicenseConstants)e).EntityCode; }

        /// <summary>
        /// Casts to string before converting, so a boxed number throws InvalidCastException instead
        /// of being formatted; the string overload of Convert.ToString returns its input unchanged,
        /// null included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertObjectToString(object e) { return System.Convert.ToString((string)e); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSegmentType(object e) { return ((LicenseConstants)e).SegmentType; }

        /// <summary>
        /// Typed as short, matching ConvertShortToString below, which turns for example 1 into "1".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static short GetIsNavigatorDownload(object e) { return ((LicenseConstants)e).IsNavigatorDownload; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertShortToString(short e) { return System.Convert.ToString(e); }

        /// <summary>
        /// Each portal address is returned boxed as stored; nothing here checks, trims or combines
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLoginURL(object e) { return ((LicenseConstants)e).LoginURL; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDownloadPortalURL(object e) { return ((LicenseConstants)e).DownloadPortalURL; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetInboxDownloadPortalURL(object e) { return ((LicenseConstants)e).InboxDownloadPortalURL; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCSVDownloadPortalURL(object e) { return ((LicenseConstants)e).CSVDownloadPortalURL; }

        /// <summary>
        /// The three service download getters mirror the setters above and read the same
        /// Configuration properties back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServiceDownloadStartTime(object e) { return ((Configuration)e).ServiceDownloadStartTime; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServiceDownloadEndTime(object e) { return ((Configuration)e).ServiceDownloadEndTime; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetServiceDownloadDelay(object e) { return ((Configuration)e).ServiceDownloadDelay; }

        /// <summary>
        /// These flags are only read here; each returns the bool held by the Configuration instance
        /// passed in, and no wrapper in this class part assigns them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload515(object e) { return ((Configuration)e).Download515; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload598(object e) { return ((Configuration)e).Download598; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload540(object e) { return ((Configuration)e).Download540; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload541(object e) { return ((Configuration)e).Download541; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload542(object e) { return ((Configuration)e).Download542; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload543(object e) { return ((Configuration)e).Download543; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload544(object e) { return ((Configuration)e).Download544; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload545(object e) { return ((Configuration)e).Download545; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload546(object e) { return ((Configuration)e).Download546; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload547(object e) { return ((Configuration)e).Download547; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownload548(object e) { return ((Configuration)e).Download548; }

        /// <summary>
        /// Same pattern for the inbox, CSV and zip flags: a direct bool read, with no unboxing
        /// needed by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownloadInbox(object e) { return ((Configuration)e).DownloadInbox; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDownloadCSV(object e) { return ((Configuration)e).DownloadCSV; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetZipDownload(object e) { return ((Configuration)e).ZipDownload; }

        /// <summary>
        /// Returns the Configuration property named Version, boxed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetConfigurationVersion(object e) { return ((Configuration)e).Version; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSerialNo(object e) { return ((Configuration)e).SerialNo; }

        /// <summary>
        /// The proxy getters from here down read LicenseConstants, not Configuration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsNumericProxy(object e) { return ((LicenseConstants)e).IsNumericProxy; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsProxyEnabled(object e) { return ((LicenseConstants)e).IsProxyEnabled; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProxyType(object e) { return ((LicenseConstants)e).ProxyType; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProxyName(object e) { return ((LicenseConstants)e).ProxyName; }

        /// <summary>
        /// Returns LicenseConstants.Port as an int, so no unboxing is needed to use it as a port
        /// number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetProxyPort(object e) { return ((LicenseConstants)e).Port; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProxyUserName(object e) { return ((LicenseConstants)e).ProxyUserName; }

        /// <summary>
        /// Returned boxed exactly as stored; this wrapper does no decoding or conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProxyPassword(object e) { return ((LicenseConstants)e).ProxyPassword; }

        /// <summary>
        /// Hands the whole XmlDocument to the writer in one call; closing is a separate wrapper
        /// that takes the writer as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteEncryptedXml(object e, object o) { ((EncryptedXMLWriter)e).Write((System.Xml.XmlDocument)o); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseEncryptedXmlWriter(object e) { ((EncryptedXMLWriter)e).Close(); }

        /// <summary>
        /// ServiceController caches the status after its first read and queries again only after
        /// Refresh, so repeated calls on one controller can return an earlier value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ServiceControllerStatus GetServiceStatus(object e) { return ((ServiceController)e).Status; }

        /// <summary>
        /// Returns a ServiceController[] for the local machine's services, device drivers excluded,
        /// boxed as object; it must be cast back before its items go to GetServiceName or
        /// GetServiceStatus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ListInstalledServices() { return ServiceController.GetServices(); }

        /// <summary>
        /// ServiceName is the service's short key name, not its display name, so comparisons
        /// against it must use that form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServiceName(object e) { return ((ServiceController)e).ServiceName; }

        /// <summary>
        /// Read back as two separate strings, matching the two setters above; neither getter
        /// combines or parses them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLastConsolidationDate(object e) { return ((Configuration)e).LastConsolidationDate; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLastConsolidationTime(object e) { return ((Configuration)e).LastConsolidationTime; }
    }
}
