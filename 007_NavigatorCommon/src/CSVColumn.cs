
namespace Navigator.Common
{
    /// <summary>
    /// csv column
    /// </summary>
    public class CSVColumn
    {
        /// <summary>
        /// csv index
        /// </summary>
        private int _CSVIndex = -1;
        /// <summary>
        /// is amount
        /// </summary>
        private bool _IsAmount;

        /// <summary>
        /// Initializes a new instance of the <see cref="CSVColumn" /> class.
        /// </summary>
        /// <param name="index">The index.</param>
        public CSVColumn(int index)
        {
            // The index is used as a position in a split CSV row, so it must be within that row's
            // bounds when values are read.
            this._CSVIndex = index;
        }
        /// <summary>
        /// Gets or sets the CSV index.
        /// </summary>
        /// <value>
        /// The CSV index.
        /// </value>
        public int CSVIndex
        {
            get
            {
                return this._CSVIndex;
            }
            set
            {
                this._CSVIndex = value;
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
                return this._IsAmount;
            }
            set
            {
                this._IsAmount = value;
            }
        }
        /// <summary>
        /// Performs an implicit conversion from <see cref="System.Int32" /> to <see cref="Navigator.Common.CSVColumn" />.
        /// </summary>
        /// <param name="nAlertParameters">The CSV index.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator CSVColumn(int nAlertParameters)
        {
            // Lets a plain int stand wherever a CSVColumn is expected; the new column has IsAmount
            // false.
            return new CSVColumn(nAlertParameters);
        }
        /// <summary>
        /// Performs an implicit conversion from <see cref="Navigator.Common.CSVColumn" /> to <see cref="System.Int32" />.
        /// </summary>
        /// <param name="stOMSAlertParameters">The CSV column.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator int(CSVColumn stOMSAlertParameters)
        {
            // Returns the raw index, so a CSVColumn built from an int converts back to that same
            // int; IsAmount is lost in this direction.
            return stOMSAlertParameters._CSVIndex;
        }
    }
}
