namespace ControlLibrary
{
    /// <summary>
    /// One step of a GridControl's filter: the text it appended to the row filter and the caption
    /// of the selection type that made it.
    /// </summary>
    public class FilterByItem
    {
        private string filterText;
        private string selectionType;

        public FilterByItem(string filterText, string selectionType)
        {
            this.filterText = filterText;
            this.selectionType = selectionType;
        }

        public string FilterText
        {
            get { return filterText; }
        }

        public string SelectionType
        {
            get { return selectionType; }
        }
    }
}
