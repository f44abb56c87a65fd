using System;
using System.Linq;

namespace Navigator.Common
{
    /// <summary>
    /// Converts a configured value (into the tag file) to a tag value.
    /// </summary>
    public class ColumnToContentNewLineTag : ColumnToContentTag
    {

        public ColumnToContentNewLineTag(Tag tag)
            : base(tag)
        { }

        /// <summary>
        /// Get the tag value to use for this tag
        /// </summary>
        public override string GetTagValue(string csvString)
        {

            string returnCSVString = csvString;

            // Empty values stay empty, so no line break is added for a blank column.
            if (returnCSVString == string.Empty)
            {
                return returnCSVString;
            }

            // Amount columns get a decimal comma and a trailing break marker, added only once.
            if (m_ActiveColumn != null && m_ActiveColumn.IsAmount && returnCSVString != string.Empty)
            {
                returnCSVString = returnCSVString.Replace('.', ',');
                if (!returnCSVString.Contains("<br/>"))
                {
                    returnCSVString = returnCSVString + "<br/>";
                }
            }

            
            // Every non-empty value ends with a line break, so joined columns appear on separate
            // lines.
            returnCSVString = returnCSVString + Environment.NewLine;
            returnCSVString = base.GetTagValue(returnCSVString);     // Apply default formats.
            
            return returnCSVString;
          

        }
    }
}
