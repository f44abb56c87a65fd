using System;

namespace Navigator.Common
{
    /// <summary>
    /// Converts a configured value (into the tag file) to a tag value.
    /// </summary>
    public class ColumnToContentAmountTag : ColumnToContentNewLineTag
    {
        public ColumnToContentAmountTag(Tag tag)
            : base(tag)
        { }

        /// <summary>
        /// Get the tag value to use for this tag
        /// </summary>
        public override string GetTagValue(string csvString)
        {
       
            // Applies the amount treatment to every column, not only those flagged as amounts;
            // "12.50" becomes "12,50<br/>" followed by a line break from the base class.
            if (csvString != string.Empty)
            {
                // Replaces every dot, so "1.234.56" becomes "1,234,56".
                csvString = csvString.Replace(".", ",");
                if (!csvString.Contains("<br/>"))
                {
                    csvString = csvString + "<br/>";
                }
            }
            csvString = base.GetTagValue(csvString);
           
            return csvString;
        }

    }
    
}
