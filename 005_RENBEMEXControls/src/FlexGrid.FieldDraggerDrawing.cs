/*
 * Lets a user drag a column header of the wrapped C1FlexGrid and drop it with a floating label
 * that copies the header's look. PositionForColumn or ApplyColumnBounds places and shows the label
 * over a header cell, records where the mouse started, and captures the mouse. The mouse-up
 * handler hides the label, calls ApplyColumnSort with whether a drag happened, and forwards a
 * plain click to the owner's header handler. DrawDragHeader paints the header with brushes that
 * CreateBrushes rebuilds from the grid's Focus style. The static region holds thin wrappers that
 * cast object arguments to WinForms, GDI+ and C1FlexGrid types.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace RENBEMEX.Controls
{
  public partial class FlexGrid : System.Windows.Forms.PictureBox, System.ComponentModel.ISupportInitialize
  {
    public partial class FieldDragger : System.Windows.Forms.Label
    {
      protected override void OnMouseUp(MouseEventArgs e)
      {
        // Control.MouseButtons is the live button state, not the released button in e, so the code
        // does nothing while the left button is still held, for example when another button is
        // released mid-drag.
        if ((System.Windows.Forms.Control.MouseButtons & MouseButtons.Left) != 0)
          return;

        // A mouse-up on a hidden dragger is ignored, so a second release cannot send the column
        // state or the click twice.
        if (!this.Visible)
          return;

        this.Visible = false;

        // The column state is set before the click check, so ApplyColumnSort runs for both a drag
        // and a plain click and gets isDragActive to tell them apart.
        SetColumnState(this.OwnerGrid, this.column, this.isDragActive);

        // Only a press that never became a drag counts as a header click.
        if (this.isDragActive)
          return;

        RaiseMouseEvent(e);
      }
      private void RaiseMouseEvent(MouseEventArgs e)
      {
        // The handler gets a null sender, so subscribers must not rely on sender to identify the
        // grid.
        if (OwnerGrid.mouseClickHeaderHandler != null)
          OwnerGrid.mouseClickHeaderHandler(null, e);
      }
      protected override void OnLeave(System.EventArgs e)
      {
        // Losing focus hides the dragger without calling OnMouseUp, so the column state and click
        // handlers do not run.
        this.Visible = false;
      }
      internal void CreateBrushes()
      {
        // Colors and font come from the grid's Focus cell style, so the dragged header looks like
        // a focused cell.
        C1.Win.C1FlexGrid.CellStyle cs = ((C1.Win.C1FlexGrid.C1FlexGrid)OwnerGrid.Grid).Styles[C1.Win.C1FlexGrid.CellStyleEnum.Focus];

        Color back = cs.BackColor;

        // Brushes are rebuilt only when the style color changes, since DrawDragHeader calls this
        // method on every paint; the background and highlight brushes share one check because both
        // come from the same back color.
        if (backBrush == null || backBrush.Color != back)
        {
          backBrush = new SolidBrush(back);
          // Alpha 100 out of 255 gives a highlight about 39% opaque over the same back color.
          this.highlightBrush = new SolidBrush(System.Drawing.Color.FromArgb(100, back));
        }

        Color fore = cs.ForeColor;
        if (textBrush == null || textBrush.Color != fore)
          textBrush = new SolidBrush(fore);

        this.Font = (System.Drawing.Font)cs.Font;
      }
      internal void PositionForColumn(C1.Win.C1FlexGrid.Column col)
      {
        C1.Win.C1FlexGrid.C1FlexGrid grid = (C1.Win.C1FlexGrid.C1FlexGrid)this.OwnerGrid.Grid;
        // The cell rectangle is for row 0 and is not clipped, so a column partly scrolled out of
        // view still gives its full header rectangle.
        Rectangle clipRect = grid.GetCellRect(0, col.Index, false);

        clipRect.Width = col.WidthDisplay;

        // Going to screen coordinates and back converts the rectangle from grid coordinates into
        // OwnerGrid client coordinates without knowing how the two controls are nested.
        clipRect = grid.RectangleToScreen(clipRect);
        clipRect = this.OwnerGrid.RectangleToClient(clipRect);

        ApplyColumnBounds(col, clipRect);
      }
      internal void ApplyColumnBounds(C1.Win.C1FlexGrid.Column col, Rectangle clipRect)
      {
        C1.Win.C1FlexGrid.C1FlexGrid grid = (C1.Win.C1FlexGrid.C1FlexGrid)this.OwnerGrid.Grid;

        // The column is stored here so OnMouseUp can pass it to ApplyColumnSort when the drag
        // ends.
        this.column = col;

        this.Size = new Size(clipRect.Width, clipRect.Height);

        this.Location = new Point(clipRect.X, clipRect.Y);

        this.Visible = true;

        // cellBounds spans the owner's full width from its top down to the bottom of the header
        // row; for example, with grid.Top 20 and a 22-pixel header row it is 42 pixels tall.
        this.cellBounds = this.OwnerGrid.ClientRectangle;
        this.cellBounds.Height = grid.Top + grid.Rows[0].HeightDisplay;

        // MousePosition is in screen coordinates and serves as the starting point for later
        // movement checks.
        this.lastMousePosition = System.Windows.Forms.Control.MousePosition;

        // Location has already been set, so this gives the cursor's offset inside the dragger; for
        // example, with the dragger at screen x 300 and the mouse at 312, the x offset is 12.
        this.dragOffset = this.PointToClient(this.lastMousePosition);

        // Each new placement starts as a press, not a drag, so a release without movement counts
        // as a click in OnMouseUp.
        this.isDragActive = false;

        // Capturing the mouse makes the dragger receive move and up events even when the cursor
        // leaves it, which OnMouseUp depends on to end the drag.
        this.Capture = true;
      }
      internal void DrawDragHeader(Graphics g, Rectangle r, string text, bool focus)
      {
        // Brushes and font are refreshed before drawing so the header follows the current Focus
        // style.
        CreateBrushes();

        if (focus)
          g.FillRectangle(this.highlightBrush, r);
        else
          g.FillRectangle(this.backBrush, r);

        g.DrawString(text, this.Font, this.textBrush, r, stringFormat);

        // Shrinking by one pixel puts the right and bottom edges inside r, because Right and
        // Bottom lie one past the last pixel.
        r.Width -= 1;
        r.Height -= 1;

        // darkPen draws the bottom and right edges and gridPen draws the left and top, each pair
        // meeting at a corner without overlapping.
        DrawPenLine(g, darkPen, r.Left + 1, r.Bottom, r.Right, r.Bottom);
        DrawPenLine(g, darkPen, r.Right, r.Bottom, r.Right, r.Top + 1);

        DrawPenLine(g, gridPen, r.Left, r.Bottom - 1, r.Left, r.Top);
        DrawPenLine(g, gridPen, r.Left, r.Top, r.Right - 1, r.Top);
      }
      #region STATIC
      internal static void InitializeStatics()
      {
      }
      /// <summary>
      /// Each wrapper below casts its object arguments to the concrete type it needs, so an
      /// argument of another type throws InvalidCastException.
      /// </summary>
      internal static object GetControlDarkPen()
      {
        return System.Drawing.SystemPens.ControlDark;
      }
      internal static object GetControlLightLightPen()
      {
        return System.Drawing.SystemPens.ControlLightLight;
      }
      internal static object GetGenericDefaultFormat()
      {
        return System.Drawing.StringFormat.GenericDefault;
      }
      internal static void SetStringAlignment(object format, System.Drawing.StringAlignment alignment)
      {
        ((System.Drawing.StringFormat)format).Alignment = alignment;
      }
      internal static void SetLineAlignment(object format, System.Drawing.StringAlignment alignment)
      {
        ((System.Drawing.StringFormat)format).LineAlignment = alignment;
      }
      internal static System.Drawing.StringFormatFlags GetFormatFlags(object format)
      {
        return ((System.Drawing.StringFormat)format).FormatFlags;
      }
      internal static void SetFormatFlags(object format, System.Drawing.StringFormatFlags flags)
      {
        ((System.Drawing.StringFormat)format).FormatFlags = flags;
      }
      internal static void SetControlVisible(object control, bool visible)
      {
        ((System.Windows.Forms.Control)control).Visible = visible;
      }
      internal static System.Drawing.Color GetTransparentColor()
      {
        return System.Drawing.Color.Transparent;
      }
      internal static void SetControlBackColor(object control, System.Drawing.Color color)
      {
        ((System.Windows.Forms.Control)control).BackColor = color;
      }
      internal static bool AlwaysTrue()
      {
        return true;
      }
      internal static bool AlwaysFalse()
      {
        return false;
      }
      internal static System.Drawing.Rectangle GetClientRectangle(object control)
      {
        return ((System.Windows.Forms.Control)control).ClientRectangle;
      }
      internal static object GetPaintGraphics(object paintEventArgs)
      {
        return ((System.Windows.Forms.PaintEventArgs)paintEventArgs).Graphics;
      }
      internal static object GetColumnCaption(object column)
      {
        return ((C1.Win.C1FlexGrid.Column)column).Caption;
      }
      internal static System.Windows.Forms.MouseButtons GetMouseButton(object mouseEventArgs)
      {
        return ((System.Windows.Forms.MouseEventArgs)mouseEventArgs).Button;
      }
      internal static System.Drawing.Point GetMousePosition()
      {
        return System.Windows.Forms.Control.MousePosition;
      }
      internal static int AbsoluteValue(int value)
      {
        return Math.Abs(value);
      }
      internal static System.Drawing.Point ToClientPoint(object control, System.Drawing.Point point)
      {
        return ((System.Windows.Forms.Control)control).PointToClient(point);
      }
      internal static object GetGrid(object flexGrid)
      {
        return ((FlexGrid)flexGrid).Grid;
      }
      internal static System.Drawing.Point GetScrollPosition(object scrollable)
      {
        return ((C1.Win.C1FlexGrid.Util.BaseControls.ScrollableControl)scrollable).ScrollPosition;
      }
      internal static int GetControlWidth(object control)
      {
        return ((System.Windows.Forms.Control)control).Width;
      }
      internal static int GetControlHeight(object control)
      {
        return ((System.Windows.Forms.Control)control).Height;
      }
      internal static System.Drawing.Point GetControlLocation(object control)
      {
        return ((System.Windows.Forms.Control)control).Location;
      }
      internal static bool IsPointNotEqual(System.Drawing.Point first, System.Drawing.Point second)
      {
        return first != second;
      }
      internal static void SetControlLocation(object control, System.Drawing.Point point)
      {
        ((System.Windows.Forms.Control)control).Location = point;
      }
      internal static int GetControlTop(object control)
      {
        return ((System.Windows.Forms.Control)control).Top;
      }
      internal static void SetScrollPosition(object scrollable, System.Drawing.Point point)
      {
        ((C1.Win.C1FlexGrid.Util.BaseControls.ScrollableControl)scrollable).ScrollPosition = point;
      }
      internal static void RecalculateLayout(object flexGrid)
      {
        ((FlexGrid)flexGrid).ComputeDropIndicator();
      }
      internal static void UpdateControl(object control)
      {
        ((System.Windows.Forms.Control)control).Update();
      }
      /// <summary>
      /// A FieldDragger gets its own OnMouseMove; any other argument is cast to FlexGrid, so a
      /// control of a third type throws.
      /// </summary>
      internal static void RaiseMouseMove(object control, object mouseEventArgs)
      {
        FieldDragger dragger = control as FieldDragger;
        if (dragger != null)
          dragger.OnMouseMove((System.Windows.Forms.MouseEventArgs)mouseEventArgs);
        else
          ((FlexGrid)control).OnMouseMove((System.Windows.Forms.MouseEventArgs)mouseEventArgs);
      }
      internal static System.Windows.Forms.MouseButtons GetMouseButtons()
      {
        return System.Windows.Forms.Control.MouseButtons;
      }
      internal static bool GetControlVisible(object control)
      {
        return ((System.Windows.Forms.Control)control).Visible;
      }
      /// <summary>
      /// Same forwarding that OnMouseUp uses: the flag goes straight to ApplyColumnSort for that
      /// column.
      /// </summary>
      internal static void SetColumnState(object flexGrid, object column, bool value)
      {
        ((FlexGrid)flexGrid).ApplyColumnSort((C1.Win.C1FlexGrid.Column)column, value);
      }
      internal static void InvokeMouseHandler(object mouseHandler, object sender, object mouseEventArgs)
      {
        ((System.Windows.Forms.MouseEventHandler)mouseHandler).Invoke(sender, (System.Windows.Forms.MouseEventArgs)mouseEventArgs);
      }
      internal static object GetStyles(object grid)
      {
        return ((C1.Win.C1FlexGrid.C1FlexGridBase)grid).Styles;
      }
      /// <summary>
      /// The style is looked up by name, so the name argument must be a string.
      /// </summary>
      internal static object GetCellStyle(object styles, object name)
      {
        return ((C1.Win.C1FlexGrid.CellStyleCollection)styles)[(string)name];
      }
      internal static System.Drawing.Color GetCellBackColor(object style)
      {
        return ((C1.Win.C1FlexGrid.CellStyle)style).BackColor;
      }
      internal static System.Drawing.Color GetBrushColor(object brush)
      {
        return ((System.Drawing.SolidBrush)brush).Color;
      }
      internal static bool IsColorNotEqual(System.Drawing.Color first, System.Drawing.Color second)
      {
        return first != second;
      }
      internal static System.Drawing.Color ColorWithAlpha(int alpha, System.Drawing.Color color)
      {
        return System.Drawing.Color.FromArgb(alpha, color);
      }
      internal static System.Drawing.Color GetCellForeColor(object style)
      {
        return ((C1.Win.C1FlexGrid.CellStyle)style).ForeColor;
      }
      internal static object GetCellFont(object style)
      {
        return ((C1.Win.C1FlexGrid.CellStyle)style).Font;
      }
      internal static void SetControlFont(object control, object font)
      {
        ((System.Windows.Forms.Control)control).Font = (System.Drawing.Font)font;
      }
      internal static int GetRowColIndex(object rowCol)
      {
        return ((C1.Win.C1FlexGrid.RowCol)rowCol).Index;
      }
      internal static System.Drawing.Rectangle GetCellRectangle(object grid, int row, int col, bool clip)
      {
        return ((C1.Win.C1FlexGrid.C1FlexGridBase)grid).GetCellRect(row, col, clip);
      }
      /// <summary>
      /// Returns Width, while PositionForColumn sizes the dragger with WidthDisplay.
      /// </summary>
      internal static int GetColumnWidth(object column)
      {
        return ((C1.Win.C1FlexGrid.Column)column).Width;
      }
      internal static System.Drawing.Rectangle ToScreenRectangle(object control, System.Drawing.Rectangle rect)
      {
        return ((System.Windows.Forms.Control)control).RectangleToScreen(rect);
      }
      internal static System.Drawing.Rectangle ToClientRectangle(object control, System.Drawing.Rectangle rect)
      {
        return ((System.Windows.Forms.Control)control).RectangleToClient(rect);
      }
      internal static void SetControlSize(object control, System.Drawing.Size size)
      {
        ((System.Windows.Forms.Control)control).Size = size;
      }
      internal static System.Drawing.Rectangle GetClientArea(object control)
      {
        return ((System.Windows.Forms.Control)control).ClientRectangle;
      }
      internal static object GetRows(object grid)
      {
        return ((C1.Win.C1FlexGrid.C1FlexGridBase)grid).Rows;
      }
      internal static object GetRowAt(object rows, int index)
      {
        return ((C1.Win.C1FlexGrid.RowCollection)rows)[index];
      }
      /// <summary>
      /// HeightDisplay is the same row height ApplyColumnBounds uses for cellBounds.
      /// </summary>
      internal static int GetRowHeight(object row)
      {
        return ((C1.Win.C1FlexGrid.Row)row).HeightDisplay;
      }
      internal static System.Drawing.Point ToClientLocation(object control, System.Drawing.Point point)
      {
        return ((System.Windows.Forms.Control)control).PointToClient(point);
      }
      internal static void SetControlCapture(object control, bool capture)
      {
        ((System.Windows.Forms.Control)control).Capture = capture;
      }
      internal static void FillRectangleWithBrush(object graphics, object brush, System.Drawing.Rectangle rect)
      {
        ((System.Drawing.Graphics)graphics).FillRectangle((System.Drawing.Brush)brush, rect);
      }
      internal static object GetControlFont(object control)
      {
        return ((System.Windows.Forms.Control)control).Font;
      }
      /// <summary>
      /// The int rectangle converts exactly to RectangleF, for example (1, 2, 30, 40) becomes (1f,
      /// 2f, 30f, 40f).
      /// </summary>
      internal static System.Drawing.RectangleF ToRectangleF(System.Drawing.Rectangle rectangle)
      {
        return (System.Drawing.RectangleF)rectangle;
      }
      internal static void DrawTextString(object graphics, object text, object font, object brush, System.Drawing.RectangleF rect, object format)
      {
        ((System.Drawing.Graphics)graphics).DrawString((string)text, (System.Drawing.Font)font, (System.Drawing.Brush)brush, rect, (System.Drawing.StringFormat)format);
      }
      #endregion
    }
  }
}
