using System;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using RENBEMEX.Controls;

namespace RENBEMEX.Controls
{
    /// <summary>
    /// The class manages all columns styles of FlexGrid control.
    /// </summary>
    public class ColumnStyles
    {
        private FlexGrid _grid;

        /// <summary>
        /// Create new instance of the column style class.
        /// </summary>
        public ColumnStyles(FlexGrid _grid)
        {
            // Keeps the grid whose _flex columns and _comProfile every method here reads and
            // writes.
            this._grid = _grid;
        }

        /// <summary>
        /// Generate column styles from current flex grid columns
        /// with the previous saved column properties (such as column width, visible).
        /// </summary>
        /// <param name="savedColumns">The previous FlexGrid columns were saved (with column width and visible information).</param>
        public void GenerateStyles(FlexGridColumn[] savedColumns)
        {
            // With nothing saved, all named columns fall back to hidden with zero width.
            if (savedColumns == null || savedColumns.Length == 0)
            {
                GenerateStyles(_grid._flex.Cols);
                return;
            }

            bool visible;

            // Clear all profile columns.
            _grid._comProfile.ClearColumns();

            // Re-order grid columns.
            int skipped = 0;
            for (int position = 0; position < savedColumns.Length; position++)
            {
                string colName = savedColumns[position].Name;

                if (false == _grid._flex.Cols.Contains(colName))
                {
                    // A saved name missing from the grid is skipped, and later saved columns
                    // close the gap it leaves.
                    skipped++;
                    continue;
                }

                if (_grid._flex.Cols[colName].Index >= 0 || position >= _grid._flex.Cols.Count)
                {
                    // Moving to position makes the saved array order the grid order; a column
                    // moved earlier shifts the ones after it.
                    _grid._flex.Cols.Move(_grid._flex.Cols[colName].Index, position - skipped);

                    Column col = (Column)_grid._flex.Cols[colName];

                    // The saved width is applied only when the column is already shown; a
                    // zero-width column gets the default instead.
                    if (col.Width > 0)
                    {
                        col.Width = savedColumns[position].Width;
                    }
                    else
                    {
                        col.Width = GridConstants.COLUMN_DEFAULT_WIDTH;
                    }
                    // The profile records the index after the move, so it matches the saved
                    // position.
                    _grid._comProfile.UpdateColumnInfo(new FlexGridColumn(col.Caption, col.Name, col.Width, col.Index, true));
                }
            }

            // Hide grid columns that are not in the previous saved columns information.
            for (int i = 0; i < _grid._flex.Cols.Count; i++)
            {
                Column col = (Column)_grid._flex.Cols[i];
                visible = false;

                for (int index = 0; index < savedColumns.Length; index++)
                {
                    if (col.Name == savedColumns[index].Name)
                    {
                        visible = true;
                        break;
                    }
                    // This test does not depend on index, so for a hidden column it ends the
                    // search at the first saved entry whose name differs.
                    if (_grid.IsHiddenColumn(col.Name))
                    {
                        visible = false;
                        break;
                    }
                }
                if (false == visible)
                {
                    col.Width = 0;
                    _grid._comProfile.UpdateColumnInfo(new FlexGridColumn(col.Caption, col.Name, col.Width, col.Index, visible));
                }
            }
        }

        /// <summary>
        /// Hides every named column and records it as not visible; unnamed columns are left as they
        /// are.
        /// </summary>
        public void GenerateStyles(C1.Win.C1FlexGrid.ColumnCollection collection)
        {
            bool visible = false;
            for (int index = 0; index < collection.Count; index++)
            {
                Column col = (Column)collection[index];
                if (col.Name != string.Empty)
                {
                    col.Width = 0;
                    _grid._comProfile.UpdateColumnInfo(new FlexGridColumn(col.Caption, col.Name, col.Width, col.Index, visible));
                }
            }
        }

        /// <summary>
        /// Applies saved column settings (order, width, visibility) to the grid.
        /// </summary>
        public FlexGridColumn[] Columns
        {
            set { GenerateStyles(value); }
        }

        /// <summary>
        /// Every named column gets the default width, or zero if hidden, yet the profile records
        /// all of them as not visible.
        /// </summary>
        public void InitStyles(C1.Win.C1FlexGrid.ColumnCollection collection)
        {
            bool visible = false;
            for (int index = 0; index < collection.Count; index++)
            {
                Column col = (Column)collection[index];
                if (col.Name != string.Empty)
                {
                    col.Width = GridConstants.COLUMN_DEFAULT_WIDTH;
                    if (_grid.IsHiddenColumn(col.Name))
                    {
                        col.Width = 0;
                    }
                    _grid._comProfile.UpdateColumnInfo(new FlexGridColumn(col.Caption, col.Name, col.Width, col.Index, visible));
                }
            }
        }
    }
}
