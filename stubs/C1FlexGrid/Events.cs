// Stand-in for ComponentOne C1FlexGrid's event arguments and handler delegates, written from the
// handlers that the callers attach.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public delegate void BeforeMouseDownEventHandler(object sender, BeforeMouseDownEventArgs e);
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);
    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
    public delegate void GridChangedEventHandler(object sender, GridChangedEventArgs e);
    public delegate void SortColEventHandler(object sender, SortColEventArgs e);
    public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);

    public class BeforeMouseDownEventArgs : MouseEventArgs
    {
        public BeforeMouseDownEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { }

        /// <summary>True stops the grid's own handling of the press.</summary>
        public bool Cancel { get; set; }
    }

    public class RowColEventArgs : CancelEventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; private set; }
        public int Col { get; private set; }
    }

    public class ValidateEditEventArgs : CancelEventArgs
    {
        public ValidateEditEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; private set; }
        public int Col { get; private set; }
    }

    public class SortColEventArgs : CancelEventArgs
    {
        public SortColEventArgs(int col, SortFlags order) { Col = col; Order = order; }
        public int Col { get; private set; }
        public SortFlags Order { get; set; }
    }

    public class GridChangedEventArgs : EventArgs
    {
        public GridChangedEventArgs(GridChangedTypeEnum type, int r1, int c1) { GridChangedType = type; R1 = r1; C1 = c1; }
        public GridChangedTypeEnum GridChangedType { get; private set; }
        public int R1 { get; private set; }
        public int C1 { get; private set; }
    }

    /// <summary>
    /// One cell about to be painted. The handler may change Style or Text, paint parts itself with
    /// DrawCell, or set Handled; the grid paints whatever the handler left undrawn.
    /// </summary>
    public class OwnerDrawCellEventArgs : EventArgs
    {
        private readonly C1FlexGridBase grid;
        internal DrawCellFlags Drawn;

        internal OwnerDrawCellEventArgs(C1FlexGridBase grid, Graphics graphics, int row, int col, CellStyle style, Rectangle bounds, string text)
        {
            this.grid = grid;
            Graphics = graphics; Row = row; Col = col; Style = style; Bounds = bounds; Text = text;
        }

        public Graphics Graphics { get; private set; }
        public int Row { get; private set; }
        public int Col { get; private set; }
        public Rectangle Bounds { get; private set; }
        public CellStyle Style { get; set; }
        /// <summary>
        /// C1FlexGrid's arguments here also carry an Image for the cell; this stub has none.
        /// </summary>
        public string Text { get; set; }
        public bool Handled { get; set; }

        public void DrawCell() { DrawCell(DrawCellFlags.All); }

        public void DrawCell(DrawCellFlags flags)
        {
            grid.PaintCell(Graphics, Row, Col, Bounds, Style, Text, flags);
            Drawn |= flags;
        }
    }
}
