using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace synoNor.Common
{
    /// <summary>
    /// Turns request lists into the tables the data providers take.
    /// </summary>
    public static class ApplicationHelper
    {
        /// <summary>
        /// One column per public property of T (nullable types by their underlying type), one row per item.
        /// </summary>
        public static DataTable ToDataTable<T>(IEnumerable<T> items)
        {
            var table = new DataTable(typeof(T).Name);
            var properties = typeof(T).GetProperties();
            foreach (var property in properties)
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            foreach (var item in items ?? Enumerable.Empty<T>())
                table.Rows.Add(properties.Select(p => p.GetValue(item) ?? DBNull.Value).ToArray());
            return table;
        }

        /// <summary>
        /// Drops the rows whose every value is null or blank.
        /// </summary>
        public static DataTable RemoveBlankDataTable(DataTable table)
        {
            if (table == null)
                return null;
            foreach (var row in table.Rows.Cast<DataRow>().ToList())
                if (row.ItemArray.All(value => string.IsNullOrWhiteSpace(Convert.ToString(value))))
                    table.Rows.Remove(row);
            return table;
        }
    }
}
