using System;

namespace Navigator.Common
{
    /// <summary>
    /// Converts a configured value (into the tag file) to a tag value.
    /// </summary>
    public class ColumnToContentTag : ColumnToTag
    {

        public ColumnToContentTag(Tag tag)
            : base(tag)
        { }

        /// <summary>
        /// Get the tag value to use for this tag
        /// </summary>
        public override string GetTagValue(string csvString)
        {
            // Adds nothing to the base conversion; kept so subclasses can chain through it.
            csvString = base.GetTagValue(csvString);
            return csvString;
        }

        /// <summary>
        /// Strips html wrapper markers before conversion; only these exact lowercase forms are
        /// removed, and a null column value would throw here.
        /// </summary>
        public override string PreFormatCSV(string csvString)
        {
            csvString = base.PreFormatCSV(csvString);
            return csvString.Replace("<html>", string.Empty).Replace("</html>", string.Empty);
        }


    }
}
