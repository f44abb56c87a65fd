/*
 * Builds a SQL-style LIKE filter text and a display label for a column, using a type-to-FilterType
 * map in the shared static ConvertibleType. Callers register entries there first; unregistered
 * types fall back to string with no symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


/* 
 * 自定义的类型转换
 */
namespace ControlLibrary
{
    public static class FilterHelper
    {
        /// <summary>
        /// The second slot receives the FullName of the mapped Type, not a search value.
        /// </summary>
        readonly static string pattern = "({0} like '%' + '{1}' + '%')";   
        public static IDictionary<Type,FilterType> ConvertibleType { get; set; }//静态类型可转换 

        static FilterHelper() {          
            ConvertibleType = new Dictionary<Type, FilterType>();
        }

        //筛选string
        public static string GetFilterString(string columnName, Type type)
        {     
            FilterType e;
            ConvertibleType.TryGetValue(type, out e);
            // With no entry, "Name" gives "(Name like '%' + 'System.String' + '%')".
            if (e == null)
                e = new FilterType(typeof(string));
            if (e.FilterSymbol == '\0')
                return string.Concat(string.Format(pattern, columnName, e.Type.FullName), "");
            // The symbol is appended twice, so '#' gives "...'%')##".
            return string.Concat(string.Format(pattern, columnName, e.Type.FullName), "", e.FilterSymbol, "", e.FilterSymbol);
        }
        //获得显示string
        public static string DisplayFilterString(string columnName, Type type)
        {
            FilterType e;
            // Unlike GetFilterString, an unregistered type adds nothing to the column name.
            if (!ConvertibleType.TryGetValue(type, out e) || e.FilterSymbol == '\0')
                return string.Concat(columnName, "");
            return string.Concat(columnName, "", e.FilterSymbol, "", e.FilterSymbol);
        }
    }

    public class FilterType
    {
        public Type Type { get; set; }  //转换成什么类型
        public char FilterSymbol { get; set; } //拼接SqlString用的符号

        public FilterType(Type type, char sym)
        {
            this.Type = type;
            this.FilterSymbol = sym;
        }
        /// <summary>
        /// FilterSymbol stays '\0', which both helpers treat as "no symbol".
        /// </summary>
        public FilterType(Type type)
        {
            this.Type = type;
        }
    }
}
