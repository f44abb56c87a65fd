namespace Navigator.Common
{
    /// <summary>
    /// Converts a configured value (into the tag file) to a tag value.
    /// </summary>
    public class ColumnToStaticTag : ColumnToTag
    {

        /// <summary>
        /// Ignores the column text and always returns the value configured for the tag.
        /// </summary>
        public ColumnToStaticTag(Tag tag)
            : base(tag)
        { }

        public override string GetTagValue(string csvString)
        {
            // The column content is discarded, so every listed column yields the same configured
            // value.
            return ParentTag.GetFileValue();
        }


    }
}
