namespace ControlLibrary
{
    using System.Windows.Forms;

    /// <summary>
    /// Forms implementing this contract expose whether the Escape key closes them.
    /// </summary>
    public interface IBaseForm
    {
        #region Properties

        /// <summary>
        /// Gets or sets the form's close mode (i.e. whether form will close on escape or not)
        /// </summary>
        bool CloseOnEsc { get; set; }

        #endregion
    }
}
