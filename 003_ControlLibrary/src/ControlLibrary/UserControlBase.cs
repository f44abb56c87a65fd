namespace ControlLibrary
{
    using System.Windows.Forms;

    /// <summary>
    /// Base of the library's user controls (GridControl, PageNavigator).
    /// </summary>
    public class UserControlBase : UserControl
    {
        private static string timeFormat = string.Empty;

        /// <summary>
        /// The time format (a DateFormat name) last chosen by a control; it is shared by every
        /// control deriving from this class.
        /// </summary>
        public static string TimeFormat
        {
            get
            {
                return timeFormat;
            }
            set
            {
                timeFormat = value;
            }
        }
    }
}
