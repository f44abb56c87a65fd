using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class CustomStatusBarPanel : StatusBarPanel
    {
        /// <summary>
        /// The picture box's hover text is shown even while the form is not active.
        /// </summary>
        private static void InitializePanel(CustomStatusBarPanel panel)
        {
            panel.m_tip.ShowAlways = true;
        }
    }
}
