/*
 * Looks up item codes, filtered by the same item values as item names.
 */
using System.Data;
using DAL.Models;

namespace DAL
{
    public partial class ItemDataProvider
    {
        public DataTable GetItemCode(ItemRequestContext obj) =>
            GetDataTable("GetItemCode", p => AddItemFilters(p, obj));
    }
}
