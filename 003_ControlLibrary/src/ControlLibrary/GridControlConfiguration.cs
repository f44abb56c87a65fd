namespace ControlLibrary
{
    /// <summary>
    /// Display settings shared by every GridControl: the value profile and format, the time format
    /// and the number of records on a page.
    /// </summary>
    public class GridControlConfiguration
    {
        private ValueProfile valueProfile;
        private ValueFormat valueFormat;
        private DateFormat timeFormat;
        /// <summary>
        /// Starts at CustomDataView's own default page size.
        /// </summary>
        private int recordsPerPage = 10;

        public ValueProfile ValueProfile
        {
            get { return valueProfile; }
            set { valueProfile = value; }
        }

        public ValueFormat ValueFormat
        {
            get { return valueFormat; }
            set { valueFormat = value; }
        }

        public DateFormat TimeFormat
        {
            get { return timeFormat; }
            set { timeFormat = value; }
        }

        public int RecordsPerPage
        {
            get { return recordsPerPage; }
            set { recordsPerPage = value; }
        }
    }
}
