using System;
using System.Linq;

namespace Navigator.Common
{
    /// <summary>
    /// Converts a configured value (into the tag file) into a tag value.
    /// </summary>
    public class ColumnToContentSplitTag : ColumnToTag
    {

        public ColumnToContentSplitTag(Tag tag)
            : base(tag)
        { }

        /// <summary>
        /// Get the tag value to use for this tag.
        /// Split the $SignalData tag into multiple lines
        /// </summary>
        public override string GetTagValue(string csvString)
        {
            // Cuts the text into lines of the configured width, each ending with a line break; the
            // last line holds the remainder. Width 4 on "ABCDEFGHIJ" gives "ABCD", "EFGH", "IJ".
            string returnCSVString = string.Empty;
            int portion = 0;
            for (int i = 0; i < csvString.Length; i = i + portion)
            {
                // A width of zero or less would make the step zero or negative and the loop would
                // never end.
                portion = Math.Min(ParentTag.SplitIntoMultipleLines, csvString.Length - i);
                returnCSVString = returnCSVString + csvString.Substring(i, portion) + Environment.NewLine;
            }

            return base.GetTagValue(returnCSVString);
        }

    }
}
