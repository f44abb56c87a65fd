/*
 * Checks which events of the inner grid FlexGrid raises again as its own. Each test subscribes to
 * the wrapper's events. It then invokes the inner grid's protected On methods through
 * GridForm.Raise, with At turning a row and column into a point for mouse arguments.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class FlexGridEventTests
    {
        [Fact]
        public void KeyMouseAndDoubleClickEventsOfTheInnerGridArePassedOn()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                string log = "";
                f.Grid.KeyDown += (s, e) => log += "KeyDown:" + e.KeyCode + " ";
                f.Grid.KeyUp += (s, e) => log += "KeyUp ";
                f.Grid.MouseDown += (s, e) => log += "MouseDown ";
                f.Grid.MouseUp += (s, e) => log += "MouseUp ";
                f.Grid.OnDoubleClick += (s, e) => log += "DoubleClick ";
                Control inner = f.Grid.Grid;
                // The click is on row 2, the second record, XYZ.
                MouseEventArgs click = GridForm.Left(f.At(2, 0));
                GridForm.Raise(inner, "OnMouseDown", click);
                GridForm.Raise(inner, "OnMouseUp", click);
                GridForm.Raise(inner, "OnDoubleClick", EventArgs.Empty);
                GridForm.Raise(inner, "OnKeyDown", new KeyEventArgs(Keys.Down));
                GridForm.Raise(inner, "OnKeyUp", new KeyEventArgs(Keys.Down));
                // The log follows the order the methods were raised; KeyDown also carries its key
                // code.
                Assert.Equal("MouseDown MouseUp DoubleClick KeyDown:Down KeyUp ", log);
                // The click selected row 2, the Down key moved to row 3.
                Assert.Equal("QRS", f.Grid.CurrentRow["Symbol"]);
            }
        }

        [Fact]
        public void DoubleClickIsNotPassedOnFromAHeaderOrWhenUnhooked()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                int doubleClicks = 0;
                f.Grid.OnDoubleClick += (s, e) => doubleClicks++;
                Control inner = f.Grid.Grid;
                // With drag-drop off, a header press shows no Dragger, so the first double click
                // follows a plain press on the header row.
                f.Grid.AllowDragDrop = false;
                GridForm.Raise(inner, "OnMouseDown", GridForm.Left(f.At(0, 1)));
                GridForm.Raise(inner, "OnDoubleClick", EventArgs.Empty);
                // The second double click follows a press on a data row, but with
                // HookUpWithDoubleClick off. A total of zero means neither case reaches the
                // handler.
                f.Grid.HookUpWithDoubleClick = false;
                GridForm.Raise(inner, "OnMouseDown", GridForm.Left(f.At(1, 1)));
                GridForm.Raise(inner, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(0, doubleClicks);
            }
        }

        [Fact]
        public void AHeaderClickRaisesMouseClickHeaderEvent()
        {
            using (GridForm f = new GridForm(GridForm.Orders()))
            {
                int headerClicks = 0;
                f.Grid.MouseClickHeaderEvent += (s, e) => headerClicks++;
                MouseEventArgs click = GridForm.Left(f.At(0, 1));
                // Drag-drop is left on here, so the press shows Dragger, and the release has to be
                // raised on Dragger rather than on the inner grid.
                GridForm.Raise(f.Grid.Grid, "OnMouseDown", click);
                // The press picks up the header; the release lands on it.
                Assert.True(f.Grid.Dragger.Visible);
                GridForm.Raise(f.Grid.Dragger, "OnMouseUp", click);
                Assert.Equal(1, headerClicks);
                Assert.False(f.Grid.Dragger.Visible);
            }
        }
    }
}
