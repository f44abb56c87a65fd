/*
 * Checks paging of a DataTable through CustomDataView and the PageNavigator control that drives
 * it. The view splits rows into pages of a fixed size, keeps a 1-based current page and refreshes
 * the grid it is attached to. A filter shrinks the page count and pulls the current page back
 * inside the new range. The nested Navigator form connects a navigator to a fresh view and records
 * each event it raises. It reads the navigator's private boxes and buttons through GridKit
 * reflection to build one compact state string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ControlLibrary;
using RENBEMEX.Controls;
using Xunit;

namespace Tests
{
    public class PagingTests
    {
        [Fact]
        public void CustomDataViewPagesATableOnAGridAndAFilterShrinksThePages()
        {
            using (Form f = new Form())
            {
                FlexGrid flex = new FlexGrid { Dock = DockStyle.Fill };
                f.Controls.Add(flex);
                f.Show();
                // 25 rows at 10 per page give 3 pages, holding 10, 10 and 5 rows.
                CustomDataView view = new CustomDataView(GridKit.Table(25), 10);
                view.CreateControl();
                view.Grid = flex;
                flex.DataSource = view;
                // The grid has one row more than the page because of its caption row, so a 10-row
                // page shows as 11 grid rows.
                Assert.Equal(new[] { 3, 1, 10, 11 }, new[] { view.TotalPages, view.CurrentPage, view.Count, flex.Grid.Rows.Count });
                view.NextPage();
                // Page 2 starts at row index 10, whose Id is 10.
                Assert.Equal(10, Id(view[0]));
                view.NextPage();
                // Next on the last page stays put: three calls from page 1 end on page 3, which
                // holds Ids 20 to 24.
                view.NextPage();
                Assert.Equal(new[] { 3, 5, 24 }, new[] { view.CurrentPage, view.Count, Id(view[4]) });
                view.PreviousPage();
                Assert.Equal(2, view.CurrentPage);
                view.FirstPage();
                // Previous on the first page keeps the view at page 1.
                view.PreviousPage();
                Assert.Equal(1, view.CurrentPage);
                view.LastPage();
                Assert.Equal(3, view.CurrentPage);

                // 20 rows are left: page 3 no longer exists and the view moves to page 2, which
                // the grid shows; Next stays there.
                view.RowFilter("Id >= 5");
                view.NextPage();
                // Page 2 of Ids 5 to 24 begins at Id 15. Grid cell [1, 0] is the first data row
                // under the caption row.
                Assert.Equal(new[] { 2, 2, 10, 15 }, new[] { view.TotalPages, view.CurrentPage, view.Count, (int)flex.Grid[1, 0] });
                // The appended text is added to the current filter exactly as given, so the caller
                // supplies the leading space and AND.
                view.AppendRowFilter(" AND Id < 8");
                Assert.Equal("Id >= 5 AND Id < 8", view.Filter);
                // Only Ids 5, 6 and 7 remain, which fit on one page. The grid shows those three
                // rows plus its caption row, starting at Id 5.
                Assert.Equal(new[] { 1, 1, 3, 4, 5 }, new[] { view.TotalPages, view.CurrentPage, view.Count, flex.Grid.Rows.Count, (int)flex.Grid[1, 0] });
                f.Close();
            }
        }

        [Fact]
        public void AnEmptyViewHasPageZeroAndStaysAtItsStart()
        {
            // This view is built from a DataView. A filter that leaves no rows gives page 0 of 0,
            // and neither LastPage nor NextPage moves it off page 0.
            CustomDataView view = new CustomDataView(GridKit.Table(3).DefaultView, 10);
            view.RowFilter("Id > 5");
            view.LastPage();
            view.NextPage();
            Assert.Equal(new[] { 0, 0, 0 }, new[] { view.TotalPages, view.CurrentPage, view.Count });
        }

        /// <summary>
        /// Items of the view are DataRowView objects, so Id is read by column name.
        /// </summary>
        private static int Id(object row) { return (int)((System.Data.DataRowView)row)["Id"]; }

        private class Navigator : Form
        {
            public readonly PageNavigator Nav = new PageNavigator();
            public readonly List<string> Moves = new List<string>();

            /// <summary>
            /// Each navigator event appends one word to Moves, so the tests can check the order of
            /// the raised events.
            /// </summary>
            public Navigator(int rows)
            {
                Controls.Add(Nav);
                Nav.OnFirstClick += (s, e) => Moves.Add("first");
                Nav.OnPreviousClick += (s, e) => Moves.Add("previous");
                Nav.OnNextClick += (s, e) => Moves.Add("next");
                Nav.OnLastClick += (s, e) => Moves.Add("last");
                Nav.OnGotoPage += (s, e) => Moves.Add("goto");
                Show();
                Nav.NavigatorSource = new CustomDataView(GridKit.Table(rows), 10);
                // Calling GoToPage from code records no goto; the expected move list in the tests
                // begins with next.
                Nav.GoToPage(1);
            }

            /// <summary>
            /// Fetches a private field of the navigator by its name and returns it as a Control.
            /// </summary>
            public Control this[string name] { get { return GridKit.Get<Control>(Nav, name); } }

            /// <summary>"page of total" and which of First, Previous, Next, Last and Go are enabled.</summary>
            public string State
            {
                get
                {
                    // txtTotRecs holds the page count rather than a record count: for 25 rows it
                    // reads 3.
                    string s = this["txtPageNumber"].Text + " " + this["lblPage"].Text + " " + this["txtTotRecs"].Text + " ";
                    foreach (string b in new[] { "miscFirst", "btnPrevious", "btnNext", "miscLast", "btnGoto" })
                        s += this[b].Enabled ? "1" : "0";
                    return s;
                }
            }
        }

        [Fact]
        public void PageNavigatorMovesThroughThePagesAndTellsTheHost()
        {
            using (Navigator f = new Navigator(25))
            {
                // On page 1, First and Previous are off, and Next, Last and Go are on.
                Assert.Equal("1 of 3 00111", f.State);
                GridKit.Click(f["btnNext"]);
                Assert.Equal("2 of 3 11111", f.State);
                GridKit.Click(f["miscLast"]);
                // On the last page, Next and Last are off and Go stays on.
                Assert.Equal("3 of 3 11001", f.State);
                GridKit.Click(f["btnPrevious"]);
                GridKit.Click(f["miscFirst"]);
                Assert.Equal("1 of 3 00111", f.State);
                f["txtPageNumber"].Text = "3";
                // Return in the page box jumps to the typed page and raises goto, the same as the
                // Go button.
                GridKit.Key(f["txtPageNumber"], "OnKeyDown", Keys.Return);
                Assert.Equal("3 of 3 11001", f.State);
                f["txtPageNumber"].Text = "2";
                GridKit.Click(f["btnGoto"]);
                Assert.Equal("2 of 3 11111", f.State);
                Assert.Equal("next last previous first goto goto", string.Join(" ", f.Moves));
                f.Close();
            }
        }

        [Fact]
        public void ThePageBoxTakesDigitsAndBackspaceAndRevertsAPageOutOfRange()
        {
            using (Navigator f = new Navigator(25))
            {
                Control box = f["txtPageNumber"];
                var handled = new List<bool>();
                // The keys pressed are 7, the letter a, a minus sign and backspace. Handled is
                // true for rejected characters, so only the digit and backspace get through.
                foreach (char c in "7a-\b")
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    GridKit.Call(typeof(Control), box, "OnKeyPress", e);
                    handled.Add(e.Handled);
                }
                Assert.Equal(new[] { false, true, true, false }, handled);
                // A leading zero is stripped.
                box.Text = "02";
                Assert.Equal("2", box.Text);
                // 9 is past the last of 3 pages, 0 is below the first, and letters are not a page
                // number. Each of these reverts the box to the last valid page, 2.
                box.Text = "9";
                Assert.Equal("2", box.Text);
                box.Text = "0";
                Assert.Equal("2", box.Text);
                box.Text = "abc";
                Assert.Equal("2", box.Text);
                f.Close();
            }
        }

        [Fact]
        public void AnEmptyViewShowsPageZeroWithNoMovesAndNoSourceThrows()
        {
            using (Navigator f = new Navigator(0))
            {
                // With no rows the state reads 0 of 0, and every button, Go included, is off.
                Assert.Equal("0 of 0 00000", f.State);
                f.Nav.NavigatorSource = null;
                // Without a source, GoToPage throws a plain Exception that carries the library's
                // navigator error text.
                Exception e = Assert.Throws<Exception>(() => f.Nav.GoToPage(1));
                Assert.Equal(ControlLibrary.Constants.PAGE_NAV_NS_ERROR, e.Message);
                f.Close();
            }
        }
    }
}
