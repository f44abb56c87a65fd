/*
 * Gives typed, read-only access to the named texts of the Resources resource set; each property
 * looks up the resource whose key is its own name. One ResourceManager, created on first use,
 * serves every lookup. The shared Culture chooses which localized set answers, and lookups fall
 * back through parent cultures to the neutral resources.
 */
using System.Globalization;
using System.Resources;

namespace Navigator.Common
{
    /// <summary>
    /// The named texts of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        /// <summary>
        /// Null means lookups use the current thread's CurrentUICulture.
        /// </summary>
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Built without a lock, so concurrent first reads may each build a manager and the
                // last assignment stays. The base name must match the embedded resource name in
                // this assembly, or lookups throw MissingManifestResourceException.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Navigator.Common.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            // Static, so a change affects every later lookup in the process, on every thread.
            set { resourceCulture = value; }
        }

        internal static string COL_ACC_NO
        {
            // GetString returns null when the key is missing from the resource set and all its
            // fallbacks.
            get { return ResourceManager.GetString("COL_ACC_NO", resourceCulture); }
        }

        internal static string COL_ATTRIBUTE
        {
            get { return ResourceManager.GetString("COL_ATTRIBUTE", resourceCulture); }
        }

        internal static string COL_BEN_ACC_NO
        {
            get { return ResourceManager.GetString("COL_BEN_ACC_NO", resourceCulture); }
        }

        internal static string COL_CP_ACC_NO
        {
            get { return ResourceManager.GetString("COL_CP_ACC_NO", resourceCulture); }
        }

        internal static string COL_CURRENCY
        {
            get { return ResourceManager.GetString("COL_CURRENCY", resourceCulture); }
        }

        internal static string COL_DEAL_DATE
        {
            get { return ResourceManager.GetString("COL_DEAL_DATE", resourceCulture); }
        }

        internal static string COL_DEAL_NO
        {
            get { return ResourceManager.GetString("COL_DEAL_NO", resourceCulture); }
        }

        internal static string COL_DEAL_STATUS
        {
            get { return ResourceManager.GetString("COL_DEAL_STATUS", resourceCulture); }
        }

        internal static string COL_EFFECTIVE_DATE
        {
            get { return ResourceManager.GetString("COL_EFFECTIVE_DATE", resourceCulture); }
        }

        internal static string COL_EMPTY
        {
            get { return ResourceManager.GetString("COL_EMPTY", resourceCulture); }
        }

        internal static string COL_EXCHANGE_ID
        {
            get { return ResourceManager.GetString("COL_EXCHANGE_ID", resourceCulture); }
        }

        internal static string COL_ISIN
        {
            get { return ResourceManager.GetString("COL_ISIN", resourceCulture); }
        }

        internal static string COL_QTY
        {
            get { return ResourceManager.GetString("COL_QTY", resourceCulture); }
        }

        internal static string COL_SETT_LOCATION
        {
            get { return ResourceManager.GetString("COL_SETT_LOCATION", resourceCulture); }
        }

        internal static string COL_TRANSACTION_ID
        {
            get { return ResourceManager.GetString("COL_TRANSACTION_ID", resourceCulture); }
        }

        internal static string CONN_STR_EXCEL_07_DRALELIN
        {
            get { return ResourceManager.GetString("CONN_STR_EXCEL_07_DRALELIN", resourceCulture); }
        }

        internal static string CONN_STR_EXCEL_07_MELDENO
        {
            get { return ResourceManager.GetString("CONN_STR_EXCEL_07_MELDENO", resourceCulture); }
        }

        internal static string DEALDATE_FORMAT
        {
            // The deal date format comes from resources, so it follows the chosen Culture like
            // every other text here.
            get { return ResourceManager.GetString("DEALDATE_FORMAT", resourceCulture); }
        }

        internal static string MELDENO_DEALDATE_FORMAT
        {
            // Kept under its own key, so this format can differ from DEALDATE_FORMAT.
            get { return ResourceManager.GetString("MELDENO_DEALDATE_FORMAT", resourceCulture); }
        }

        internal static string FILENAME_DRALELIN_SHORT
        {
            get { return ResourceManager.GetString("FILENAME_DRALELIN_SHORT", resourceCulture); }
        }

        internal static string FILENAME_MELDENO_SHORT
        {
            get { return ResourceManager.GetString("FILENAME_MELDENO_SHORT", resourceCulture); }
        }

        internal static string MYDT
        {
            // Read by the same key-as-name lookup; its value is set in the resource file.
            get { return ResourceManager.GetString("MYDT", resourceCulture); }
        }
    }
}
