/*
 * Wraps a C1FlexGrid held in _flex inside a PictureBox and exposes grid-style members that mostly
 * forward to it. DataSourceChanged subscriptions go into the dataChangedHandler field through a
 * lock-free update. CurrentRow reads the grid's current row cell by cell into a new DataRow built
 * from the bound table's schema. HitTest converts the C1 result into this control's own
 * HitTestInfo type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using C1.Win.C1FlexGrid;
using System.ComponentModel;

namespace RENBEMEX.Controls
{
	public partial class FlexGrid : System.Windows.Forms.PictureBox, System.ComponentModel.ISupportInitialize
	{
        public event EventHandler DataSourceChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Each pass combines into a snapshot, and CompareExchange stores the result only
                // if the field still holds that snapshot; if another thread changed it first, the
                // loop retries with the value it found, so no subscription is lost.
                EventHandler handler = dataChangedHandler;
                EventHandler oldValue;
                EventHandler newValue;
                do
                {
                    oldValue = handler;
                    newValue = (EventHandler)System.Delegate.Combine(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref dataChangedHandler, newValue, oldValue);
                } while ((object)handler != (object)oldValue);
            }
            remove
            {
                EventHandler handler = dataChangedHandler;
                EventHandler oldValue;
                EventHandler newValue;
                do
                {
                    oldValue = handler;
                    // Delegate.Remove returns the list unchanged when value is not subscribed, so
                    // the loop then ends after one pass.
                    newValue = (EventHandler)System.Delegate.Remove(oldValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref dataChangedHandler, newValue, oldValue);
                } while ((object)handler != (object)oldValue);
            }
		}

        /// <summary>
        /// NewRow only creates a row with the table's columns and does not add it to the table. A
        /// DataSource that is neither DataView nor DataTable fails the cast and throws.
        /// </summary>
        private DataRow GetCurrentDataRow()
        {
            DataRow oRow = null;
			int rIdx = 0; 
			if (_flex.DataSource is DataView) {
				oRow = ((DataView)_flex.DataSource).Table.NewRow();
			} else {
				oRow = ((DataTable)_flex.DataSource).NewRow();
			}
			
			if (_flex.Cols.Count > 0) {
				while (rIdx < _flex.Cols.Count) {
					try {
						object oValue = _flex[_flex.Row, rIdx];
						// DataRow columns hold missing values as DBNull, not null.
						if (oValue == null) {
							oValue = DBNull.Value;
						}
						
						// Values go in by grid column name. A grid column with no matching table
						// column, or a value the column rejects, throws and is skipped by the
						// empty catch, so that field keeps its default.
						oRow[_flex.Cols[rIdx].Name] = oValue;
                    }
                    catch { }
                    rIdx++;
                }
			}
            return oRow;
        }

		public System.Data.DataRow CurrentRow {
			get {
				// With no DataSource there is no schema to build a row from, so null is returned.
				if ((_flex.DataSource != null)) {
					return this.GetCurrentDataRow();
				} else {
					return null;
				}
			}
			set {
				this.currentRow = value;
			}
		}
		public FlexGrid.HitTestInfo HitTest(int x, int y) {
			return this.HitTest(new System.Drawing.Point(x, y));
		}

		public FlexGrid.HitTestInfo HitTest(System.Drawing.Point point) {
			C1.Win.C1FlexGrid.HitTestInfo oRtn = this._flex.HitTest(point.X, point.Y);
			// Copies column, row, hit type and coordinates out of the C1 result.
			return new FlexGrid.HitTestInfo(oRtn.Column, oRtn.Row, oRtn.Type, oRtn.X, oRtn.Y);
		}

		public int VisibleRowCount {
			get {
				return this._flex.Rows.Count;
			}
		}

		public int VisibleColumnCount {
			get {
				return this._flex.Cols.Count;
			}
		}

		public bool RowHeadersVisible {
			set {
				if (!value) {
					// False hides column 0 by giving it zero width; true changes nothing.
					this._flex.Cols[0].Width = 0;
				}
			}
		}

		public bool AllowColumnResizing {
			set {
			}
		}

		public bool AllowDragDrop {
			get {
				return this.allowDragDrop;
			}
			set {
				this.allowDragDrop = value;
			}
		}

		public bool AutoSizeAsPerHeaderText {
			set {
			}
		}

		public bool CaptionVisible {
			set {
			}
		}

		public bool EnableSingleRowSelection {
			set {
			}
		}

		public bool ReadOnly {
			set {
			}
		}

		public bool RowSelect {
			set {
			}
		}

		public System.Drawing.Color BackgroundColor {
			set {
				this._flex.BackColor = value;
			}
		}

		public System.Drawing.Color ForegroundColor {
			set {
				this._flex.ForeColor = value;
			}
		}

		public System.Drawing.Color HeaderForeColor {
			set {
			}
		}

		public string DataMember {
			set {
			}
		}

		public string DateFormat {
			set {
			}
		}

		public bool CopyHiddenColumn {
			set {
				this.J7Ko6BHAR = value;
			}
		}
		
        public void Print()
        {
        }


        public void PrinterSettings()
        {
        }


        public void Preview(string text)
        {
        }


        public void AutoSize()
        {
			Fit2Size();
        }
	}
}
