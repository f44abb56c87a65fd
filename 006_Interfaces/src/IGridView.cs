using System;
using System.Windows.Forms;

namespace Interfaces
{
    /// <summary>
    /// Summary description for IGridView.
    /// </summary>
    public interface IGridView
    {
        //A control... may it be a panel or a tab page  
        Control Grid{get;}    
        /// <summary>
        /// Shows or hides the status bar.
        /// </summary>
        void    ToggleStatusBar(bool state);
        void    ToggleTitleBar(bool state);
		/// <summary>
		/// Raised when column layout changes so the listener can save it.
		/// </summary>
		event EventHandler SaveColumnInformation; // Fired, when column information is being changed
    }
}
