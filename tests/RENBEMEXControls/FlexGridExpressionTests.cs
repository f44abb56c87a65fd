using System.Collections.Generic;
using System.Data;
using System.Drawing;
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
            Expression e = new Expression("rule", type, op, new[] { column }, new[] { value }, new Condition[0]);
            e.AddAction(new Action("paint", ActionType.Row, Color.White, back, null, null, false));
            return e;
        }

        /// <summary>Paints the grid and returns the back colour each cell of the column was given (row 1 is selected).</summary>
        private static List<string> Painted(GridForm f, string column)
        {
            List<string> colours = new List<string>();
            int col = f.Grid.GetColumnIndex(column);
            C1.Win.C1FlexGrid.OwnerDrawCellEventHandler seen = (s, e) => { if (e.Col == col && e.Row > 0) colours.Add(e.Style.BackColor.Name); };
            f.Grid.Grid.OwnerDrawCell += seen;
            using (Bitmap b = new Bitmap(f.Grid.Grid.Width, f.Grid.Grid.Height)) f.Grid.Grid.DrawToBitmap(b, new Rectangle(Point.Empty, b.Size));
            f.Grid.Grid.OwnerDrawCell -= seen;
            return colours;
        }

        [Fact]
        public void RowsMatchingAnExpressionArePaintedWithItsAction()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                f.Grid.AddExpression(Rule(ComparisionType.Numeric, ExpressionType.MoreThan, "Qty", "90", Color.Red));
                Assert.Equal(new[] { "Red", "Red", "White" }, Painted(f, "Symbol"));
                // The rule was filed under the shared name.
                f.Grid.UpdateExpression("N/A", Rule(ComparisionType.AlphaNumeric, ExpressionType.Like, "Symbol", "Q", Color.Lime));
                Assert.Equal(new[] { "Highlight", "White", "Lime" }, Painted(f, "Qty"));
                f.Grid.ClearExpressions();
                Assert.Equal(new[] { "Highlight", "White", "White" }, Painted(f, "Qty"));
            }
        }

        [Fact]
        public void AnEmptyCellUnderANumericRuleIsPaintedWithoutTheRule()
        {
            DataTable t = GridForm.Orders();
            t.Columns.Add("Limit", typeof(string));
            t.Rows[0]["Limit"] = "";
            t.Rows[1]["Limit"] = "5";
            using (GridForm f = new GridForm(t))
            {
                f.Grid.AddExpression(Rule(ComparisionType.Numeric, ExpressionType.EqualTo, "Limit", "5", Color.Red));
                Assert.Equal(new[] { "Highlight", "Red", "White" }, Painted(f, "Symbol"));
            }
        }

        [Fact]
        public void ConditionsCombineAdjacentResultsAndTheLastPairDecides()
        {
            Assert.True(ExpressionManager.GetExpressionResult(new[] { true, false, true }, new[] { Condition.And, Condition.Or }));
            Assert.False(ExpressionManager.GetExpressionResult(new[] { true, true, false }, new[] { Condition.Or, Condition.And }));
            Assert.True(FlexGrid.GetExpressionResult(new[] { false, true }, new[] { Condition.Or }));
        }
    }
}
