/*
 * Prints or previews the rows of a C1FlexGrid as paged text: each page gets a centred heading, a
 * title and date line, the column captions, and a slice of the grid's rows. Each PrintPage event
 * from the shared PrintDocument runs OnPrintPage. On the first page it measures the rows per page
 * and the total pages. It then calls the Draw methods in turn, each taking and returning the pen
 * position. Paging state lives in fields across pages and is reset after the last page, so the
 * same instance can preview and then print again.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace RENBEMEX.Controls
{
	public partial class C1printing
	{
		private PrintPreviewDialog objPrintPreviewDialog;

		private PrintDocument objPrintDocument;

		private PrintDialog objPrintDilaog;

		private StringFormat objStringFormat;

		/// <summary>
		/// Set at the start of every page so that the Draw helpers and GetMarginRight can reach
		/// that page's Graphics and bounds without a parameter.
		/// </summary>
		private PrintPageEventArgs objPrintPageEventArgs;

		private C1FlexGrid objGrid;

		/// <summary>
		/// Y coordinate where the main heading is drawn at the top of each page.
		/// </summary>
		private int m_nGridHeight = 10;

		private int pageWidth = 800;

		private int m_nTotalPages = 0;

		/// <summary>
		/// Rows that fit on one page, from CalculateRowsPerPage; zero means paging has not yet been
		/// set up for the current print run.
		/// </summary>
		private int m_nPageCount = 0;

		private int m_nRowCount = 0;

		private int m_nCurrentPage = 1;

		/// <summary>
		/// Paging window: rows after m_nStartRow and before m_nEndRow are printed, so the next page
		/// resumes right after the last row printed.
		/// </summary>
		private int m_nStartRow = 0;

		private int m_nEndRow = 0;

		private bool m_nHorzGrid = false;

		private bool m_nVertGrid = false;

		private Point m_Start;

		private Point m_End;

		private string m_Title;

		private string m_MainHeading;

		private Font m_objFontTitle;

		private Font m_objFontHeading;

		private Font m_objFontData;

		private string m_strFontAction;

		public string MainHeading
		{
			set
			{
				m_MainHeading = value;
			}
		}

		public string Title
		{
			set
			{
				m_Title = value;
			}
		}

		private string FontAction
		{
			get
			{
				return m_strFontAction;
			}
			set
			{
				m_strFontAction = value;
			}
		}

		public C1printing(C1FlexGrid m_Grid, bool m_flgHorzGrid, bool m_flgVertGrid, string m_Title, string m_Heading, string m_FontAction)
		{
			objPrintPreviewDialog = new PrintPreviewDialog();
			objPrintDocument = new PrintDocument();
			objPrintDilaog = new PrintDialog();
			objStringFormat = new StringFormat();
			// The parameter m_Title hides the field here, so this.m_Title is needed; the looked-up
			// title and heading are then replaced by the parameters through the Title and
			// MainHeading setters below.
			this.m_Title = HiddenStrings.StringTable.GetString(1874);
			m_MainHeading = HiddenStrings.StringTable.GetString(1912);
			m_objFontData = new Font(HiddenStrings.StringTable.GetString(1956), 6f, FontStyle.Regular);
			m_objFontTitle = new Font(HiddenStrings.StringTable.GetString(2000), 6f, FontStyle.Bold | FontStyle.Underline);
			m_objFontHeading = new Font(HiddenStrings.StringTable.GetString(2044), 10f, FontStyle.Bold | FontStyle.Underline);
			objGrid = m_Grid;
			objPrintDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
			objStringFormat.Trimming = StringTrimming.EllipsisCharacter;
			objStringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
			m_nHorzGrid = m_flgHorzGrid;
			m_nVertGrid = m_flgVertGrid;
			Title = m_Title;
			MainHeading = m_Heading;
			FontAction = m_FontAction;
			// Only when the action matches this looked-up string do the data and title fonts
			// switch to the grid's own font family at 8pt; the heading font keeps its looked-up
			// family.
			if (FontAction == HiddenStrings.StringTable.GetString(2088))
			{
				m_objFontData = new Font(objGrid.Font.FontFamily, 8f, FontStyle.Regular);
				m_objFontTitle = new Font(objGrid.Font.FontFamily, 8f, FontStyle.Bold | FontStyle.Underline);
			}
		}

		public void Preview()
		{
			objPrintPreviewDialog.Document = objPrintDocument;
			objPrintPreviewDialog.FormBorderStyle = FormBorderStyle.Fixed3D;
			objPrintPreviewDialog.ShowDialog();
		}

		public void Print()
		{
			try
			{
				objPrintDilaog.Document = objPrintDocument;
				// Any result other than Cancel prints; exceptions from the dialog or printing are
				// shown in a message box rather than thrown.
				if (objPrintDilaog.ShowDialog() != DialogResult.Cancel)
				{
					objPrintDilaog.Document.Print();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		public void PrinterSetting()
		{
			// The dialog only edits the shared document's printer settings, which later Preview or
			// Print calls then use; nothing is printed here.
			objPrintDilaog.Document = objPrintDocument;
			objPrintDilaog.ShowDialog();
		}

		private void CalculateTotalPages()
		{
			// Ceiling division: 120 rows at 50 per page gives 2.4, whose whole part 2 is smaller,
			// so 3 pages.
			float fPages = (float)m_nRowCount / (float)m_nPageCount;
			float fWholePages = (int)fPages;
			if (fWholePages < fPages)
			{
				m_nTotalPages = (int)fPages + 1;
			}
			else
			{
				m_nTotalPages = (int)fPages;
			}
		}

		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			objPrintPageEventArgs = e;
			// A zero row count per page marks the first page of a run, so the counts are computed
			// once per run from this page's settings.
			if (m_nPageCount == 0)
			{
				InitializePage(e);
				CalculateRowsPerPage();
				CalculateTotalPages();
				// When every row fits on one page, paging collapses to a single page ending at the
				// last row.
				if (m_nPageCount >= m_nRowCount)
				{
					m_nCurrentPage = 1;
					m_nTotalPages = 1;
					m_nEndRow = m_nRowCount;
				}
			}
			Point objPoint = DrawMainHeading();
			objPoint = DrawTitle(objPoint);
			objPoint = DrawColumnHeaders(objPoint);
			objPoint = DrawRows(objPoint);
			// More pages remain, so the paging fields are kept for the next PrintPage event.
			if (m_nTotalPages != m_nCurrentPage)
			{
				m_nCurrentPage++;
				e.HasMorePages = true;
				return;
			}
			// Last page: all paging fields go back to their initial values, so the next preview or
			// print starts again from row 1.
			m_nCurrentPage = 1;
			m_nTotalPages = 0;
			m_nRowCount = 0;
			m_nPageCount = 0;
			m_nEndRow = 0;
			m_nStartRow = 0;
			e.HasMorePages = false;
		}

		private void InitializePage(PrintPageEventArgs e)
		{
			pageWidth = e.PageBounds.Width;
			m_nRowCount = objGrid.Rows.Count;
		}

		private Point DrawMainHeading()
		{
			Graphics objGraphics = objPrintPageEventArgs.Graphics;
			SizeF objSize = objGraphics.MeasureString(m_MainHeading, m_objFontHeading, 1000, new StringFormat());
			Rectangle objBounds = objPrintPageEventArgs.PageBounds;
			// Centred on the full page bounds, not the margins: a 250-wide heading on an 850-wide
			// page starts at x = 300.
			int nX = (int)(objBounds.Width - objSize.Width) / 2;
			objGraphics.DrawString(m_MainHeading, m_objFontHeading, new SolidBrush(Color.Black), nX, m_nGridHeight, objStringFormat);
			objBounds = objPrintPageEventArgs.MarginBounds;
			// Later content starts at the left margin, just below the heading.
			return new Point(objBounds.Left, m_nGridHeight + (int)objSize.Height);
		}

		private Point DrawTitle(Point objPoint)
		{
			Graphics objGraphics = objPrintPageEventArgs.Graphics;
			objGraphics.DrawString(m_Title, m_objFontTitle, new SolidBrush(Color.Black), objPoint.X, objPoint.Y, objStringFormat);
			// Both the title and the date line advance by the heading font's height, not by the
			// height of their own font.
			objPoint.Y += m_objFontHeading.Height;
			string strDate = DateTime.Now.ToString(HiddenStrings.StringTable.GetString(2100));
			objGraphics.DrawString(strDate, m_objFontData, new SolidBrush(Color.Black), objPoint.X, objPoint.Y, objStringFormat);
			objPoint.Y += m_objFontHeading.Height;
			return objPoint;
		}

		private Point DrawSeparatorLine(Point objPoint)
		{
			Pen objPen = new Pen(Color.Black, 1f);
			objPrintPageEventArgs.Graphics.DrawLine(objPen, objPoint.X, objPoint.Y, GetMarginRight(), objPoint.Y);
			objPoint.Y += m_objFontData.Height;
			return objPoint;
		}

		private void DrawVerticalLines(Point objStart, Point objEnd)
		{
			Pen objPen = new Pen(Color.Black, 1f);
			int nStartX = objStart.X;
			int nEndX = objEnd.X;
			// One line is drawn at the left edge of each visible column, from below the headers
			// down to the last printed row; no line is drawn after the right edge of the last
			// column.
			for (int nCol = 0; nCol < objGrid.Cols.Count; nCol++)
			{
				Column objColumn = objGrid.Cols[nCol];
				if (!objColumn.Visible || objColumn.Width <= 0)
				{
					continue;
				}
				int nWidth = objColumn.Width;
				objPrintPageEventArgs.Graphics.DrawLine(objPen, nStartX, objStart.Y, nEndX, objEnd.Y);
				nStartX += nWidth;
				nEndX += nWidth;
			}
		}

		private Point DrawColumnHeaders(Point objPoint)
		{
			int nX = objPoint.X;
			for (int nCol = 0; nCol < objGrid.Cols.Count; nCol++)
			{
				Column objColumn = objGrid.Cols[nCol];
				if (!objColumn.Visible || objColumn.Width <= 0)
				{
					continue;
				}
				string strCaption = objColumn.Caption.Trim();
				int nWidth = objColumn.Width;
				// Captions that would run past the right margin are skipped.
				if (nX + nWidth <= GetMarginRight())
				{
					RectangleF objRect = new RectangleF((float)nX, (float)objPoint.Y, (float)nWidth, (float)m_objFontHeading.Height);
					objPrintPageEventArgs.Graphics.DrawString(strCaption, m_objFontTitle, new SolidBrush(Color.Black), objRect, new StringFormat());
				}
				nX += nWidth;
			}
			objPoint.Y += m_objFontTitle.Height;
			// Saved as the top of the vertical grid lines drawn later by DrawRows.
			m_Start = objPoint;
			return objPoint;
		}

		private Point DrawRows(Point objPoint)
		{
			// Pages before the last move the end forward by one page of rows, and the last page
			// ends at the grid's row count; with 120 rows at 50 per page, the pages print rows
			// 1–49, 50–99 and 100–119.
			if (m_nCurrentPage != m_nTotalPages)
			{
				m_nEndRow += m_nPageCount;
			}
			else
			{
				m_nEndRow = m_nRowCount;
			}
			int nRowHeight = m_objFontTitle.Height;
			int nX = objPoint.X;
			int nY = objPoint.Y;
			int nRow;
			// The loop starts after m_nStartRow, so grid row 0 is never printed as data.
			for (nRow = m_nStartRow + 1; nRow < m_nEndRow; nRow++)
			{
				for (int nCol = 0; nCol < objGrid.Cols.Count; nCol++)
				{
					Column objColumn = objGrid.Cols[nCol];
					if (!objColumn.Visible || objColumn.Width <= 0)
					{
						continue;
					}
					string strText = Convert.ToString(objGrid[nRow, nCol]).Trim();
					int nWidth = objColumn.Width + 1;
					// Cells past the right margin are not drawn, but x still advances, so every
					// later column on the line is dropped as well.
					if (nX + nWidth <= GetMarginRight())
					{
						RectangleF objRect = new RectangleF((float)nX, (float)nY, (float)nWidth, (float)nRowHeight);
						objPrintPageEventArgs.Graphics.DrawString(strText, m_objFontData, new SolidBrush(Color.Black), objRect, objStringFormat);
					}
					nX += nWidth;
				}
				nY += nRowHeight;
				nX = objPoint.X;
				if (m_nHorzGrid)
				{
					// The separator uses objPoint, which moves down by the data font's height for
					// each row, while the text rows move by nRowHeight.
					objPoint = DrawSeparatorLine(objPoint);
				}
			}
			m_End = new Point(objPoint.X, nY);
			if (m_nVertGrid)
			{
				DrawVerticalLines(m_Start, m_End);
			}
			// nRow equals m_nEndRow after the loop, so the next page starts its rows at m_nEndRow.
			m_nStartRow = nRow - 1;
			return objPoint;
		}

		private void CalculateRowsPerPage()
		{
			int nFontHeight = m_objFontData.Height;
			PageSettings objPageSettings = objPrintPageEventArgs.PageSettings;
			// Uses integer division of the paper height between the margins: 1100 − (100 + 100) =
			// 900 with a 13-unit data font gives 69 rows per page.
			m_nPageCount = (objPageSettings.PaperSize.Height - (objPageSettings.Margins.Top + objPageSettings.Margins.Bottom)) / nFontHeight;
		}

		private int GetMarginRight()
		{
			return objPrintPageEventArgs.MarginBounds.Right;
		}
	}
}
