/*
 * Fetches breakdown details for a report page as one table, synchronously through the base class's
 * GetDataTable.
 */
using System.Data;
using DAL.Models;

namespace DAL
{
    public partial class MaintenanceDataProvider
    {
        /// <summary>
        /// All six request fields are sent unchanged, and nothing here checks that IsMonthWise
        /// agrees with the from and to dates.
        /// </summary>
        public DataTable GetBreakDownDetails(BreakDownDetailsRequestContext breakDownDetailsRequestContext) =>
            GetDataTable("GetBreakDownDetails", p => { p.AddWithValue("@EntityId", breakDownDetailsRequestContext.EntityId); p.AddWithValue("@Parameter", breakDownDetailsRequestContext.Parameter); p.AddWithValue("@PageCode", breakDownDetailsRequestContext.PageCode); p.AddWithValue("@IsMonthWise", breakDownDetailsRequestContext.IsMonthWise); p.AddWithValue("@FromDate", breakDownDetailsRequestContext.FromDate); p.AddWithValue("@ToDate", breakDownDetailsRequestContext.ToDate); });
    }
}
