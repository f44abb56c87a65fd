using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Text;
using System.Xml;
using Common;
using System.Runtime.CompilerServices;
namespace Navigator.Common
{
	public partial class Convertor
	{
		/// <summary>
		/// NoInlining keeps each wrapper below as its own frame in stack traces. A wrong argument
		/// type fails inside the wrapper with InvalidCastException, not at the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetParentValue(object e)
		{
			// A null tag throws NullReferenceException, and a non-ValueTag throws
			// InvalidCastException.
			return ((ValueTag)e).ParentValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TagType GetTagType(object e)
		{
			return ((ValueTag)e).TagType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetQualifier(object e)
		{
			return ((ValueTag)e).Qualifier;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetValueType(object e)
		{
			return ((ValueTag)e).ValueType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNestedTag(object e)
		{
			return ((ValueTag)e).NestedTag;
		}

		/// <summary>
		/// Counts only a List of ValueTag. A List of another element type throws
		/// InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetValueTagCount(object e)
		{
			return ((List<ValueTag>)e).Count;
		}

		/// <summary>
		/// Counts only a List of int. A List of another element type throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetIntListCount(object e)
		{
			return ((List<int>)e).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnFalse()
		{
			return false;
		}

		/// <summary>
		/// The separators must be a string array. With RemoveEmptyEntries, ",a,,b" split on ","
		/// gives two parts, not four.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object e, object o, StringSplitOptions x)
		{
			return ((string)e).Split((string[])o, x);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStartupPath()
		{
			return Application.StartupPath;
		}

		/// <summary>
		/// ReadLine returns null at end of input, and callers must stop on null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadLine(object e)
		{
			return ((TextReader)e).ReadLine();
		}

		/// <summary>
		/// EndOfStream may block while it waits to fill the buffer. The argument must be a
		/// StreamReader, not just any TextReader.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEndOfStream(object e)
		{
			return ((StreamReader)e).EndOfStream;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CrypticText(object e, bool o)
		{
			return global::Common.Cryption.Cryptic((string)e, o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object e)
		{
			return ((Exception)e).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetResultMessage(object e, object o)
		{
			((global::Common.OperationResult)e).Message = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetResultSuccess(object e, bool o)
		{
			((global::Common.OperationResult)e).Success = o;
		}

		/// <summary>
		/// Close also disposes the reader. Any later ReadLine on it throws ObjectDisposedException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object e)
		{
			((TextReader)e).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object e)
		{
			((Stream)e).Close();
		}

		/// <summary>
		/// Unboxing is not involved, but a null result object throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetResultSuccess(object e)
		{
			return ((global::Common.OperationResult)e).Success;
		}

		/// <summary>
		/// ToUpper uses the current culture, so results for some letters vary with machine
		/// settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToUpperText(object e)
		{
			return ((string)e).ToUpper();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object e)
		{
			return ((string)e).Length;
		}

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallAreEqual(object e, object o)
		{
			return AreEqual(e, o);
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBuilderLength(object e)
		{
			return ((StringBuilder)e).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceInBuilder(object e, object o, object x)
		{
			return ((StringBuilder)e).Replace((string)o, (string)x);
		}

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallReplaceText(object e, object o, bool x)
		{
			return ReplaceText(e, o, x);
		}
#endif

		/// <summary>
		/// string.Concat treats null arguments as empty. For example, Concat("A", null, "B") gives
		/// "AB".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object e, object o, object x)
		{
			return (string.Concat(e, o, x));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendNewLine(object e)
		{
			return ((StringBuilder)e).AppendLine();
		}

		/// <summary>
		/// The string overload returns its input unchanged, so null stays null here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StringToString(object e)
		{
			return Convert.ToString((string)e);
		}

		/// <summary>
		/// Convert.ToInt32 returns 0 for null. It throws FormatException for non-numeric text and
		/// OverflowException outside the Int32 range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32(object e)
		{
			return Convert.ToInt32(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUploadHistoryFolder(object e)
		{
			return ((Configuration)e).UploadHistoryFolder;
		}

		/// <summary>
		/// Local time, so values differ across time zones and daylight-saving changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		/// <summary>
		/// Each argument is cast to string first, so passing a number throws InvalidCastException,
		/// unlike ConcatObjects.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFour(object e, object o, object x, object y)
		{
			return (string.Concat((string)e, (string)o, (string)x, (string)y));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object e)
		{
			return Directory.Exists((string)e);
		}

		/// <summary>
		/// CreateDirectory creates any missing parent folders and does nothing if the folder
		/// already exists. DirectoryExists is not needed before it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDirectory(object e)
		{
			return Directory.CreateDirectory((string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResultMessage(object e)
		{
			return ((global::Common.OperationResult)e).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetAutoMsgType(object e)
		{
			return ((Configuration)e).AutoMsgType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmpty(object e)
		{
			return string.IsNullOrEmpty((string)e);
		}

		/// <summary>
		/// The argument must be an object array. Null elements become empty text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatArray(object e)
		{
			return string.Concat((object[])e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetAutoDIPDIS(object e)
		{
			return ((Configuration)e).AutoDIPDIS;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDIPDISChar(object e)
		{
			return ((Configuration)e).DIPDISChar;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetDIPDISCounter(object e)
		{
			return ((Configuration)e).DIPDISCounter;
		}

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallConvertValue(object e)
		{
			return ConvertValue(e);
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCsvIsoTable(object e)
		{
			return ((CsvIsoDS)e).CsvIso;
		}

		/// <summary>
		/// NewRow only builds a row with the table's schema. The row is not in Rows until AddRow is
		/// called, so GetCollectionCount will not count it before then.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object NewRow(object e)
		{
			return ((DataTable)e).NewRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowContent(object e, object o)
		{
			((CsvIsoDS.CsvIsoRow)e).Content = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCreate54X(object e, bool value)
		{
			((CsvIsoDS.CsvIsoRow)e).Create54X = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCreate598(object e, bool value)
		{
			((CsvIsoDS.CsvIsoRow)e).Create598 = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileName598(object e, object o)
		{
			((CsvIsoDS.CsvIsoRow)e).FileName598 = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileName54X(object e, object o)
		{
			((CsvIsoDS.CsvIsoRow)e).FileName54X = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRecordNo(object e, int value)
		{
			((CsvIsoDS.CsvIsoRow)e).RecordNo = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRows(object e)
		{
			return ((DataTable)e).Rows;
		}

		/// <summary>
		/// Add throws if the row already belongs to this or another table. Call it once per row
		/// made by NewRow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddRow(object e, object o)
		{
			((DataRowCollection)e).Add((DataRow)o);
		}

		/// <summary>
		/// Works for any DataRowCollection or DataTableCollection, since both derive from
		/// InternalDataCollectionBase.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object e)
		{
			return ((InternalDataCollectionBase)e).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThree(object e, object o, object x)
		{
			return (string.Concat((string)e, (string)o, (string)x));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadAllLines(object e)
		{
			return File.ReadAllLines((string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUploadFolder(object e)
		{
			return ((Configuration)e).UploadFolder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOutputFolderPath(object e)
		{
			return ((Configuration)e).OutputFolderPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileNameWithoutExtension(object e)
		{
			return Path.GetFileNameWithoutExtension((string)e);
		}

		/// <summary>
		/// The index must be between 0 and Count minus 1, or DataRowCollection throws
		/// IndexOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowAt(object e, int o)
		{
			return ((DataRowCollection)e)[o];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetCreate598(object e)
		{
			return ((CsvIsoDS.CsvIsoRow)e).Create598;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetCreate54X(object e)
		{
			return ((CsvIsoDS.CsvIsoRow)e).Create54X;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetRecordNo(object e)
		{
			return ((CsvIsoDS.CsvIsoRow)e).RecordNo;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileName598(object e)
		{
			return ((CsvIsoDS.CsvIsoRow)e).FileName598;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileName54X(object e)
		{
			return ((CsvIsoDS.CsvIsoRow)e).FileName54X;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HashtableContains(object e, object o)
		{
			return ((Hashtable)e).Contains(o);
		}

		/// <summary>
		/// A missing key returns null rather than throwing. Check HashtableContains first when a
		/// stored null must be told apart from an absent key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object HashtableGet(object e, object o)
		{
			return ((Hashtable)e)[o];
		}

		/// <summary>
		/// Setting by indexer inserts or replaces, so a duplicate key never throws here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HashtableSet(object e, object o, object x)
		{
			((Hashtable)e)[o] = x;
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException on a duplicate key. HashtableSet overwrites
		/// instead, so choose it when a key may already be present.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HashtableAdd(object e, object o, object x)
		{
			((Hashtable)e).Add(o, x);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetSIConversion(object e)
		{
			return ((LicenseConstants)e).SIConversion;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowContent(object e)
		{
			return ((CsvIsoDS.CsvIsoRow)e).Content;
		}

		/// <summary>
		/// The argument must be a string or null. Any other type throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallSetDIPDIS(object e)
		{
			return SetDIPDIS((string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGenericFileName(object e)
		{
			return GenericFunctions.GetFileName((string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MoveFileTo(object e, object o, object x)
		{
			GenericFunctions.MoveFile((string)e, (string)o, (string)x);
		}

		/// <summary>
		/// Convert.ToString(object) returns an empty string for null. StringToString returns null
		/// for a null string, so the two differ on null input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ObjectToString(object e)
		{
			return Convert.ToString(e);
		}

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Convertor.RecordState CallCreateRecordState(object e)
		{
			return CreateRecordState(e);
		}
#endif

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CallSetRecordStateValue(Convertor.RecordState e, int o, object x, bool y)
		{
			SetRecordStateValue(e, o, x, y);
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCSVDetailsHash(object e)
		{
			return ((CSVDetailHash)e).CSVDetailsHash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StoreAdd(object e, object o, object x)
		{
			((global::Common.IStoreDict)e).Add(o, x);
		}

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CallUpdateRecordStateValue(Convertor.RecordState e, int o, object x, bool y)
		{
			UpdateRecordStateValue(e, o, x, y);
		}
#endif

		/// <summary>
		/// The extension includes the leading dot, for example ".csv". It is empty when the name
		/// has none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExtension(object e)
		{
			return Path.GetExtension((string)e);
		}

		/// <summary>
		/// Only the top level of the folder is listed. The folder must exist, or
		/// DirectoryNotFoundException is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFiles(object e)
		{
			return Directory.GetFiles((string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSplitFolder(object e)
		{
			return ((Configuration)e).SplitFolder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MoveFileInstance(object e, object o, object x)
		{
			((GenericFunctions)e).MoveFile((string)o, (string)x);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool WriteFileContent(object e, object o)
		{
			return GenericFunctions.WriteFileData((string)e, (string)o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBUYMsgType(object e)
		{
			return ((Configuration)e).BUYMsgType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSELLMsgType(object e)
		{
			return ((Configuration)e).SELLMsgType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNavigatorConfiguration()
		{
			return GenericFunctions.NavigatorConfiguration;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTables(object e)
		{
			return ((DataSet)e).Tables;
		}

		/// <summary>
		/// Lookup by name returns null when no table has that name. Callers must check before
		/// passing the result to NewRow or GetRows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTable(object e, object o)
		{
			return ((DataTableCollection)e)[(string)o];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDIPDISUpdateDate(object e)
		{
			return ((Configuration)e).DIPDISUpdateDate;
		}

		/// <summary>
		/// The column name must exist in the row's table, or DataRow throws ArgumentException. A
		/// null value is rejected for typed columns, where DBNull.Value is needed instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object e, object o, object x)
		{
			((DataRow)e)[(string)o] = x;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDIPDISUpdateDate(object e, object o)
		{
			((Configuration)e).DIPDISUpdateDate = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDIPDISCounter(object e, int value)
		{
			((Configuration)e).DIPDISCounter = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCurrentDIPDIS(object e, object o)
		{
			((Configuration)e).CurrentDIPDIS = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowTable(object e)
		{
			return ((DataRow)e).Table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataSet(object e)
		{
			return ((DataTable)e).DataSet;
		}

		/// <summary>
		/// GetXml returns the data without schema. SetInnerXml then parses it, and text that is not
		/// well-formed XML throws XmlException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetXml(object e)
		{
			return ((DataSet)e).GetXml();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetInnerXml(object e, object o)
		{
			((XmlNode)e).InnerXml = (string)o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetApplicationPath()
		{
			return GenericFunctions.ApplicationPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteEncryptedXml(object e, object o)
		{
			((global::Common.EncryptedXMLWriter)e).Write((XmlDocument)o);
		}

		/// <summary>
		/// Close after WriteEncryptedXml so the written output is flushed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseEncryptedWriter(object e)
		{
			((global::Common.EncryptedXMLWriter)e).Close();
		}

		/// <summary>
		/// All six arguments are cast to string, so each must be a string or null. Any other type
		/// throws InvalidCastException before anything is logged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteLogEntry(object e, object o, object x, object y, object z, object aa)
		{
			GenericFunctions.WriteLog((string)e, (string)o, (string)x, (string)y, (string)z, (string)aa);
		}

		/// <summary>
		/// Passes the current record count and file set number straight through. The split decision
		/// is made in CreateNewFileSet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallCreateNewFileSet(int RecordCount, int CurrentFileSetNo)
		{
			return CreateNewFileSet(RecordCount, CurrentFileSetNo);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCSV59854XHash(object e)
		{
			return ((CSV59854xHash)e).CSV59854XHash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StoreContains(object e, object o)
		{
			return ((global::Common.IStoreDict)e).Contains(o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StoreGet(object e, object o)
		{
			return ((global::Common.IStoreDict)e).Get(o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPathFileName(object e)
		{
			return Path.GetFileName((string)e);
		}

		/// <summary>
		/// The pattern uses * and ? wildcards and also searches only the top level.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFilesByPattern(object e, object o)
		{
			return Directory.GetFiles((string)e, (string)o);
		}

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallGetSettingValue()
		{
			return GetSettingValue();
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object e)
		{
			return File.Exists((string)e);
		}

		/// <summary>
		/// AppendText creates the file if it is absent and otherwise writes after the existing
		/// content. The returned writer must be closed with CloseWriter to flush it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendText(object e)
		{
			return File.AppendText((string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteLine(object e, object o)
		{
			((TextWriter)e).WriteLine((string)o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseWriter(object e)
		{
			((TextWriter)e).Close();
		}

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Convertor.FileState CallCreateFileState(object e)
		{
			return CreateFileState(e);
		}
#endif

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CallSetFileStateValue(Convertor.FileState e, int o, object x, bool y)
		{
			SetFileStateValue(e, o, x, y);
		}
#endif

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Convertor.SplitState CallCreateSplitState(object e)
		{
			return CreateSplitState(e);
		}
#endif

#if false // serves only members that exist nowhere here
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CallSetSplitStateValue(Convertor.SplitState e, int o, object x, bool y)
		{
			SetSplitStateValue(e, o, x, y);
		}
#endif
	}
}
