using System;

namespace Navigator.Common
{
    /// <summary>
    /// Values Navigator's conversions, validations and file helpers compare against.
    /// </summary>
    public static class Constants
    {
        /// <summary>The header of the 33-column CSV (Convertor.enumColCSV), upper-cased.</summary>
        public static readonly string[] CSV_HEADER_COLUMNS = Array.ConvertAll(Enum.GetNames(typeof(Convertor.enumColCSV)), name => name.ToUpper());

        public const string STATUS_SKIP = "SKIP";
        public const string STATUS_ORDER = "ORDER";
        public const string STATUS_ORDER_MODIFY = "ORDER MODIFY";
        public const string STATUS_ACCEPT = "ACCEPT";
        public const string STATUS_ACCEPT_MODIFY = "ACCEPT MODIFY";

        /// <summary>The accept/reject column's values ("R" as ValidateRecord598 reads it).</summary>
        public const string ACCEPT = "A";
        public const string REJECT = "R";

        public const string REMARK_DATE_FORMAT = "yyyyMMddHHmmss";

        /// <summary>Removed from a remark: the remarks are the keys Create59854xFileISO names its files after.</summary>
        public const string REMARK_STRIP_TOKEN = " ";

        public const string STR_NEW_LINE = "\r\n";

        /// <summary>The encrypted configuration file in the application folder (Configuration.Save).</summary>
        public const string NAVCONFIG_FILE = @"\TaskManager.xml";

        /// <summary>Elements of the configuration file UpdateConsolidationTimeinConfig rewrites.</summary>
        public const string CONFIG_FILE_MONITOR = "ConfigFileMonitor";
        public const string LAST_CONSOLIDATION_TIME = "LastConsolidationTime";

        /// <summary>"out.xml" gives the signature file "out.sig.xml".</summary>
        public const string ExtensionSeparator = ".";
        public const string SignatureFileExtension = "sig.";
    }
}
