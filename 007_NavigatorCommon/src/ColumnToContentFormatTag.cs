namespace Navigator.Common
{
    /// <summary>
    /// Converts a configured value (into the tag file) to a tag value.
    /// </summary>
    public class ColumnToContentFormatTag : ColumnToContentTag
    {

        public ColumnToContentFormatTag(Tag tag)
            : base(tag)
        { }


        /// <summary>
        /// Get the tag value to use for this tag
        /// </summary>
        public override string GetTagValue(string csvString)
        {
            string returnCSVString;

            // Empty values skip formatting, so the configured format never sees an empty string.
            if (csvString != string.Empty)
                returnCSVString = ParentTag.FormatValue(csvString, ParentTag.Format);
            else
                returnCSVString = string.Empty;

            // The formatted result still goes through the base conversion.
            return base.GetTagValue(returnCSVString);
        }

    }
}
