/*
 * Checks that editing a cell writes the value back to the bound DataTable. Edit selects the cell
 * by row and column name. It then raises the inner grid's protected OnKeyDown with F2, types into
 * the editor and raises Enter on the editor, so no real keystrokes are needed.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridEditTests
    {
        /// <summary>F2 opens the cell editor; Enter ends the edit and raises ValidateEdit.</summary>
        private static void Edit(GridForm f, int row, string column, string text)
        {
            f.Grid.SetCurrCell(row, f.Grid.GetColumnIndex(column));
            GridForm.Raise(f.Grid.Grid, "OnKeyDown", new KeyEventArgs(Keys.F2));
            Control editor = f.Grid.Grid.Editor;
            editor.Text = text;
            GridForm.Raise(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void AnEditedCellIsWrittenBackToItsRecordWhenEditingIsSwitchedOn()
        {
            DataTable t = GridForm.Orders();
            using (GridForm f = new GridForm(t))
            {
                // GridBox switches editing off; a caller may switch it on.
                Assert.False(f.Grid.Grid.AllowEditing);
                f.Grid.Grid.AllowEditing = true;
                int writes = 0;
                t.ColumnChanged += delegate { writes++; };
                // After this sort, as the asserts show, grid row 1 holds table row 1 (XYZ, 250)
                // and grid row 2 holds table row 0 (ABC, 100).
                f.Grid._GridSortOn(2, "Qty", true);
                Edit(f, 1, "Qty", "300");
                // A null Editor means the edit has ended.
                Assert.Null(f.Grid.Grid.Editor);
                Assert.Equal(300, t.Rows[1]["Qty"]);
                Assert.Equal("Qty,300,100,75", f.Column("Qty"));
                // FlexGrid's ValidateEdit handler writes the record, then the grid stores the cell.
                Assert.Equal(2, writes);
                // With ValidateEdit off, an edit adds one ColumnChanged instead of two, and the
                // record still takes the new value.
                f.Grid.ValidateEdit = false;
                Edit(f, 2, "Qty", "120");
                Assert.Equal(3, writes);
                Assert.Equal(120, t.Rows[0]["Qty"]);
            }
        }

        [Fact]
        public void TextThatDoesNotFitTheColumnLeavesTheRecordUnchanged()
        {
            DataTable t = GridForm.Orders();
            using (GridForm f = new GridForm(t))
            {
                f.Grid.Grid.AllowEditing = true;
                // "many" is not an int, so the record is left alone. Unsorted, grid row 1 is table
                // row 0, ABC, which keeps 100.
                Edit(f, 1, "Qty", "many");
                Assert.Equal(100, t.Rows[0]["Qty"]);
            }
        }
    }
}
