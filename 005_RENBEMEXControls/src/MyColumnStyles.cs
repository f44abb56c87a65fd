/*
 * Wraps one column of a C1FlexGrid, chosen by the name held in MapName, and reads or writes that
 * column's width and display format. The constructor keeps the inner grid only when it already has
 * a data source; otherwise the field stays null.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace RENBEMEX.Controls
{
    public class MyColumnStyles
    {
        String MapName;
        protected GridBox _grid = null;
        String m_FORMAT;

        public MyColumnStyles(FlexGrid _grid)
        {
            if (_grid._flex.DataSource == null) return;            

            this._grid = _grid._flex;
        }

        public int Width
        {
            get
            {
                return _grid.Cols[MapName].Width;
            }
            set
            {
                _grid.Cols[MapName].Width = value;
            }
        }

        public int Count
        {
            get
            {
                return _grid.Cols.Count;
            }
        }
        
        public string Format
        {
            get { return m_FORMAT; }
            set 
            {
                // The check compares the raw value, so " N2" after "N2" gets past it, is trimmed
                // back to "N2" and applied again.
                if (m_FORMAT == value)
                    return;
                if (_grid == null)
                    return;
                if (string.IsNullOrEmpty(MapName))
                    return;
                m_FORMAT = value == null ? null : value.Trim();
                _grid.Cols[MapName].Format = m_FORMAT;            
            }
        }

        public string MappingName
        {
            get
            {
                return MapName;
            }
            set
            {
                MapName = value;
            }
        }
            
        public string HeaderText
        {
            // Shares MapName with MappingName, so setting header text also changes which column is
            // addressed.
            get { return MapName; }
            set { MapName = value; }
        }
    }

}
