/*
 * Supplies order-number filter lists for a page within an entity, plant and date range, plus a
 * name list that takes no parameters. All three order lookups send the same five parameters
 * through AddOrderNoFilters.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class CommonDataProvider
    {
        public DataTable GetOtherName() => GetDataTable("GetOtherName");

        /// <summary>
        /// Takes the dates right after pageName, while GetReforderNo and GetOANo take them last;
        /// all three hand the values to AddOrderNoFilters in one fixed order.
        /// </summary>
        public DataTable GetOANoFilter(string pageName, DateTime startDate, DateTime endDate, int entityId, string plantId) =>
            GetDataTable("GetOANoFilter", p => AddOrderNoFilters(p, pageName, entityId, plantId, startDate, endDate));

        public DataTable GetReforderNo(string pageName, int entityId, string plantId, DateTime startDate, DateTime endDate) =>
            GetDataTable("GetReforderNo", p => AddOrderNoFilters(p, pageName, entityId, plantId, startDate, endDate));

        public DataTable GetOANo(string pageName, int entityId, string plantId, DateTime startDate, DateTime endDate) =>
            GetDataTable("GetOANo", p => AddOrderNoFilters(p, pageName, entityId, plantId, startDate, endDate));

        private static void AddOrderNoFilters(MySqlConnector.MySqlParameterCollection p, string pageName, int entityId, string plantId, DateTime startDate, DateTime endDate)
        {
            p.AddWithValue("@PageName", pageName);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
            p.AddWithValue("@StartDate", startDate);
            p.AddWithValue("@EndDate", endDate);
        }
    }
}
