/*
 * Paints the strip above the embedded grid and relays keyboard and mouse events from it. OnPaint
 * refreshes the cached brushes through UpdateBrushes and fills the area above the grid. It then
 * draws one cell for each grouped column, or a single line of text when there are none, and adds
 * the dragger image only while the field dragger is visible. Key and mouse handlers pass events on
 * to stored delegates when these are set. A left click on a non-fixed column header can start a
 * column drag.
 */
namespace RENBEMEX.Controls
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;


	public partial class FlexGrid : System.Windows.Forms.PictureBox, System.ComponentModel.ISupportInitialize
	{
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics graphics;

			System.Drawing.Rectangle rect;

			string text;
			int i;

			// Brushes are rebuilt only when the style colors change, so this has to run before any
			// brush below is used.
			UpdateBrushes();

			graphics = e.Graphics;

			rect = this.ClientRectangle;

			// Limiting the height to the grid's top offset makes the fill cover only the strip
			// above the grid.
			rect.Height = _flex.Top;

			// Fill the strip above the grid
			graphics.FillRectangle(selectionBrush, rect);

			if (groupList.Count != 0)
			{
				i = 0;

				while (i < groupList.Count)
				{
					// Rectangles are fetched by index, so the cells are painted in groupList
					// order.
					rect = GetColumnRect(i);

					PaintCellContent(graphics, rect, (C1.Win.C1FlexGrid.Column)groupList[i]);

					i = i + 1;
				}
			}
			else
			{
				// With no groups the strip stays blank unless columnLocked is set, in which case
				// one table string is drawn across the whole strip.
				text = string.Empty;

				if (columnLocked)
					text = HiddenStrings.StringTable.GetString(368);

				// Set cell text
				graphics.DrawString(text, cellStyle.Font, backBrush, rect, cellStringFormat);
			}

			if (!FieldDragger.GetControlVisible(fieldDragger))
				return;

			DrawCenteredImage(graphics, backgroundImage, currentRect);
		}

		internal void UpdateBrushes()
		{
			Color c;

			c = cellStyle.BackColor;

			if (selectionBrush == null || !System.Drawing.Color.Equals(selectionBrush.Color, c))
				selectionBrush = new System.Drawing.SolidBrush(c);

			c = cellStyle.ForeColor;

			if (backBrush == null || !System.Drawing.Color.Equals(backBrush.Color, c))
				backBrush = new System.Drawing.SolidBrush(c);

			c = cellStyle2.BackColor;

			if (filterBrush == null || !System.Drawing.Color.Equals(filterBrush.Color, c))
				filterBrush = new System.Drawing.SolidBrush(c);

			c = cellStyle2.Border.Color;

			if (groupBrush == null || !System.Drawing.Color.Equals(groupBrush.Color, c))
				groupBrush = new System.Drawing.SolidBrush(c);
		}

		private void RaiseKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// hideLines becomes true only for the Ctrl key pressed on its own, and any other key
			// clears it.
			if (e.KeyData != (System.Windows.Forms.Keys.ControlKey | System.Windows.Forms.Keys.Control))
				hideLines = false;
			else
				hideLines = true;

			if (keyDownHandler != null)
				keyDownHandler(sender, e);
		}

		private void RaiseKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (keyUpHandler == null)
				return;

			keyUpHandler(sender, e);
		}

		private void RaiseMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (mouseUpHandler != null)
				mouseUpHandler(sender, e);
		}

		private void RaiseMouseDownTracked(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mouseDownRow = e.X;

			mouseDownCol = e.Y;

			if (mouseDownHandler == null)
				return;

			mouseDownHandler(sender, e);
		}

		private void RaiseKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// A key press hides a visible dragger, and Invalidate makes OnPaint repaint without
			// its image.
			if (!FieldDragger.GetControlVisible(fieldDragger))
				return;

			FieldDragger.SetControlVisible(fieldDragger, false);

			Invalidate();
		}

		private void OnBeforeMouseDown2(object sender, C1.Win.C1FlexGrid.BeforeMouseDownEventArgs e)
		{
			C1.Win.C1FlexGrid.HitTestInfo info;

			C1.Win.C1FlexGrid.ColumnCollection columns;

			// The base handler runs before any check, so it sees every click, including those
			// cancelled below.
			OnBeforeMouseDown(sender, e);

			if ((e.Button & System.Windows.Forms.MouseButtons.Left) == 0)
				return;

			if (_flex.MouseRow == 1)
				return;

			info = _flex.HitTest(e.X, e.Y);

			if (info.Type != C1.Win.C1FlexGrid.HitTestTypeEnum.ColumnHeader)
				return;

			columns = _flex.Cols;

			if (info.Column < columns.Fixed)
				return;

			// The click is cancelled before the remaining checks. With 10 columns, 2 of them
			// fixed, dragging stops once 7 are grouped, so at least one non-fixed column stays
			// ungrouped.
			e.Cancel = true;

			// Visible columns counter
			if (groupList.Count >= columns.Count - columns.Fixed - 1)
				return;

			if (!allowDragDrop)
				return;

			InvokeDraggerColumnHandler(fieldDragger, columns[info.Column]);
		}

		private void OnRowColChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// The layout is recomputed on every row or column change.
			UpdateLayout();
		}
	}
}
