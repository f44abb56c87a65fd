namespace RENBEMEX.Controls
{
    /// <summary>
    /// One entry of the column profile's list: it shows the column's caption and carries its name.
    /// </summary>
    public class ColumnItem
    {
        public string Caption;
        public string Name;

        public ColumnItem(string caption, string name)
        {
            Caption = caption;
            Name = name;
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
