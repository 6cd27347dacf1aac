using System.Collections.Generic;
using System.Data;
using synoNor.Common.Extension;

namespace CommonUtilities
{
    public static class SQLExtensions
    {
        /// <summary>
        /// Maps each row to a T by column name.
        /// </summary>
        public static List<T> ToList<T>(DataTable table) where T : new()
        {
            return table.DataTableToList<T>();
        }
    }
}
