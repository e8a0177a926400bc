/*
 * Extension helpers that turn a DataTable into typed objects, one new object per row, filling each
 * public property from the column of the same name. One helper returns a List and the other a
 * BindingList, and both use the same per-property logic. A separate quote-doubling helper serves
 * the services that build SQL text by concatenation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

namespace EDMSAPI
{
    public static class Helper
    {

        public static List<T> DataTableToList<T>(this DataTable table) where T : class, new()
        {

            // AsEnumerable throws on a null table, and the outer catch turns that into a null
            // result rather than an empty list. An empty table gives an empty list.
            try
            {
                List<T> list = new List<T>();

                foreach (var row in table.AsEnumerable())
                {
                    T obj = new T();

                    foreach (var prop in obj.GetType().GetProperties())
                    {
                        // A property with no column of its name makes the row indexer throw, and
                        // so does a value SetValue can't take. The empty catch swallows either
                        // failure and leaves that property at its default, so a partial match
                        // still yields one object per row.
                        try
                        {
                            PropertyInfo propertyInfo = obj.GetType().GetProperty(prop.Name);
                            if (row[prop.Name] is DBNull)
                            {
                                propertyInfo.SetValue(obj, DBNull.Value, null);
                            }
                            else
                            {
                                // Convert.ChangeType adapts the column's value to the property's
                                // type. For example, a decimal 5.0 read into an int property
                                // becomes 5.
                                propertyInfo.SetValue(obj, Convert.ChangeType(row[prop.Name], propertyInfo.PropertyType), null);
                            }

                        }
                        catch
                        {
                        }
                    }

                    list.Add(obj);
                }
                return list;
            }
            catch
            {
                return null;
            }

        }


        /// <summary>
        /// Same mapping as DataTableToList, but it fills a BindingList, which raises ListChanged
        /// events when items are later added or removed.
        /// </summary>
        public static BindingList<T> DataTableToBindingList<T>(this DataTable table) where T : class , new()
        {

            try

            {
                BindingList<T> list = new BindingList<T>();

                foreach (var row in table.AsEnumerable())

                {

                    T obj = new T();

                    foreach (var prop in obj.GetType().GetProperties())

                    {
                        try
                        {
                            PropertyInfo propertyInfo = obj.GetType().GetProperty(prop.Name);

                            if (row[prop.Name] is DBNull)
                            {
                                propertyInfo.SetValue(obj, DBNull.Value, null);
                            }
                            else
                            {
                                propertyInfo.SetValue(obj, Convert.ChangeType(row[prop.Name], propertyInfo.PropertyType), null);

                            }
                        }
                        catch
                        {

                        }
                     }

                    list.Add(obj);

                }
                return list;
            }
            catch
            {
                return null;
            }
          
        }

        // Doubles single quotes so a value can sit inside a quoted SQL literal
        public static string EscapeSql(object value)
        {
            // For example, A'B becomes A''B. A null value stays null, and string concatenation
            // then treats it as empty.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

 
    }
}
