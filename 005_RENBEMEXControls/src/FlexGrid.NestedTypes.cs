/*
 * These are small helper types nested inside FlexGrid. CurrentCellClass reports the current row
 * and column of a wrapped GridBox. HitTestInfo stores where a hit test landed, and FieldDragger
 * gets a helper for drawing lines.
 */
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENBEMEX.Controls
{
  public partial class FlexGrid 
	{
		#region NestedTypes
		
		private delegate void ColumnActionHandler(C1.Win.C1FlexGrid.Column col, bool dragged);

		public partial class FieldDragger : System.Windows.Forms.Label
		{
			internal static void DrawPenLine(Graphics graphics, Pen pen, int x1, int y1, int x2, int y2)
			{
				graphics.DrawLine(pen, x1, y1, x2, y2);
			}
		}
		
		/// <summary>
		/// It holds no position of its own, so every read reflects the grid's current cell at that
		/// moment.
		/// </summary>
		public class CurrentCellClass
		{
			
			GridBox mainGrid;
			
			public CurrentCellClass(GridBox _mainGrid) 
			{
				mainGrid	= _mainGrid;
			}
			
			public int RowNumber
			{
				get
				{
					return mainGrid.Row;
				}
			}

			public int ColumnNumber
			{
				get
				{
					return mainGrid.Col;
				}
			}
		}
		
		public class HitTestInfo
		{
			
			public int Column;
			public int Row;
			/// <summary>
			/// HitTestTypeEnum as a Integer
			/// </summary>
			public int Type;
			
			public int X;
			public int Y;

			public HitTestInfo(int Column, int Row, C1.Win.C1FlexGrid.HitTestTypeEnum _type, int X, int Y)
			{
				this.Column = Column;
				this.Row = Row;
				this.Type = (int)_type;
				this.X = X;
				this.Y = Y;
			}
			
		}

		#endregion NestedTypes
	
	}
}
