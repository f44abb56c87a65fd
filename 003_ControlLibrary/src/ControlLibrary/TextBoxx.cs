namespace ControlLibrary
{
    /// <summary>
    /// The page number box of PageNavigator: a plain TextBox.
    /// </summary>
    public class TextBoxx : System.Windows.Forms.TextBox
    {
    }
}
