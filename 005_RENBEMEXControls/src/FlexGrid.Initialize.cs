/*
 * Clears the control's handler and grid references, unloads the grid and aborts any clipboard
 * thread on disposal, and runs grid setup as a begin/end initialization with layout suspended.
 */
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

namespace RENBEMEX.Controls
{
    public partial class FlexGrid : PictureBox, ISupportInitialize
    {
        #region Public Methods
        #region Public Overriden Methods

        protected override void Dispose(bool disposing)
        {
            // Managed references are released only on explicit disposal; finalizer calls go
            // straight to the base class.
            if (disposing)
            {
                this.keyDownHandler = null;
                this.keyUpHandler = null;
                this._flex = null;
                this.mouseDownHandler = null;
                this.mouseUpHandler = null;
                this.mouseClickHeaderHandler = null;

                this.UnloadGrid();

                if (clipboardThread != null)
                {
                    clipboardThread.Abort();
                    // Clearing the field means a repeated Dispose finds null and skips the abort.
                    clipboardThread = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #endregion

        #region Private Properties
        #region Private Methods
        private void InitializeGrid()
        {
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            ((ISupportInitialize)this).EndInit();
            // Passing false resumes layout without forcing an immediate layout pass.
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
