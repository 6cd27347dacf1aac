/*
 * Returns shared lookup tables: the rows of a named group, and the order-wise flag for pending
 * production, which takes no parameters.
 */
using System.Data;

namespace DAL
{
    public partial class CommonDataProvider
    {
        public DataTable GetCommonDataTable(string groupName) =>
            GetDataTable("GetCommonDataTable", p => { p.AddWithValue("@GroupName", groupName); });

        public DataTable GetOrderWiseFlagForPendingProduction() =>
            GetDataTable("GetOrderWiseFlagForPendingProduction");
    }
}
