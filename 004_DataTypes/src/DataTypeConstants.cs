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
        public static string SYSTEM_BASEDATE;
        public static DateTime SYSTEM_BASEDATETIME;

        /// <summary>
        /// Both base date fields are filled once, on first use of this class, from the resource
        /// entry. If the text does not parse as a date, that first use throws a
        /// TypeInitializationException.
        /// </summary>
        static DATATYPECONSTANTS()
        {
            SYSTEM_BASEDATE = global::Resources.ResourceManager.GetString("DataTypeSYSTEM_BASEDATE");
            SYSTEM_BASEDATETIME = DateTime.Parse(SYSTEM_BASEDATE);
        }
    }
}
