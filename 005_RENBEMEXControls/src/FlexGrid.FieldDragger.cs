/*
 * Shows a floating column header that follows the pointer while a field is dragged over the owning
 * grid. It starts hidden and paints the column caption. On left-button moves it follows only after
 * an 8-pixel threshold. It stays clamped to the cell bounds, and hitting the left or right edge
 * shifts the inner grid's horizontal scroll by 15.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace RENBEMEX.Controls
{
  public partial class FlexGrid : PictureBox, ISupportInitialize
  {
    public partial class FieldDragger : Label
    {
      private FlexGrid OwnerGrid;
      private C1.Win.C1FlexGrid.Column column;
      private Point dragOffset;
      private Point lastMousePosition;
      private bool isDragActive;
      private Rectangle cellBounds;
      private SolidBrush backBrush;
      private SolidBrush textBrush;
      private SolidBrush highlightBrush;

      /// <summary>
      /// Static, so all instances share them; a null stringFormat means they are not yet created.
      /// </summary>
      private static StringFormat stringFormat;
      private static Pen darkPen;
      private static Pen gridPen;

      internal FieldDragger(FlexGrid owner)
      {
        // The first construction creates the shared format and pens, and later instances reuse
        // them.
        if (stringFormat == null)
        {
          darkPen = SystemPens.ControlDark;
          gridPen = SystemPens.ControlLightLight;
          stringFormat = new StringFormat(StringFormat.GenericDefault);
          stringFormat.Alignment = StringAlignment.Near;
          stringFormat.LineAlignment = StringAlignment.Center;
          stringFormat.FormatFlags = stringFormat.FormatFlags | StringFormatFlags.NoWrap;
        }
        OwnerGrid = owner;
        Visible = false;
        BackColor = Color.Transparent;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
        var r = ClientRectangle;
        DrawDragHeader(e.Graphics, r, column.Caption, true);
      }

      protected override void OnMouseMove(MouseEventArgs e)
      {
        if ((e.Button & MouseButtons.Left) == 0) return;

        // start dragging only after the mouse has moved far enough
        if (!isDragActive)
        {
          // Dragging begins once the pointer moves 8 or more pixels on either axis from
          // lastMousePosition.
          var pos = Control.MousePosition;
          if (Math.Abs(pos.X - lastMousePosition.X) < 8 && Math.Abs(pos.Y - lastMousePosition.Y) < 8)
            return;
          isDragActive = true;
        }

        var pt = OwnerGrid.PointToClient(Control.MousePosition);

        // move the field along
        var loc = pt;
        // Keeps the grab point under the cursor by placing the corner dragOffset away.
        loc.Offset(-dragOffset.X, -dragOffset.Y);
        var r1 = cellBounds;
        var g = (C1FlexGrid)GetGrid(OwnerGrid);
        var scroll = g.ScrollPosition;

        // constrain to the drop area, scrolling the grid sideways at the edges
        if (loc.X + Width > r1.Right)
        {
          // Example: loc.X 500, Width 100, Right 550 gives loc.X 450 and lowers scroll.X by 15.
          loc.X = r1.Right - Width;
          scroll.X -= 15;
        }
        if (loc.X < 0)
        {
          loc.X = 0;
          scroll.X += 15;
        }
        if (loc.Y + Height > r1.Bottom) loc.Y = r1.Bottom - Height;
        if (loc.Y < 0) loc.Y = 0;

        if (Location != loc)
          Location = loc;

        var scrolled = false;
        // scrolled records whether the grid really moved, since it may already be at its limit.
        if (pt.Y >= g.Top && g.ScrollPosition != scroll)
        {
          var oldScroll = g.ScrollPosition;
          g.ScrollPosition = scroll;
          scrolled = g.ScrollPosition != oldScroll;
        }

        RecalculateLayout(OwnerGrid);
        // The forced repaint and base handling run only after a real scroll.
        if (!scrolled) return;

        OwnerGrid.Update();
        base.OnMouseMove(e);
      }
    }
  }
}
