/*
 * Writes grid contents to a text file as separated lines, one line per row. ExportGridToFile reads
 * values from the control's bound data view, and ExportDataViewToFile reads them from a temporary
 * grid bound to a given view. Both take the column set, order and hidden-column rule from
 * flexDataGrid, and both write enum columns by member name. Each export builds the whole text in
 * memory and writes it in one call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Text;
using System.Windows.Forms;

using RENBEMEX.Controls;

namespace ControlLibrary
{
    public partial class GridControl : UserControlBase
    {
        /// <summary>
        /// The header uses grid column captions, but data values are read through the view's
        /// property descriptors by column name. Every exported grid column therefore needs a
        /// matching property in the view.
        /// </summary>
        private void ExportGridToFile(string filepath)
        {
            var textwriter = default(System.IO.TextWriter);

            textwriter = new System.IO.StreamWriter(filepath);
            string strDataLine = string.Empty;
            string strSep = HiddenStrings.StringTable.GetString(466);

            // The casts assume DataSource is a CustomDataView whose DataView implements both
            // IBindingList and ITypedList.
            IBindingList dataSource = (IBindingList)((CustomDataView)flexDataGrid.DataSource).DataView;
            PropertyDescriptorCollection propCol = (PropertyDescriptorCollection)(dataSource as ITypedList).GetItemProperties(null);

            // Header line with the captions of the exported columns
            for (int iColCnt = 0; iColCnt < flexDataGrid.Grid.Cols.Count; iColCnt++)
            {
                C1.Win.C1FlexGrid.Column column = flexDataGrid.Grid.Cols[iColCnt];

                // A column is hidden when it is in HiddenColumns. Only when that list is null does
                // the string-table name prefix decide instead.
                if (flexDataGrid.HiddenColumns != null)
                {
                    if (flexDataGrid.HiddenColumns.Contains(column.Name))
                        continue;
                }
                else if (column.Name.StartsWith(HiddenStrings.StringTable.GetString(472)))
                {
                    continue;
                }

                strDataLine = strDataLine + column.Caption + strSep;
            }

            // Remove the last separator character
            strDataLine = strDataLine.Remove(strDataLine.Length - 1, 1);
            // Only the header line loses its trailing separator; each data row below still ends
            // with one.
            strDataLine = strDataLine + Environment.NewLine;

            // Rows follow dataSource.Count, so every row of the view is written, whatever the grid
            // currently shows.
            for (int rowCount = 0; rowCount < dataSource.Count; rowCount++)
            {
                for (int columnCount = 0; columnCount < flexDataGrid.Grid.Cols.Count; columnCount++)
                {
                    C1.Win.C1FlexGrid.Column column = flexDataGrid.Grid.Cols[columnCount];

                    if (flexDataGrid.HiddenColumns != null)
                    {
                        if (flexDataGrid.HiddenColumns.Contains(column.Name))
                            continue;
                    }
                    else if (column.Name.StartsWith(HiddenStrings.StringTable.GetString(480)))
                    {
                        continue;
                    }

                    if (column.DataType != null && column.DataType.BaseType == typeof(Enum))
                    {
                        // Enum values are written by name
                        object enumValue = propCol[column.Name].GetValue(dataSource[rowCount]);
                        // The stored value is converted to Int16 before the name lookup. A value
                        // matching no member gives null, so only the separator is added.
                        strDataLine = strDataLine + Enum.GetName(column.DataType, Convert.ToInt16(enumValue)) + strSep;
                    }
                    else
                    {
                        object objCols = propCol[column.Name].GetValue(dataSource[rowCount]);
                        string strValue = string.Empty;

                        if (objCols != null)
                            strValue = objCols.ToString();

                        strDataLine = strDataLine + strValue + strSep;
                    }
                }

                strDataLine = strDataLine + Environment.NewLine;
            }

            // Close sits in finally so the file is released even when Write or Flush throws.
            try
            {
                textwriter.Write(strDataLine);
                textwriter.Flush();
            }
            finally
            {
                textwriter.Close();
            }
        }

        private void ExportDataViewToFile(string filepath, CustomDataView dataView)
        {
            // The temporary grid only supplies cell values, read by column name. Columns, their
            // order and the hidden checks all come from flexDataGrid.
            FlexGrid tempFlexDataGrid = new FlexGrid();
            tempFlexDataGrid.DataSource = dataView.DataView;

            TextWriter textwriter = new System.IO.StreamWriter(filepath);
            string strDataLine = string.Empty;
            string strSep = HiddenStrings.StringTable.GetString(488);

            // Row 0 holds the captions, the data starts at row 1
            for (int rows = 0; rows < tempFlexDataGrid.Grid.Rows.Count; rows++)
            {
                for (int cols = 0; cols < flexDataGrid.Grid.Cols.Count; cols++)
                {
                    C1.Win.C1FlexGrid.Column column = flexDataGrid.Grid.Cols[cols];

                    if (flexDataGrid.HiddenColumns != null)
                    {
                        if (flexDataGrid.HiddenColumns.Contains(column.Name))
                            continue;
                    }
                    else if (column.Name.StartsWith(HiddenStrings.StringTable.GetString(494)))
                    {
                        continue;
                    }

                    // Row 0 of the temporary grid holds the captions, so enum mapping applies only
                    // from row 1 on.
                    if (rows != 0 && column.DataType != null && column.DataType.BaseType == typeof(Enum))
                    {
                        strDataLine = strDataLine + Enum.GetName(column.DataType, Convert.ToInt16(tempFlexDataGrid.Grid[rows, column.Name])) + strSep;
                    }
                    else
                    {
                        if (tempFlexDataGrid.Grid[rows, column.Name] == null)
                            strDataLine = strDataLine + string.Empty + strSep;
                        else
                            strDataLine = strDataLine + tempFlexDataGrid.Grid[rows, column.Name].ToString() + strSep;
                    }
                }

                //Go to the next line after writing out all columns
                strDataLine = strDataLine + Environment.NewLine;
            }

            try
            {
                textwriter.Write(strDataLine);
                textwriter.Flush();
            }
            finally
            {
                textwriter.Close();
            }
        }

        private void HandleGridEvent(object sender, System.EventArgs e)
        {
            // Fit2Size widens the visible columns to fit their content and then turns redraw back
            // on.
            flexDataGrid.Fit2Size();
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose; base.Dispose runs
            // in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
