/*
 * Copies the grid's contents to the Windows clipboard as tab-separated text and exposes the column
 * lists that decide which columns are left out. CopyContentsToClipBoard builds the text into the
 * shared clipboardText field, either from the bound DataTable or DataView with per-type formatting
 * or from the grid's displayed cell text, and then calls SetThread. SetThread starts a background
 * STA thread whose RunClipboardCopy puts that text on the clipboard, so the text must be complete
 * before the thread starts. The always-hidden list also answers the column-profile query, and
 * profile refresh is handed to _comProfile.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

namespace RENBEMEX.Controls
{
    public partial class FlexGrid : System.Windows.Forms.PictureBox,System.ComponentModel.ISupportInitialize
    {
        #region CopyFlexContentsToClipBoard

        #region Function for Hidden ColumnManinpulation

        #region Public accessors for _hiddenColumns and _hiddenColumnPrefix
        /// <summary>
        /// this property can be set with the prefix of hidden columns.
        /// </summary>
        public string hiddenColumnPrefix
        {
            get
            { return columnNameFilter; }
            set
            { columnNameFilter = value; }
        }

        /// <summary>
        /// Hidden columns can be passed to the function by this porperty. Columns mentioned in this property will not be copied to clipboard 
        /// </summary>
        public ArrayList HiddenColumns
        {
            get
            { return hiddenColumns; }
            set
            { hiddenColumns = value; }
        }
        public ArrayList AllTimeHiddenColumns
        {
            get
            { return allTimeHidden; }
            set
            {
                // Both fields receive the same ArrayList reference, so setting this property also
                // replaces HiddenColumns, and later edits made through either property change the
                // one shared list.
                hiddenColumns = value;
                allTimeHidden = value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Each row ends with a newline and each field, the last one included, is followed by a
        /// tab. For example, a table with columns A, B and C, with HiddenColumns holding "B", gives
        /// a header of A, tab, C, tab, newline, and then one such line per data row.
        /// </summary>
        public void CopyContentsToClipBoard()
        {
            #region Code to Handle DataTable & DataView (Start)

            // For a DataView the rows it shows are copied, in its order and with its filter.
            if (this._flex.DataSource is System.Data.DataTable || this._flex.DataSource is System.Data.DataView)
            {
                System.Data.DataTable _dtTemp = new DataTable();
                if (this._flex.DataSource is System.Data.DataView)
                    _dtTemp = ((System.Data.DataView)this._flex.DataSource).ToTable();
                else
                    _dtTemp = (System.Data.DataTable)this._flex.DataSource;

                // A new builder is made on every call, so text from an earlier copy is never
                // appended to.
                clipboardText = new System.Text.StringBuilder();
                // When J7Ko6BHAR is true or no hidden list is set, every column is written.
                // Otherwise the else branch skips the listed names.
                if (J7Ko6BHAR || hiddenColumns == null)
                {
                    foreach (DataColumn Col in _dtTemp.Columns)
                    {
                        clipboardText.Append(Col.ColumnName + '\t');
                    }
                    clipboardText.Append(Environment.NewLine);
                    foreach (DataRow dr in _dtTemp.Rows)
                    {
                        foreach (DataColumn Col in _dtTemp.Columns)
                        {
                            #region Colum-wise Data-type Check (Start)
                            // Enum cells go through Convert.ToInt16, so the stored value must fit
                            // in a short. A DBNull cell gives an empty field. A number with no named
                            // member gives a null name, so only the tab is written for that cell.
                            if (dr[Col] is DBNull) clipboardText.Append('\t'); else
                            if (Col.DataType.BaseType == typeof(Enum))
                            {
                                string s = Enum.GetName(Col.DataType, Convert.ToInt16(dr[Col]));
                                clipboardText.Append(s + '\t');
                            }
                            else if (Col.DataType == typeof(DateTime))
                            {
                                // A DateTime cell is cast directly (DBNull was taken above). The
                                // output format depends on whether the column's extended
                                // properties hold the looked-up key and value.
                                if (!Col.ExtendedProperties.ContainsKey(HiddenStrings.StringTable.GetString(620)))
                                    clipboardText.Append(((DateTime)dr[Col]).ToLongDateString() + '\t');
                                else if ((string)Col.ExtendedProperties[HiddenStrings.StringTable.GetString(636)] == HiddenStrings.StringTable.GetString(652))
                                    clipboardText.Append(((DateTime)dr[Col]).TimeOfDay.ToString() + '\t');
                                else
                                    clipboardText.Append(((DateTime)dr[Col]).ToLongDateString() + '\t');
                            }
                            else
                                clipboardText.Append(dr[Col].ToString() + '\t');
                            #endregion
                        }
                        clipboardText.Append(Environment.NewLine);
                    }
                }
                else
                {
                    foreach (DataColumn Col in _dtTemp.Columns)
                    {
                        #region Column Visibility Check (Start)
                        // ArrayList.Contains compares with Equals, so a name is skipped only on an
                        // exact, case-sensitive match with ColumnName.
                        if (hiddenColumns.Contains(Col.ColumnName))
                            continue;
                        clipboardText.Append(Col.ColumnName + '\t');
                        #endregion
                    }
                    clipboardText.Append(Environment.NewLine);
                    foreach (DataRow dr in _dtTemp.Rows)
                    {
                        foreach (DataColumn Col in _dtTemp.Columns)
                        {
                            #region Column Visibility Check (Start)
                            // The same test is applied on every data row, which keeps each field
                            // under its header from above.
                            if (hiddenColumns.Contains(Col.ColumnName))
                                continue;
                            #endregion
                            #region Colum-wise Data-type Check (Start)
                            if (dr[Col] is DBNull) clipboardText.Append('\t'); else
                            if (Col.DataType.BaseType == typeof(Enum))
                            {
                                // This uses the same enum conversion and null-name behaviour as
                                // the branch that copies all columns.
                                string s = Enum.GetName(Col.DataType, Convert.ToInt16(dr[Col]));
                                clipboardText.Append(s + '\t');
                            }
                            else if (Col.DataType == typeof(DateTime))
                            {
                                // In this branch a DateTime column without the looked-up key is
                                // formatted with a looked-up format string. A stored value that
                                // matches gives the time of day, and any other value gives the
                                // short date, unlike the long date used when all columns are
                                // copied.
                                if (!Col.ExtendedProperties.ContainsKey(HiddenStrings.StringTable.GetString(498)))
                                    clipboardText.Append(((DateTime)dr[Col]).ToString(HiddenStrings.StringTable.GetString(554)) + '\t');
                                else if ((string)Col.ExtendedProperties[HiddenStrings.StringTable.GetString(514)] == HiddenStrings.StringTable.GetString(530))
                                    clipboardText.Append(((DateTime)dr[Col]).TimeOfDay.ToString() + '\t');
                                else
                                    clipboardText.Append(((DateTime)dr[Col]).ToShortDateString() + '\t');
                            }
                            else
                                clipboardText.Append(dr[Col].ToString() + '\t');
                            #endregion
                        }
                        clipboardText.Append(Environment.NewLine);
                    }
                }
                // SetThread is called only after all rows are appended, because the copy thread
                // reads clipboardText as it stands when it runs.
                SetThread();
            }

            #endregion Code to Handle DataTable & DataView (End)

            else
            {
                #region C1FlexGrid(Copy to Clipboard) (Start)
                try
                {
                    clipboardText = new System.Text.StringBuilder();
                    // Text comes from GetDataDisplay, the grid's displayed string for each cell,
                    // so no per-type formatting is applied in this path.
                    foreach (Row r in Grid.Rows)
                    {
                        foreach (Column col in Grid.Cols)
                        {
                            // This is the same column rule as the table path, but the match here
                            // is against the grid column's Name.
                            if (J7Ko6BHAR || hiddenColumns == null || !hiddenColumns.Contains(col.Name))
                            {
                                clipboardText.Append(Grid.GetDataDisplay(r.Index, col.Index) + '\t');
                            }
                        }
                        clipboardText.Append(Environment.NewLine);
                    }
                }
                finally
                {
                    // The finally starts the copy thread even if building the text throws.
                    // Whatever was built so far goes to the clipboard, and the exception still
                    // reaches the caller.
                    SetThread();
                }
                #endregion C1FlexGrid(Copy to Clipboard) (End)
            }
        }

        public void SetThread()
        {
            try
            {
                // A copy thread that is still alive is aborted first, so the field tracks at most
                // one running copy.
                if (clipboardThread != null && clipboardThread.IsAlive)
                    clipboardThread.Abort();
                clipboardThread = null;
                clipboardThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.RunClipboardCopy));
                clipboardThread.Name = HiddenStrings.StringTable.GetString(688);
                // As a background thread, it does not keep the process running on exit.
                clipboardThread.IsBackground = true;
                // Clipboard.SetDataObject requires a single-threaded apartment, and the apartment
                // state must be set before Start.
                clipboardThread.SetApartmentState(System.Threading.ApartmentState.STA);
                clipboardThread.Start();
            }
            catch (Exception e)
            {
                // Failures while starting the thread are written to the console and not rethrown,
                // so the caller gets no sign that nothing was copied.
                Console.WriteLine(e.ToString());
            }
        }

        // Copy to clipboard action, be sure this is called on an STA thread
        [STAThread]
        private void RunClipboardCopy()
        {
            // The field is read when the thread runs, so this copies whichever builder
            // clipboardText holds at that moment.
            System.Windows.Forms.Clipboard.SetDataObject(clipboardText.ToString());
            System.Threading.Thread.CurrentThread.Join();

        }
        #endregion

        #region Column Entry for Profile
        /// <summary>
        /// Returns true only when ColName is in the AllTimeHiddenColumns list, compared with
        /// Equals. With no list set, every name gives false.
        /// </summary>
        public bool CanListInColumnProfile(String ColName)
        {
            if (allTimeHidden != null)
            {
                return allTimeHidden.Contains(ColName);
            }
            return false;
        }
        #endregion

        #region Common Refresh function
        public void PopulateColumnProfile()
        {
            // This only forwards to _comProfile, which must be non-null when it is called.
            _comProfile.PopulateColumnsArray();
        }
        #endregion
    }
}
