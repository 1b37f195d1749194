using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace BriraVex
{
    public static class EntityFunctionCode
    {
        /// <summary>
        /// A table with a column per public property of T (a nullable property as its underlying
        /// type) and a row per item; null values become DBNull.
        /// </summary>
        public static DataTable EntityToDataTable<T>(this IEnumerable<T> items)
        {
            DataTable ldtbl = new DataTable();
            PropertyInfo[] lProperties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo lProperty in lProperties)
            {
                ldtbl.Columns.Add(lProperty.Name, Nullable.GetUnderlyingType(lProperty.PropertyType) ?? lProperty.PropertyType);
            }

            foreach (T lItem in items)
            {
                DataRow ldr = ldtbl.NewRow();
                foreach (PropertyInfo lProperty in lProperties)
                {
                    ldr[lProperty.Name] = lProperty.GetValue(lItem, null) ?? DBNull.Value;
                }
                ldtbl.Rows.Add(ldr);
            }
            return ldtbl;
        }
    }
}
