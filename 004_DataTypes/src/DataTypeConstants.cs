/*
 * Gathers the assembly's shared literals: date and number patterns, "{0}" format strings and fixed
 * exception messages, plus a base date read once from resources. The const members are copied into
 * calling code at compile time, so reading them never runs the static constructor. Only touching
 * SYSTEM_BASEDATE or SYSTEM_BASEDATETIME triggers the resource lookup and the parse.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace DataTypes
{
    /// <summary>
    /// DataTypeConstants class
    /// Contains all constants for the DataTypes assembly
    /// </summary>
    public class DATATYPECONSTANTS
    {
        public const short EXSIZEOF_STRINGDATATYPE = 1;
        /// <summary>
        /// Filled by the static constructor, but as a public non-readonly static any code can
        /// reassign it; SYSTEM_BASEDATETIME is parsed once and does not follow such later changes.
        /// </summary>
        public static string SYSTEM_BASEDATE;
        public static DateTime SYSTEM_BASEDATETIME;

        // Formats and messages of the part, their text taken from their names.
        public const string OMSTIMESTAMP_INVALID_FORMAT_FOR_TIMESPAN = "Invalid format for timespan";
        /// <summary>
        /// Day, month, four-digit year, then 24-hour time; in a .NET custom format the slash is the
        /// date-separator placeholder, so the output uses the culture's separator unless an
        /// invariant culture is passed.
        /// </summary>
        public const string OMSTIMESTAMP_DATEFORMAT = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// Digits only, year first with no separators, so values in this pattern sort in date order
        /// as plain text.
        /// </summary>
        public const string OMSTIMESTAMP_SPANDATEFORMAT = "yyyyMMdd";
        /// <summary>
        /// MMM is the abbreviated month name, so the text produced depends on the culture's month
        /// names.
        /// </summary>
        public const string OMSTIMESTAMP_DATEFORMATDDMMMYYYY = "ddMMMyyyy";
        public const string OMSTIMESTAMPCLASS_NORMALDATEFORMAT = "NormalDateFormat";
        public const string OMSTIMESTAMPCLASS_DESIREDDATEFORMAT = "dd/MM/yyyy";
        public const string OMSTIMESTAMPCLASS_SPANDATEFORMAT = "SpanDateFormat";
        public const string DATEFORMAT = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Each "{0}" constant passed to string.Format renders its single argument with default
        /// formatting, for example 42 becomes "42".
        /// </summary>
        public const string GetStringOMSAlertParametersInt = "{0}";
        public const string GetStringOMSComponentIDInt = "{0}";
        public const string GetStringOMSContactPerson = "OMSContactPerson conversion is not supported";
        public const string strIConvertible = "IConvertible conversion is not supported";
        public const string sClientProFmt = "{0}";
        public const string sMarketsAllowedFmt = "{0}";
        public const string sOrderNumberFmt = "{0}";
        public const string sInvalidCastException = "Invalid cast";
        public const string sInvalidConversionException = "Invalid conversion";
        public const string k_GETTYPECODE_NOT_IMPLEMENTED = "GetTypeCode not implemented";
        public const string k_TOBOOLEAN_NOT_IMPLEMENTED = "ToBoolean not implemented";
        public const string k_TOBYTE_NOT_IMPLEMENTED = "ToByte not implemented";
        public const string k_TOCHAR_NOT_IMPLEMENTED = "ToChar not implemented";
        public const string k_TODATETIME_NOT_IMPLEMENTED = "ToDateTime not implemented";
        public const string k_TODECIMAL_NOT_IMPLEMENTED = "ToDecimal not implemented";
        public const string k_TODOUBLE_NOT_IMPLEMENTED = "ToDouble not implemented";
        public const string k_TOINT16_NOT_IMPLEMENTED = "ToInt16 not implemented";
        public const string k_TOINT32_NOT_IMPLEMENTED = "ToInt32 not implemented";
        public const string k_TOSBYTE_NOT_IMPLEMENTED = "ToSByte not implemented";
        public const string k_TOSINGLE_NOT_IMPLEMENTED = "ToSingle not implemented";
        public const string k_TOTYPE_NOT_IMPLEMENTED = "ToType not implemented";
        public const string k_TOUINT16_NOT_IMPLEMENTED = "ToUInt16 not implemented";
        public const string k_TOUINT32_NOT_IMPLEMENTED = "ToUInt32 not implemented";
        public const string k_TOUINT64_NOT_IMPLEMENTED = "ToUInt64 not implemented";
        public const string CDNI = "Conversion not implemented";
        public const string g_sValidateConfigurationFormat = "{0}";
        public const string sPERIOD = "{0}";
        public const string sCODE_FORMAT_SPEC = "{0}";
        public const string sLENGTH_FORMAT_SPEC = "{0}";
        public const string sCOMPROG_KEYDATATRNSFR_AFFINITY_FORMAT_SPEC = "{0}";
        public const string DatatypeID = "{0}";
        public const string gsKey_17791 = "{0}";
        public const string INCREMENT_STRING_ZERO = "0";
        public const string UNIMPLEMENTED_IMEMBER = "Unimplemented interface member";
        /// <summary>
        /// Under the invariant culture 1234.5 gives "1,234.50" and 0.5 gives "0.50"; the grouping
        /// and decimal marks follow the culture used for formatting.
        /// </summary>
        public const string COMMA_SEPARATED_NUMERIC_FORMAT = "#,##0.00";

        /// <summary>
        /// Runs once, before the first access to a static field; an exception thrown here surfaces
        /// as TypeInitializationException, and later accesses to the type keep failing.
        /// </summary>
        static DATATYPECONSTANTS()
        {
            // If this lookup yields null, or text that cannot be read as a date, the parse on the
            // next line throws and type initialization fails.
            SYSTEM_BASEDATE = global::Resources.ResourceManager.GetString("DataTypeSYSTEM_BASEDATE");
            // Invariant culture makes the parse independent of the machine's regional settings, so
            // the resource text must be in a form the invariant culture reads.
            SYSTEM_BASEDATETIME = DateTime.Parse(SYSTEM_BASEDATE, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
