using System.Collections.Generic;

namespace Navigator.Common
{
    /// <summary>
    /// this holds a tag whose value depends on its parent
    /// </summary>
    public class ValueTag
    {
        /// <summary>
        /// is the value a nested tag
        /// </summary>
        private bool _IsNested = false;

        /// <summary>
        /// the qualifier
        /// </summary>
        private string _Qualifier = string.Empty;

        /// <summary>
        /// type of value
        /// </summary>
        private string _ValueType = string.Empty;

        /// <summary>
        /// type of tag
        /// </summary>
        private TagType _TagType;

        /// <summary>
        /// index of the csvColumn
        /// </summary>
        private List<int> _CSVColumnIndex = new List<int>();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is nested.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is nested; otherwise, <c>false</c>.
        /// </value>
        public bool IsNested
        {
            get
            {

                return (this._IsNested);


            }
            set
            {
                this._IsNested = value;
            }

        }


        /// <summary>
        /// tagHolder
        /// </summary>
        private Tag _NestedTag;

        /// <summary>
        /// parent value to which this tag depends on
        /// </summary>
        private string _ParentValue = string.Empty;

        /// <summary>
        /// Gets or sets the qualifier.
        /// </summary>
        /// <value>
        /// The qualifier.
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

        /// <summary>
        /// Gets or sets the type of the value.
        /// </summary>
        /// <value>
        /// The type of the value.
        /// </value>
        public string ValueType
        {
            get
            {

                return (this._ValueType);


            }
            set
            {
                this._ValueType = value;
            }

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

        /// <summary>
        /// Gets or sets the CSV column indexS.
        /// </summary>
        /// <value>
        /// The CSV column index.
        /// </value>
        public List<int> CSVColumnIndex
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

        /// <summary>
        /// Adds the CSV column.
        /// </summary>
        /// <param name="index">The index.</param>
        public void AddCSVColumn(int index)
        {
            // Columns are appended in call order, which is the order their values appear in the
            // output.
            this._CSVColumnIndex.Add(index);
        }

        /// <summary>
        /// Gets or sets the nested tag.
        /// </summary>
        /// <value>
        /// The nested tag.
        /// </value>

        public Tag NestedTag
        {
            get
            {

                return (this._NestedTag);


            }
            set
            {
                this._NestedTag = value;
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
        /// Gets the value.
        /// </summary>
        /// <param name="csvValues">The CSV values.</param>
        /// <returns></returns>
        public string GetFileValue(string[] csvValues)
        {
            string strValue = string.Empty;

            // A nested entry hands the whole row to its Tag and returns that result unchanged,
            // skipping this entry's own qualifier and columns.
            if (this._IsNested == false)
            {
                strValue = this._Qualifier;

            }
            else
            {
                // NestedTag must be set whenever IsNested is true.
                strValue = this._NestedTag.GetFileValue(csvValues);
                return strValue;

            }

            // Column values are appended straight after the qualifier with no separator, e.g.
            // qualifier "AB" with columns holding "1" and "2" gives "AB12".
            for (int i = 0; i < this._CSVColumnIndex.Count; i++)
            {
                // Each index must be within the row; an index past its end throws
                // IndexOutOfRangeException.
                strValue += csvValues[this._CSVColumnIndex[i]];
            }

            return strValue;

        }
    }
}
