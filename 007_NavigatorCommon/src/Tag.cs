using System;
using System.Collections.Generic;

namespace Navigator.Common
{
    /// <summary>
    /// this is the basic class that represents an xml tag
    /// </summary>
    public class Tag
    {
        /// <summary>
        /// element tag 
        /// </summary>
        private string _Qualifier = string.Empty;

        /// <summary>
        /// type of tag as mentioned in the XML
        /// </summary>
        private TagType _TagType;

        /// <summary>
        /// indexes of the csvColumns
        /// </summary>
        private List<CSVColumn> _CSVColumnIndex = new List<CSVColumn>();
        /// <summary>
        /// true if the tag has to initiate a new line
        /// </summary>
        private bool _IsNewLine = false;

        /// <summary>
        /// true if the tag holds an amount
        /// </summary>
        private bool _IsAmount = false;

        /// <summary>
        /// is the value split using some characters
        /// </summary>
        private string _Seperator = string.Empty;

        /// <summary>
        /// does this tag depend on it's parent
        /// </summary>
        private int _ParentCSVColumn = -1;


        /// <summary>
        /// does the file have minimum lines which need to be populated
        /// </summary>
        private int _SplitIntoMultipleLines = -1;

        /// <summary>
        /// parent value
        /// </summary>
        private string _ParentValue = string.Empty;

        /// <summary>
        /// format of the value
        /// </summary>
        private string _Format = string.Empty;

        /// <summary>
        /// the value the tag holds
        /// </summary>  
        private List<ValueTag> _ValueTag = new List<ValueTag>();

        /// <summary>
        /// holds the child tags
        /// </summary>
        public List<string> ChildQ = new List<string>();

        /// <summary>
        /// object used to hold the value and process the tag
        /// </summary>
        private ColumnToTag _Tag;



        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>

        public string Qualifier
        {
            get
            {

                return (this._Qualifier);


            }
            set
            {
                this._Qualifier = value;
            }

        }

        /// <summary>The name other tags list the tag by (ChildQ): its qualifier.</summary>
        public string Name
        {
            get { return Qualifier; }
        }

        /// <summary>
        /// Gets or sets the type of the tag.
        /// </summary>
        /// <value>
        /// The type of the tag.
        /// </value>
        public TagType TagType
        {
            get
            {

                return (this._TagType);


            }
            set
            {
                this._TagType = value;
            }

        }

        public List<CSVColumn> CSVColumnIndex
        {
            get
            {
                return _CSVColumnIndex;
            }
            set
            {
                _CSVColumnIndex = value;
            }
        }

        public void AddCSVColumn(CSVColumn index)
        {
            this._CSVColumnIndex.Add(index);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is new line.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is new line; otherwise, <c>false</c>.
        /// </value>
        public bool IsNewLine
        {
            get
            {

                return (this._IsNewLine);


            }
            set
            {
                this._IsNewLine = value;
            }

        }



        /// <summary>
        /// Gets or sets a value indicating whether this instance is amount.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is amount; otherwise, <c>false</c>.
        /// </value>
        public bool IsAmount
        {
            get
            {

                return (this._IsAmount);


            }
            set
            {
                this._IsAmount = value;
            }

        }

        /// <summary>
        /// Gets or sets the seperator.
        /// </summary>
        /// <value>
        /// The seperator.
        /// </value>
        public string Seperator
        {
            get
            {

                return (this._Seperator);


            }
            set
            {
                this._Seperator = value;
            }

        }

        /// <summary>
        /// Gets or sets the parent CSV column.
        /// </summary>
        /// <value>
        /// The parent CSV column.
        /// </value>
        public int ParentCSVColumn
        {
            get
            {

                return (this._ParentCSVColumn);


            }
            set
            {
                this._ParentCSVColumn = value;
            }

        }


        /// <summary>
        /// Gets or sets the number of lines to split into.
        /// </summary>
        /// <value>
        /// The number of lines to split into.
        /// </value>
        public int SplitIntoMultipleLines
        {
            get
            {

                return (this._SplitIntoMultipleLines);


            }
            set
            {
                this._SplitIntoMultipleLines = value;
            }

        }

        /// <summary>
        /// Gets or sets the parent value.
        /// </summary>
        /// <value>
        /// The parent value.
        /// </value>
        public string ParentValue
        {
            get
            {

                return (this._ParentValue);


            }
            set
            {
                this._ParentValue = value;
            }

        }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>
        /// The format.
        /// </value>
        public string Format
        {
            get
            {

                return (this._Format);


            }
            set
            {
                this._Format = value;
            }

        }

        /// <summary>
        /// Gets or sets the value tag.
        /// </summary>
        /// <value>
        /// The value tag.
        /// </value>
        public List<ValueTag> ValueTag
        {
            get
            {

                return (this._ValueTag);


            }
            set
            {
                this._ValueTag = value;
            }

        }

        /// <summary>
        /// this will return a string based on the csv and the dependant values
        /// this function will be used only when writing the file
        /// </summary>
        /// <returns></returns>
        public string GetFileValue()
        {
            // The parameterless form returns only the qualifier and ignores the CSV row.
            return this._Qualifier;
        }

        /// <summary>
        /// this will return a string based on the csv and the dependant values
        /// this function will be used only when writing the file
        /// </summary>
        /// <returns></returns>
        public string GetFileValue(string[] csvValues)
        {
            string strExpectedDependedValue = string.Empty;

            // ParentCSVColumn keeps -1 unless set, so it must point at a real column of the row
            // before this overload is called.
            strExpectedDependedValue = csvValues[this._ParentCSVColumn];


            ValueTag stValueTag = null;
            // The first ValueTag whose ParentValue equals the parent column's text wins; later
            // duplicates are never reached.
            for (int i = 0; i < this._ValueTag.Count; i++)
            {
                if (this._ValueTag[i].ParentValue == strExpectedDependedValue)
                {
                    stValueTag = this._ValueTag[i];
                    break;
                }

            }

            // If no ValueTag matches the parent value, stValueTag is still null at this point.
            if (stValueTag == null)
            {
                return string.Empty;
            }

            return stValueTag.GetFileValue(csvValues);
        }

        /// <summary>
        /// Gets the format value.
        /// </summary>
        /// <param name="strCSVValue">The STR CSV value.</param>
        /// <param name="strFormat">The STR format.</param>
        /// <returns></returns>
        public string FormatValue(string strCSVValue, string strFormat)
        {

            if (strFormat == "Amount")
            {

                // Amounts swap the decimal point for a comma, e.g. "12.50" becomes "12,50".
                if (strCSVValue.Contains("."))
                {
                    return strCSVValue.Replace('.', ',');
                }

                // A whole amount still gets a trailing comma, e.g. "12" becomes "12,", so every
                // amount carries the separator.
                return (strCSVValue + ",");
            }

            if (strFormat == "YYYYMMDD")
            {
                // Parsing follows the current culture's date rules, and text that cannot be read
                // as a date throws FormatException.
                DateTime stDatetime = Convert.ToDateTime(strCSVValue);

                // Writes the date as eight digits, e.g. 5 March 2021 becomes "20210305".
                return stDatetime.ToString("yyyyMMdd");
            }

            if (strFormat == "Payment")
            {
                // Every hyphen is dropped, e.g. "12-34-56" becomes "123456".
                return strCSVValue.Replace("-", "");
            }

            // A format name other than the three above gives an empty string, not the original
            // value.
            return string.Empty;


        }



        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="csvValue">The CSV value.</param>
        /// <returns></returns>
        public string GetValue(string[] csvValue)
        {
            // BuildTag must run first, since _Tag is only assigned there.
            return _Tag.Getvalue(csvValue);
        }


        /// <summary>
        /// Builds the tag.
        /// </summary>
        public void BuildTag()
        {
            // Order matters: a split line count is checked before the other content options, so it
            // overrides them.
            if (this._TagType == TagType.ContentOptional)
            {
                // Any value of 0 or more selects splitting; -1 is the unset default.
                if (this._SplitIntoMultipleLines > -1)
                {
                    _Tag = new ColumnToContentSplitTag(this);
                    return;
                }

                this._Tag = new ColumnToContentTag(this);
                return;
            }

            if (this._TagType == TagType.Static)
            {
                _Tag = new ColumnToStaticTag(this);
                return;
            }
            // Header and footer tags produce output through the same static handler as Static
            // tags.
            if (_TagType == TagType.HeaderFooter)
            {
                _Tag = new ColumnToStaticTag(this);
                return;
            }

            if (this._TagType == TagType.Content)
            {

                if (this._SplitIntoMultipleLines > -1)
                {
                    _Tag = new ColumnToContentSplitTag(this);
                    return;
                }

                // The new-line handler is used only for non-amount tags; an amount with IsNewLine
                // set falls through to the format or plain content handler.
                if (IsNewLine == true && IsAmount == false)
                {
                    _Tag = new ColumnToContentNewLineTag(this);
                    return;
                }

                // A non-empty Format selects the formatting handler; the field defaults to an
                // empty string.
                if (this.Format != null && this.Format != string.Empty)
                {
                    _Tag = new ColumnToContentFormatTag(this);
                    return;
                }



                // A TagType not covered by these checks leaves _Tag unassigned.
                _Tag = new ColumnToContentTag(this);
                return;
            }

        }
    }
}
