/*
 * Serves the job-work rate contract register: a paged list, its total count and a full download
 * share the ten filters built by AddRateContractFilters, while the pending register takes only
 * entity, plant and page name. The paged call alone adds @PageNumber, @PageSize and @InitialLoad
 * ahead of the shared filters.
 */
using System;
using System.Data;
using MySqlConnector;

namespace DAL
{
    public partial class JobWorkDataProvider
    {
        public DataTable GetRateContractDetails(int pageNumber, int pageSize, int initialLoad, Guid supplierId, Guid processId, string castingName, Guid castingId, bool isAll, bool block, int entityId, string plantId, string psPageName, int bomId) =>
            GetDataTable("GetRateContractDetails", p =>
            {
                p.AddWithValue("@PageNumber", pageNumber);
                p.AddWithValue("@PageSize", pageSize);
                // Unlike the job-out and job-return registers, here the initial-load flag is bound
                // and reaches the query.
                p.AddWithValue("@InitialLoad", initialLoad);
                AddRateContractFilters(p, supplierId, processId, castingName, castingId, isAll, block, entityId, plantId, psPageName, bomId);
            });

        /// <summary>
        /// Count for the same ten filters without paging; a null scalar gives 0 and DBNull throws,
        /// as with Convert.ToInt32 elsewhere.
        /// </summary>
        public int GetRateContractDetailsTotalRecords(Guid supplierId, Guid processId, string castingName, Guid castingId, bool isAll, bool block, int entityId, string plantId, string psPageName, int bomId) =>
            Convert.ToInt32(ExecuteScalar("GetRateContractDetailsTotalRecords", p => AddRateContractFilters(p, supplierId, processId, castingName, castingId, isAll, block, entityId, plantId, psPageName, bomId)));

        public DataTable GetRateContractDetailsDownload(Guid supplierId, Guid processId, string castingName, Guid castingId, bool isAll, bool block, int entityId, string plantId, string psPageName, int bomId) =>
            GetDataTable("GetRateContractDetailsDownload", p => AddRateContractFilters(p, supplierId, processId, castingName, castingId, isAll, block, entityId, plantId, psPageName, bomId));

        public DataTable GetPendingRateContractRegister(int entityId, string plantId, string pageName) =>
            GetDataTable("GetPendingRateContractRegister", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@PageName", pageName);
            });

        private static void AddRateContractFilters(MySqlParameterCollection p, Guid supplierId, Guid processId, string castingName, Guid castingId, bool isAll, bool block, int entityId, string plantId, string psPageName, int bomId)
        {
            p.AddWithValue("@SupplierId", supplierId);
            p.AddWithValue("@ProcessId", processId);
            p.AddWithValue("@CastingName", castingName);
            p.AddWithValue("@CastingId", castingId);
            p.AddWithValue("@IsAll", isAll);
            p.AddWithValue("@Block", block);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
            // psPageName is bound under the name @PageName, the same name
            // GetPendingRateContractRegister uses for its pageName.
            p.AddWithValue("@PageName", psPageName);
            p.AddWithValue("@BOMId", bomId);
        }
    }
}
