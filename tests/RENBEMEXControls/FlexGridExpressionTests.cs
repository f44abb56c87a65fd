/*
 * Checks conditional painting. Expression rules, each with one Row action, change the back colour
 * of matching rows when the inner grid owner-draws its cells. GetExpressionResult folds a list of
 * condition results. Rule builds a single-column, single-value rule with no conditions. Painted
 * hooks OwnerDrawCell, forces a repaint and pumps messages twice, then returns the last colour
 * painted in each row of one column.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RENBEMEX.Controls;
using Xunit;
using Action = RENBEMEX.Controls.Action;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridExpressionTests
    {
        private static Expression Rule(ComparisionType type, ExpressionType op, string column, object value, Color back)
        {
            // One column, one value and an empty Condition array: a single comparison has nothing
            // to combine.
            Expression e = new Expression("rule", type, op, new[] { column }, new[] { value }, new Condition[0]);
            // As the asserts show, matching rows take the given colour as their back colour.
            e.AddAction(new Action("paint", ActionType.Row, Color.White, back, null, null, false));
            return e;
        }

        /// <summary>
        /// Repaints the shown grid with the message loop going and returns the back colour each cell
        /// of the column was last given (row 1 is selected); the grid must then go idle. A grid that
        /// keeps painting is stopped by turning owner-draw off.
        /// </summary>
        private static List<string> Painted(GridForm f, string column)
        {
            // Keyed by row, so the list comes out in row order and a later paint of a row replaces
            // an earlier one.
            SortedDictionary<int, string> colours = new SortedDictionary<int, string>();
            int col = f.Grid.GetColumnIndex(column), total = 0;
            C1.Win.C1FlexGrid.OwnerDrawCellEventHandler seen = (s, e) =>
            {
                // After 1000 painted cells owner-draw is switched off to end a paint loop, and the
                // assert below then fails with "still painting".
                if (++total > 1000) f.Grid.Grid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.Normal;
                // Row 0, the caption row, is skipped.
                if (e.Col == col && e.Row > 0) colours[e.Row] = e.Style.BackColor.Name;
            };
            f.Grid.Grid.OwnerDrawCell += seen;
            f.Grid.Grid.Invalidate();
            Pump();
            // If the second pump adds paints, the grid has not gone idle.
            int firstPaint = total;
            Pump();
            f.Grid.Grid.OwnerDrawCell -= seen;
            Assert.True(total <= 1000 && total == firstPaint, "still painting");
            return new List<string>(colours.Values);
        }

        private static void Pump()
        {
            for (int i = 0; i < 10; i++) { Thread.Sleep(20); Application.DoEvents(); }
        }

        [Fact]
        public void RowsMatchingAnExpressionArePaintedWithItsAction()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                // Qty above 90 matches ABC's 100 and XYZ's 250 but not QRS's 75.
                f.Grid.AddExpression(Rule(ComparisionType.Numeric, ExpressionType.MoreThan, "Qty", "90", Color.Red));
                Assert.Equal(new[] { "Red", "Red", "White" }, Painted(f, "Symbol"));
                // The rule was filed under the shared name.
                f.Grid.UpdateExpression("N/A", Rule(ComparisionType.AlphaNumeric, ExpressionType.Like, "Symbol", "Q", Color.Lime));
                // The replacement rule matches only QRS; row 1 shows the selection colour and row
                // 2 stays white.
                Assert.Equal(new[] { "Highlight", "White", "Lime" }, Painted(f, "Qty"));
                // With no rules left, only the selection colour remains.
                f.Grid.ClearExpressions();
                Assert.Equal(new[] { "Highlight", "White", "White" }, Painted(f, "Qty"));
            }
        }

        [Fact]
        public void AnEmptyCellUnderANumericRuleIsPaintedWithoutTheRule()
        {
            DataTable t = GridForm.Orders();
            t.Columns.Add("Limit", typeof(string));
            // Row 0 gets an empty Limit, row 1 gets "5" and row 2 stays null.
            t.Rows[0]["Limit"] = "";
            t.Rows[1]["Limit"] = "5";
            using (GridForm f = new GridForm(t))
            {
                f.Grid.AddExpression(Rule(ComparisionType.Numeric, ExpressionType.EqualTo, "Limit", "5", Color.Red));
                // The empty cell gives the selection colour rather than Red; only row 1 matches 5.
                Assert.Equal(new[] { "Highlight", "Red", "White" }, Painted(f, "Symbol"));
            }
        }

        [Fact]
        public void ConditionsCombineLeftToRight()
        {
            // Left to right: false And true is false, And true is still false.
            Assert.False(ExpressionManager.GetExpressionResult(new[] { false, true, true }, new[] { Condition.And, Condition.And }));
            Assert.False(FlexGrid.GetExpressionResult(new[] { false, true, true }, new[] { Condition.And, Condition.And }));
            // (true And false) Or true gives true.
            Assert.True(ExpressionManager.GetExpressionResult(new[] { true, false, true }, new[] { Condition.And, Condition.Or }));
            // (true Or true) And false gives false, where giving And precedence would yield true.
            Assert.False(ExpressionManager.GetExpressionResult(new[] { true, true, false }, new[] { Condition.Or, Condition.And }));
            Assert.True(FlexGrid.GetExpressionResult(new[] { false, true }, new[] { Condition.Or }));
        }
    }
}
