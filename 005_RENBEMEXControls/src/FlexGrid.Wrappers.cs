/*
 * Static internal pass-through methods for FlexGrid. Each one takes loosely typed object
 * arguments, casts them to a concrete WinForms, GDI+, collection or C1FlexGrid type, and makes a
 * single property access or call. An argument of the wrong runtime type throws
 * InvalidCastException at the cast. None of the methods keeps state, so every value they read or
 * change lives in the grid, control, dialog, list or writer passed in. Some only make sense in
 * sequence: set up a file dialog, show it, then read its file name; pair BeginInit with EndInit;
 * turn Redraw off and back on; and advance an enumerator before reading Current. Two private
 * instance methods at the end let the static wrappers reach the PictureBox base event handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace RENBEMEX.Controls
{
    public partial class FlexGrid : PictureBox, ISupportInitialize
    {
        /// <summary>
        /// NoInlining keeps each wrapper as its own call frame instead of merging it into the
        /// caller. This overload adds subtotal rows that group on column groupOn and aggregate
        /// totalOnCount columns starting at totalOn. A null caption passes through the string cast
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplySubtotalToRange(object grid, AggregateEnum aggregate, int level, int groupOn, int totalOn, int totalOnCount, object caption) { ((C1FlexGridBase)grid).Subtotal(aggregate, level, groupOn, totalOn, totalOnCount, (string)caption); }

        /// <summary>
        /// Sets whether later subtotal rows go above or below the rows they summarise, so set it
        /// before calling ApplySubtotalToRange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSubtotalPosition(object grid, SubtotalPositionEnum position) { ((C1FlexGridBase)grid).SubtotalPosition = position; }

        /// <summary>
        /// Compares by string value, not by reference, after both casts. Two nulls compare equal,
        /// and a non-string argument throws before any comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object first, object second) { return (string)first == (string)second; }

        /// <summary>
        /// The returned Graphics belongs to the caller, who must dispose it, for example through
        /// DisposeResource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateControlGraphics(object control) { return ((Control)control).CreateGraphics(); }

        /// <summary>
        /// Width caps the layout width, so longer text wraps and the returned height grows. For
        /// example, a caption that needs 300 pixels in a 100 pixel width comes back about 100 wide
        /// and several lines tall.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SizeF MeasureTextSize(object graphics, object text, object font, int width, object format) { return ((Graphics)graphics).MeasureString((string)text, (Font)font, width, (StringFormat)format); }

        /// <summary>
        /// Reports the size in points whatever GraphicsUnit the font was created with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetFontSizeInPoints(object font) { return ((Font)font).SizeInPoints; }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer and sends ties to the even one: 2.5 gives
        /// 2 and 3.5 gives 4. NaN or a value outside the Int32 range throws OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertToInt(float value) { return Convert.ToInt32(value); }

        /// <summary>
        /// Setting false stops the grid repainting while it changes in bulk. Callers can read the
        /// prior state with IsGridRedrawEnabled and restore it afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridRedraw(object grid, bool redraw) { ((C1FlexGridBase)grid).Redraw = redraw; }

        /// <summary>
        /// Works for rows and columns alike, because both derive from RowCol.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRowColVisible(object rowCol) { return ((RowCol)rowCol).Visible; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetColumnWidth(object column) { return ((Column)column).Width; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnCaption(object column) { return ((Column)column).Caption; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text) { return ((string)text).Length; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLargerValue(int first, int second) { return Math.Max(first, second); }

        /// <summary>
        /// Index is zero-based and counts fixed rows, so row 0 is normally the header row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index) { return ((RowCollection)rows)[index]; }

        /// <summary>
        /// Returns the cell as formatted for display, not the raw value that GetCellValue returns,
        /// so a number shows with its column format applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellDisplayData(object grid, int row, int col) { return ((C1FlexGridBase)grid).GetDataDisplay(row, col); }

        /// <summary>
        /// A null text throws NullReferenceException after the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimText(object text) { return ((string)text).Trim(); }

        /// <summary>
        /// string.Concat treats a null argument as empty, so only the non-null part is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwoStrings(object first, object second) { return string.Concat((string)first, (string)second); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlFont(object control) { return ((Control)control).Font; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountRowCols(object rowCols) { return ((RowColCollection)rowCols).Count; }

        /// <summary>
        /// Checking here before GetColumnByName2 avoids looking up a name that is not in the
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColumnExists(object columns, object name) { return ((ColumnCollection)columns).Contains((string)name); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnByName2(object columns, object name) { return ((ColumnCollection)columns)[(string)name]; }

        /// <summary>
        /// Gives the current position, which changes after MoveRowCol or column dragging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRowColIndex(object rowCol) { return ((RowCol)rowCol).Index; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnCaption(object column, object caption) { ((Column)column).Caption = (string)caption; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SortGridColumn(object grid, SortFlags flags, int col) { ((C1FlexGridBase)grid).Sort(flags, col); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object text) { return ((string)text).ToUpper(); }

        /// <summary>
        /// includeFixed decides whether the fixed header rows and columns are written along with
        /// the data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveGridToFile(object grid, object fileName, FileFormatEnum format, bool includeFixed) { ((C1FlexGridBase)grid).SaveGrid((string)fileName, format, includeFixed); }

        /// <summary>
        /// The filter string is display|pattern pairs joined by |. Set it before the index and show
        /// the dialog afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFilter(object dialog, object filter) { ((FileDialog)dialog).Filter = (string)filter; }

        /// <summary>
        /// FileDialog.FilterIndex is one-based, so 1 picks the first pair in the filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFilterIndex(object dialog, int index) { ((FileDialog)dialog).FilterIndex = index; }

        /// <summary>
        /// When true, the process working directory goes back to its previous value after the
        /// dialog closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRestoreDirectory(object dialog, bool restore) { ((FileDialog)dialog).RestoreDirectory = restore; }

        /// <summary>
        /// Full path of the running executable, including the file name. Callers would have to
        /// strip the file name themselves to get a directory for SetInitialDirectory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutablePath() { return Application.ExecutablePath; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInitialDirectory(object dialog, object directory) { ((FileDialog)dialog).InitialDirectory = (string)directory; }

        /// <summary>
        /// Sets the name proposed when the dialog opens. GetDialogFileName reads the name chosen
        /// once ShowCommonDialog returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFileName(object dialog, object fileName) { ((FileDialog)dialog).FileName = (string)fileName; }

        /// <summary>
        /// Blocks until the user closes the dialog. The chosen file name only matters when the
        /// result is DialogResult.OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object dialog) { return ((CommonDialog)dialog).ShowDialog(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDialogFileName(object dialog) { return ((FileDialog)dialog).FileName; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread() { return Thread.CurrentThread; }

        /// <summary>
        /// Join blocks the calling thread until the given thread ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WaitForThreadExit(object thread) { ((Thread)thread).Join(); }

        /// <summary>
        /// Reads the HiddenColumns member of a FlexGrid instance. A non-FlexGrid argument throws at
        /// the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHiddenColumns(object flexGrid) { return ((FlexGrid)flexGrid).HiddenColumns; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGrid(object flexGrid) { return ((FlexGrid)flexGrid).Grid; }

        /// <summary>
        /// ArrayList.Contains compares with Equals, so boxed values match by value and strings
        /// match by content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ListContainsItem(object list, object item) { return ((ArrayList)list).Contains(item); }

        /// <summary>
        /// The single-argument StartsWith compares using the current culture, not ordinal rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object text, object prefix) { return ((string)text).StartsWith((string)prefix); }

        /// <summary>
        /// Returns the raw stored value, which may be null or any type, unlike the formatted
        /// GetCellDisplayData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object grid, int row, int col) { return ((C1FlexGridBase)grid)[row, col]; }

        /// <summary>
        /// Convert.ToInt16 returns 0 for null and throws OverflowException outside -32768..32767. A
        /// string such as "12" is parsed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static short ConvertToShort(object value) { return Convert.ToInt16(value); }

        /// <summary>
        /// Returns null when no named constant of enumType has the given value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumName(Type enumType, object value) { return Enum.GetName(enumType, value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third) { return string.Concat((string)first, (string)second, (string)third); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLineText() { return Environment.NewLine; }

        /// <summary>
        /// Text may sit in the writer's buffer until FlushWriter or CloseWriter runs, so flush or
        /// close before reading the output elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteText(object writer, object text) { ((TextWriter)writer).Write((string)text); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object writer) { ((TextWriter)writer).Flush(); }

        /// <summary>
        /// After Close, further writes through WriteText throw ObjectDisposedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object writer) { ((TextWriter)writer).Close(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PrintReport(object printing) { ((C1printing)printing).Print(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PreviewReport(object printing) { ((C1printing)printing).Preview(); }

        /// <summary>
        /// Returns the grid's current repaint flag, which lets a caller restore it after
        /// SetGridRedraw(false).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGridRedrawEnabled(object grid) { return ((C1FlexGridBase)grid).Redraw; }

        /// <summary>
        /// Pair every BeginGridInit with EndGridInit. The grid defers applying property changes
        /// until EndInit runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginGridInit(object grid) { ((C1FlexGridBase)grid).BeginInit(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndGridInit(object grid) { ((C1FlexGridBase)grid).EndInit(); }

        /// <summary>
        /// Looks up a named style in the grid's style collection by string key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellStyleByName(object styles, object name) { return ((CellStyleCollection)styles)[(string)name]; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPictureImage(object pictureBox) { return ((PictureBox)pictureBox).Image; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureImage(object pictureBox, object image) { ((PictureBox)pictureBox).Image = (Image)image; }

        /// <summary>
        /// The static wrapper can call the private CallBaseSizeChanged because it sits in the same
        /// class. That reaches PictureBox.OnSizeChanged directly and skips any FlexGrid override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseSizeChanged(object control, object args) { ((FlexGrid)control).CallBaseSizeChanged((EventArgs)args); }

        /// <summary>
        /// ArrayList.Add returns the zero-based index of the new item, which equals the count
        /// before the add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToList(object list, object item) { return ((ArrayList)list).Add(item); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowColVisible(object rowCol, bool visible) { ((RowCol)rowCol).Visible = visible; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountListItems(object list) { return ((ArrayList)list).Count; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MouseButtons GetMouseButton(object args) { return ((MouseEventArgs)args).Button; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseX(object args) { return ((MouseEventArgs)args).X; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseY(object args) { return ((MouseEventArgs)args).Y; }

        /// <summary>
        /// The index must be below CountListItems, or ArgumentOutOfRangeException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListItemAt(object list, int index) { return ((ArrayList)list)[index]; }

        /// <summary>
        /// Hands the column and its rectangle to the nested FieldDragger's ApplyColumnBounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeDraggerDrawColumn(object dragger, object column, Rectangle bounds) { ((FlexGrid.FieldDragger)dragger).ApplyColumnBounds((Column)column, bounds); }

        /// <summary>
        /// Like RaiseSizeChanged, this goes to PictureBox.OnMouseDown through a private helper and
        /// skips any FlexGrid override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseMouseDown(object control, object args) { ((FlexGrid)control).CallBaseMouseDown((MouseEventArgs)args); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPaintGraphics(object args) { return ((PaintEventArgs)args).Graphics; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetClientBounds(object control) { return ((Control)control).ClientRectangle; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlTop(object control) { return ((Control)control).Top; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillGraphicsRectangle(object graphics, object brush, Rectangle bounds) { ((Graphics)graphics).FillRectangle((Brush)brush, bounds); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellStyleFont(object style) { return ((CellStyle)style).Font; }

        /// <summary>
        /// Uses the implicit Rectangle to RectangleF conversion, for example (10,20,30,40) becomes
        /// (10f,20f,30f,40f), which DrawTextString needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RectangleF ConvertToRectangleF(Rectangle bounds) { return bounds; }

        /// <summary>
        /// Text is laid out inside the bounds using the format's alignment and wrapping. Text that
        /// does not fit is clipped to the rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawTextString(object graphics, object text, object font, object brush, RectangleF bounds, object format) { ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, bounds, (StringFormat)format); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetCellBackColor(object style) { return ((CellStyle)style).BackColor; }

        /// <summary>
        /// Only SolidBrush has a single Color. A hatch or gradient brush throws at this cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBrushColor(object brush) { return ((SolidBrush)brush).Color; }

        /// <summary>
        /// Color equality checks name and state as well as ARGB. Color.Red and
        /// Color.FromArgb(255,0,0) count as different even though both draw the same red.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreColorsDifferent(Color first, Color second) { return first != second; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetCellForeColor(object style) { return ((CellStyle)style).ForeColor; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetCellBorderColor(object border) { return ((CellBorder)border).Color; }

        /// <summary>
        /// KeyData includes modifier bits, so Ctrl+C arrives as Keys.C | Keys.Control, not as
        /// Keys.C alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Keys GetKeyData(object args) { return ((KeyEventArgs)args).KeyData; }

        /// <summary>
        /// Invoking a null handler throws NullReferenceException, so callers must check for
        /// subscribers first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeKeyHandler(object handler, object sender, object args) { ((KeyEventHandler)handler).Invoke(sender, (KeyEventArgs)args); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeMouseHandler(object handler, object sender, object args) { ((MouseEventHandler)handler).Invoke(sender, (MouseEventArgs)args); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvalidateControl(object control) { ((Control)control).Invalidate(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseRow(object grid) { return ((C1FlexGridBase)grid).MouseRow; }

        /// <summary>
        /// Gives the number of fixed (header) rows or columns. These occupy the lowest indices, so
        /// data starts at this index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFixedRowColCount(object rowCols) { return ((RowColCollection)rowCols).Fixed; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeDraggerColumnHandler(object dragger, object column) { ((FlexGrid.FieldDragger)dragger).PositionForColumn((Column)column); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor() { return Color.Black; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawPenLine(object graphics, object pen, int x1, int y1, int x2, int y2) { ((Graphics)graphics).DrawLine((Pen)pen, x1, y1, x2, y2); }

        /// <summary>
        /// Returns the index of the column that shows the tree outline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTreeColumn(object tree) { return ((GridTree)tree).Column; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTreeIndent(object tree) { return ((GridTree)tree).Indent; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetScrollPosition(object control) { return ((C1.Win.C1FlexGrid.Util.BaseControls.ScrollableControl)control).ScrollPosition; }

        /// <summary>
        /// Row.Node exposes the outline node for the row. Check IsRowNode first to know the row is
        /// an outline node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowNode(object row) { return ((Row)row).Node; }

        /// <summary>
        /// Level is the node's outline depth, which subtotal rows take from the level they were
        /// created with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetNodeLevel(object node) { return ((Node)node).Level; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRowNode(object row) { return ((Row)row).IsNode; }

        /// <summary>
        /// Replace the style before calling either DrawOwnerCell variant, so the draw uses the new
        /// style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOwnerDrawCellStyle(object args, object style) { ((OwnerDrawCellEventArgs)args).Style = (CellStyle)style; }

        /// <summary>
        /// The flags choose which parts of the cell, such as background, border or content, the
        /// grid draws. The owner draws any part left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawOwnerCellWithFlags(object args, DrawCellFlags flags) { ((OwnerDrawCellEventArgs)args).DrawCell(flags); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNodeExpanded(object node) { return ((Node)node).Expanded; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawOwnerCell(object args) { ((OwnerDrawCellEventArgs)args).DrawCell(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlHeight(object control, int height) { ((Control)control).Height = height; }

        /// <summary>
        /// Applies the aggregate with no grouping columns. With AggregateEnum.Clear this removes
        /// subtotal rows already in the grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplySubtotal(object grid, AggregateEnum aggregate) { ((C1FlexGridBase)grid).Subtotal(aggregate); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListEnumerator(object list) { return ((ArrayList)list).GetEnumerator(); }

        /// <summary>
        /// Valid only after AdvanceEnumerator has returned true. Reading before that, or after it
        /// returns false, throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator) { return ((IEnumerator)enumerator).Current; }

        /// <summary>
        /// Moves the row or column at oldIndex to newIndex and shifts the ones in between, which
        /// changes their GetRowColIndex values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void MoveRowCol(object rowCols, int oldIndex, int newIndex) { ((RowColCollection)rowCols).Move(oldIndex, newIndex); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SortFlags GetColumnSortFlags(object column) { return ((Column)column).Sort; }

        /// <summary>
        /// Stores the column's sort direction flags. The grid sorts only when SortGridColumn or
        /// SortGridRange is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnSortFlags(object column, SortFlags flags) { ((Column)column).Sort = flags; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AdvanceEnumerator(object enumerator) { return ((IEnumerator)enumerator).MoveNext(); }

        /// <summary>
        /// Works for any object that implements IDisposable, such as the Graphics from
        /// CreateControlGraphics.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeResource(object resource) { ((IDisposable)resource).Dispose(); }

        /// <summary>
        /// Sorts rows using columns col1 through col2 as keys, with the first column taking
        /// priority.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SortGridRange(object grid, SortFlags flags, int col1, int col2) { ((C1FlexGridBase)grid).Sort(flags, col1, col2); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTreeColumn(object tree, int column) { ((GridTree)tree).Column = column; }

        /// <summary>
        /// Control.MousePosition is in screen coordinates. Pass it through ConvertToClientPoint
        /// before comparing it with cell rectangles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetMousePosition() { return Control.MousePosition; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ConvertToClientPoint(object control, Point point) { return ((Control)control).PointToClient(point); }

        /// <summary>
        /// With clipped true, the rectangle is cut to the visible area, so a half-scrolled cell
        /// returns only its shown part.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetCellBounds(object grid, int row, int col, bool clipped) { return ((C1FlexGridBase)grid).GetCellRect(row, col, clipped); }

        /// <summary>
        /// Rectangles differ when any of X, Y, Width or Height differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreRectanglesDifferent(Rectangle first, Rectangle second) { return first != second; }

        /// <summary>
        /// Private so that only code inside FlexGrid, here RaiseSizeChanged, can reach the base
        /// handler.
        /// </summary>
        private void CallBaseSizeChanged(EventArgs e) { base.OnSizeChanged(e); }

        /// <summary>
        /// Reached through RaiseMouseDown.
        /// </summary>
        private void CallBaseMouseDown(MouseEventArgs e) { base.OnMouseDown(e); }
    }
}
