/*
 * Maps each DataRow of a table to a new T by matching column names to T's public property names
 * and converting each cell to the property's type. Property metadata is gathered once before the
 * row loop, then each row builds one object that is added to the result in row order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;

namespace synoNor.Common.Extension
{
    public static class DataTableExtension
    {
        public static List<T> DataTableToList<T>(this DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            // Unwrapping Nullable lets a property such as int? convert to int, because
            // Convert.ChangeType cannot target Nullable<int> directly.
            var typeProperties = typeof(T).GetProperties().Select(propertyInfo => new
            {
                PropertyInfo = propertyInfo,
                Type = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType
            }).ToList();

            foreach (var row in table.Rows.Cast<DataRow>())
            {
                T obj = new T();
                foreach (var typeProperty in typeProperties)
                {
                    // Properties with no same-named column are skipped and keep whatever value new
                    // T() gave them.
                    if (table.Columns.Contains(typeProperty.PropertyInfo.Name))
                    {
                        var value = row[typeProperty.PropertyInfo.Name];
                        // DBNull becomes null; enums accept either a name, so "Active" goes
                        // through Enum.Parse, or a number, so a stored 2 is first converted to the
                        // enum's underlying type and then turned into the enum value by
                        // Enum.ToObject; every other type goes through Convert.ChangeType.
                        var convertedValue = value != null && !DBNull.Value.Equals(value)
                            ? (!typeProperty.Type.IsEnum ? Convert.ChangeType(value, typeProperty.Type)
                                : value is string ? Enum.Parse(typeProperty.Type, (string)value)
                                : Enum.ToObject(typeProperty.Type, Convert.ChangeType(value, Enum.GetUnderlyingType(typeProperty.Type))))
                            : null;

                        typeProperty.PropertyInfo.SetValue(obj, convertedValue, null);
                    }
                }
                list.Add(obj);
            }

            return list;
        }
    }
}
