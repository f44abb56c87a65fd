/*
 * Builds DataTable columns from a type's public properties by reflection, fills rows from objects,
 * and wraps row and column edits in locks on the table. InitializeDataColumns calls
 * GetMembersToDisplay, which walks the type's properties and makes one DataColumn per displayable
 * property, storing its dotted member path under the COLUMNNAME extended property. The columns are
 * sorted and added. FillDataRow later reads each column's stored path and passes it to GetValue,
 * which follows the same chain of properties or fields on an object to get the cell value. The
 * add, remove and fetch helpers lock on the DataTable instance, so they only block each other and
 * other code that locks that same table.
 */
using System;
using Microsoft.VisualBasic;
using System.Collections;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Messaging;
using System.Management;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Data;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Security.Principal;
using System.Security.Permissions;
using System.Security;
using System.Net.Mail;

namespace Common
{
    ///<remarks>This Class is used to manupilate DataTable
    ///</remarks>
    public class DataTableManupilator
    {
        /// <summary>
        /// Key under which each generated column stores its dotted member path; FillDataRow skips
        /// any column that lacks it.
        /// </summary>
        private const string COLUMNNAME = "ColumnName";
        #region Define Public static methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddRow(DataRow dataRow, DataTable datatable)
        {
            lock (datatable)
            {
                datatable.Rows.Add(dataRow);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddRows(DataRow[] dataRows, DataTable datatable)
        {
            foreach (DataRow row in dataRows)
            {
                // The lock is taken once per row rather than around the whole loop, so other code
                // locking the same table can run between two added rows.
                lock (datatable)
                {
                    datatable.Rows.Add(row);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddColumn(string column, DataTable datatable)
        {
            lock (datatable)
            {
                datatable.Columns.Add(column);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddColumn(DataColumn column, DataTable datatable)
        {
            lock (datatable)
            {
                datatable.Columns.Add(column);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddColumns(string[] columns, DataTable datatable)
        {
            lock (datatable)
            {
                // The lock covers the whole loop, but a failing Add, such as a duplicate column
                // name, leaves the columns added before it in the table.
                foreach (string column in columns)
                {
                    datatable.Columns.Add(column);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddColumns(DataColumn[] columns, DataTable datatable)
        {
            lock (datatable)
            {
                foreach (DataColumn column in columns)
                {
                    datatable.Columns.Add(column);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveRow(DataRow dataRow, DataTable datatable)
        {
            lock (datatable)
            {
                datatable.Rows.Remove(dataRow);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataRow FetchDataRow(DataTable datatable, NameValuePair filter)


        {
            NameValuePair[] filters;

            // Wraps the single filter in a one-element array so the multi-filter overload does the
            // search.
            filters = new NameValuePair[] { filter };

            return FetchDataRow(datatable, filters);



        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataRow FetchDataRow(DataTable datatable, NameValuePair[] filters)
        {
            lock (datatable)
            {
                // Returns the first row whose cells match every filter. Cells are compared with
                // object.Equals on the boxed values, so types must agree: an int cell holding 5
                // does not equal a long filter value 5. A filter name that is not a column makes
                // the row indexer throw.
                foreach (DataRow resultedDataRow in datatable.Rows)
                {
                    MultiBoolean tempMb;

                    tempMb = new MultiBoolean(filters.Length);
                    foreach (NameValuePair nvp in filters)
                    {
                        if (resultedDataRow[nvp.Name].Equals(nvp.Value))
                        {
                            tempMb.Set(true);
                        }
                        else
                        {
                            tempMb.Set(false);
                        }
                    }
                    if (tempMb.IsAllTrue)
                    {
                        return resultedDataRow;
                    }
                }
                // Reached when no row matches, including when the table has no rows.
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeDataColumns(DataTable datatable, Type type)
        {
            ArrayList columnInfoHolderArray = new ArrayList();
            // Works as a stack of property names. GetMembersToDisplay joins it with dots to form
            // each column's member path.
            ArrayList strArray = new ArrayList();

            GetMembersToDisplay(type, columnInfoHolderArray, strArray);

            // ArrayList.Sort uses ColumnInfoHolder's own comparison, so the final column order
            // comes from that type and not from the order properties were found.
            columnInfoHolderArray.Sort();

            foreach (ColumnInfoHolder columnInfoHolder in columnInfoHolderArray)
            {
                AddColumn(columnInfoHolder.Column, datatable);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetMembersToDisplay(Type type, ArrayList list, ArrayList stringArr)
        {
            PropertyInfo[] properties;
            int count;
            PropertyInfo prop;
            string columnS = "";
            object[] attrs;
            PropertyUsageAttribute att = null;
            Type nestedType;
            int pos;
            DataColumn column;
            string[] columnArray;
            string spProps;
            ColumnInfoHolder columnInfoHolder;
            DataColumn secondColumn;
            string[] spArr;
            string propsJoin;
            ColumnInfoHolder columnInfoHolder1;


            properties = type.GetProperties();
            // Indices start at the number of columns already collected, so a nested call numbers
            // its columns after the ones the outer call has already added.
            count = list.Count;

            foreach (PropertyInfo currentProperty in properties)
            {
                prop = currentProperty;
                // Pushes this property onto the path before the property is handled. The path is
                // popped after it is handled. For a property Address marked nested whose type has
                // City, the City column gets the path "Address.City".
                stringArr.Add(prop.Name);
                attrs = (object[])prop.GetCustomAttributes(typeof(PropertyUsageAttribute), false);

                if (attrs.Length > 0)
                {
                    att = (PropertyUsageAttribute)attrs[0];
                    nestedType = prop.PropertyType;

                    // A nested property gets no column of its own. Its type's properties are
                    // collected instead, with this property's name as their path prefix.
                    if (att.IsNested == true)
                    {
                        GetMembersToDisplay(nestedType, list, stringArr);
                    }
                    else if (att.IgnoreStatus == false)
                    {
                        // The column is named after the attribute's display text, not the property
                        // name. Two properties with the same text would make AddColumn throw on
                        // the duplicate name.
                        columnS = (string)att.FetchTextToDisplay(prop);
                        pos = att.Position;
                        column = new DataColumn();
                        column.Caption = columnS;
                        column.ColumnName = columnS;
                        column.DataType = prop.PropertyType;

                        if (att.Hidden == true)
                        {
                            // A Hidden mapping keeps the column in the table and only leaves it
                            // out of XML output.
                            column.ColumnMapping = MappingType.Hidden;
                        }

                        columnArray = new string[stringArr.Count];
                        stringArr.CopyTo(columnArray);
                        spProps = string.Join(".", columnArray);
                        column.ExtendedProperties.Add(COLUMNNAME, spProps);
                        columnInfoHolder = new ColumnInfoHolder(column, count);

                        // A Position of -1 keeps the index in which the property was found.
                        if (pos != -1)
                        {
                            columnInfoHolder.Position = pos;
                        }

                        list.Add(columnInfoHolder);
                        count++;
                    }
                }
                else
                {
                    // A property without the attribute always gets a column named after the
                    // property and is never recursed into.
                    secondColumn = new DataColumn();
                    secondColumn.Caption = prop.Name;
                    secondColumn.ColumnName = prop.Name;
                    secondColumn.DataType = prop.PropertyType;
                    spArr = new string[stringArr.Count];
                    stringArr.CopyTo(spArr);
                    propsJoin = string.Join(".", spArr);
                    secondColumn.ExtendedProperties.Add(COLUMNNAME, propsJoin);
                    columnInfoHolder1 = new ColumnInfoHolder(secondColumn, count);
                    list.Add(columnInfoHolder1);
                    count++;
                }

                // Pops the path by removing the last occurrence of the name. In a path such as
                // "Item.Item", this removes the deeper entry.
                if (stringArr.LastIndexOf(prop.Name) != -1)
                {
                    stringArr.RemoveAt(stringArr.LastIndexOf(prop.Name));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillDataRow(object o, DataRow dataRow, Type type)
        {
            // A null object or row makes this a no-op instead of an error.
            if (dataRow == null || o == null)
            {
                return;
            }

            lock (dataRow.Table)
            {
                foreach (DataColumn column in dataRow.Table.Columns)
                {
                    // Only columns made by GetMembersToDisplay carry this path; any other columns
                    // are left untouched.
                    object fieldInfo = column.ExtendedProperties[COLUMNNAME];

                    if (fieldInfo == null)
                        continue;

                    object tempValue;

                    tempValue = GetValue(fieldInfo.ToString(), o);

                    // A null member value is skipped, so the cell keeps whatever it held before
                    // rather than being set to DBNull.
                    if (tempValue == null)
                        continue;

                    dataRow[(string)column.ColumnName] = tempValue;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetValue(string FieldInfo, object infoVal)
        {
            string[] properties;
            Type currentType;
            MemberInfo[] memberInfoArray;
            PropertyInfo propClass;
            FieldInfo fieldInfo;
            int pp;

            // Walks the dotted path one segment at a time. At each step infoVal is replaced by the
            // value of the named property or field on the current object.
            properties = FieldInfo.Split('.');

            for (pp = 0; pp < properties.Length; pp++)
            {
                // A null part-way along the path, such as a null Address in "Address.City", ends
                // the walk with null.
                if (infoVal == null)
                {
                    return null;
                }

                currentType = infoVal.GetType();
                memberInfoArray = currentType.GetMember(properties[pp].ToString());

                for (int xx = 0; xx < memberInfoArray.Length; xx++)
                {

                    // Only an exact name match with a property or a field is read. Any other kind
                    // of member returned by GetMember, such as a method, is passed over.
                    if (memberInfoArray[xx].Name == properties[pp].ToString())
                    {
                        if (memberInfoArray[xx].MemberType == MemberTypes.Property)
                        {
                            propClass = currentType.GetProperty(properties[pp].ToString());
                            infoVal = propClass.GetValue(infoVal, null);
                        }
                        else if (memberInfoArray[xx].MemberType == MemberTypes.Field)
                        {
                            fieldInfo = currentType.GetField(properties[pp].ToString());
                            infoVal = fieldInfo.GetValue(infoVal);
                        }
                    }

                }
            }


            // After the last segment this is the leaf value. For "Address.City" it is the City
            // value of the object's Address.
            return infoVal;
        }

        #endregion
    }
}
