using System.Collections.Generic;
using System.Data;
using System.Linq;
using synoNor.Common;
using synoNor.Common.Extension;
using synoNor.Common.Helper;

namespace synoNor
{
    /// <summary>
    /// Extension methods the whole program shares.
    /// </summary>
    public static class DotNetExtensions
    {
        /// <summary>
        /// Decrypts a value written by EncryptionDecryptionHelper; an empty key takes the helper's own.
        /// </summary>
        public static string Decrypt(this string input, string key = "")
        {
            return EncryptionDecryptionHelper.DecryptData(input, key);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrEmpty(this DataTable table)
        {
            return table == null || table.Rows.Count == 0;
        }

        public static bool IsNullOrEmpty<T>(this ICollection<T> collection)
        {
            return collection == null || collection.Count == 0;
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        public static DataTable ToDataTable<T>(this IEnumerable<T> items)
        {
            return ApplicationHelper.ToDataTable(items);
        }

        /// <summary>
        /// Maps each row to a T by column name, as DataTableToList does.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table) where T : new()
        {
            return table.DataTableToList<T>();
        }
    }
}
