/*
 * Builds one tag's text from a CSV row: Getvalue walks the parent tag's column list, runs each
 * cell through the virtual PreFormatCSV and GetTagValue hooks that subclasses override, and joins
 * the results with the tag's separator. m_ActiveColumn is set during that loop so overrides can
 * see which column they are handling.
 */
using System;
using System.Linq;
using Navigator.Common;
using System.Xml.Serialization;

namespace Navigator.Common
{
    /// <summary>
    /// Converts a CSV Column to a tag value.
    /// </summary>
    public abstract class ColumnToTag
    {
        //  The tag this csvColumnToTag belongs to
        private Tag m_Tag;

        /// <summary>
        /// Set only while Getvalue runs and reset to null afterwards, so GetTagValue overrides can
        /// read column flags such as IsAmount.
        /// </summary>
        protected CSVColumn m_ActiveColumn;

        public ColumnToTag(Tag tag)
        {
            m_Tag = tag;
        }

        public Tag ParentTag
        {
            get { return m_Tag; }
        }

        public string Getvalue(string[] csvString)
        {
            string tagValue = string.Empty;

            for (int i = 0; i < ParentTag.CSVColumnIndex.Count; i++)
            {
                m_ActiveColumn = ParentTag.CSVColumnIndex[i];
                string columnValue = PreFormatCSV(csvString[(int)ParentTag.CSVColumnIndex[i]]);
                columnValue = GetTagValue(columnValue);
                tagValue = tagValue + columnValue;
                // The separator goes only between columns: with cells A, B, C and separator ";"
                // the result is "A;B;C".
                if (i + 1 < ParentTag.CSVColumnIndex.Count)
                {
                    tagValue = tagValue + ParentTag.Seperator;
                }
            }
            m_ActiveColumn = null;
            return tagValue;
        }

        public virtual string PreFormatCSV(string csvString)
        {
            return csvString;
        }


        /// <summary>
        /// Convert the CSV to the correct value
        /// </summary>
        /// <returns></returns>
        public virtual string GetTagValue(string csvString)
        {

            return csvString;
        }

    }
}
