/*
 * Shared constants for the Navigator side of OBVATOConstants: the accepted message-type list,
 * delimiter strings, invalid-date log text, and the column counts and captions that CSV layouts
 * are checked against. MessageTypes is a static field rather than a const, so any code in the
 * process can reassign it and every later reader sees the new list.
 */
namespace Navigator.Common
{
    public partial class OBVATOConstants
    {
        /// <summary>The message types a split accepts, comma separated (DataTypes.MessageType's IFN names).</summary>
        public static string MessageTypes = "IFN515,IFN598,IFN540,IFN541,IFN542,IFN543,IFN544,IFN545,IFN546,IFN547,IFN548";

        /// <summary>
        /// Am004 is static readonly rather than const, so callers read its value at run time
        /// instead of having it copied into their own code.
        /// </summary>
        public static class ISO60022Tags
        {
            /// <summary>Marks a message whose first line carries no ISO 15022 header blocks.</summary>
            public static readonly string Am004 = "Am004";
        }

        /// <summary>
        /// Four of these names hold the same comma, so changing one of them leaves the code that
        /// uses the others unaffected.
        /// </summary>
        public const string STR_COMMA = ",";
        public const string strComma = ",";
        public const string STR_HASHMARK = "#";
        public const string OnsetDelimiterString = ",";
        public const string OnsetCommaDelimiterString = ",";

        /// <summary>
        /// LOG1 ends in a space and LOG2 is a full stop, so text placed between them reads as one
        /// sentence.
        /// </summary>
        public const string STR_INVALID_DATE = "Invalid Date";
        public const string STR_INVALID_DATE_LOG1 = "Invalid date in line ";
        public const string STR_INVALID_DATE_LOG2 = ".";

        /// <summary>Column counts of the claim and membership CSV layouts (IsValidCSVHeader).</summary>
        public const int i26CsvColCount = 26;
        public const int i27CsvColCount = 27;
        public const int i29CsvColCount = 29;
        public const int i30CsvColCount = 30;
        public const int i31CsvColCount = 31;
        public const int i33CsvColCount = 33;
        public const int i34CsvColCount = 34;
        public const int i35CsvColCount = 35;
        public const int i36CsvColCount = 36;
        public const int i37CsvColCount = 37;

        /// <summary>The first column of each claim layout.</summary>
        public const string strServiceFromDate = "Service From Date";
        /// <summary>
        /// Every layout has the same first-column caption, so this caption alone does not tell the
        /// claim layouts apart.
        /// </summary>
        public const string strServiceFromDate26 = "Service From Date";
        public const string strServiceFromDate27 = "Service From Date";
        public const string strServiceFromDate29 = "Service From Date";
        public const string strServiceFromDate30 = "Service From Date";
        public const string strServiceFromDate33 = "Service From Date";
        public const string strServiceFromDate34 = "Service From Date";
        public const string strServiceFromDate35 = "Service From Date";
        public const string strServiceFromDate36 = "Service From Date";
        public const string strServiceFromDate37 = "Service From Date";

        /// <summary>The column each membership layout is told by.</summary>
        public const string str311CsvHeader = "Member Code";
        /// <summary>
        /// Two of these names hold the same caption, "Member Code".
        /// </summary>
        public const string str29ColumnHeader = "Member Code";
        public const string str344CsvHeader = "Remarks";
    }
}
