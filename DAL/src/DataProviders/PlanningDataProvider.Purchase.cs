/*
 * Procurement register reads, the download data of one procurement and its delete, keyed by date
 * range or procurement id.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class PlanningDataProvider
    {
        /// <summary>
        /// PageNumber and PageSize go straight to the procedure, which does the paging; this call
        /// returns no total count.
        /// </summary>
        public DataTable GetProcurementRegisterDataList(DateTime startDate, DateTime endDate, int entityId, int pageNumber, int pageSize) =>
            GetDataTable("GetProcurementRegisterDataList", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); });

        public DataTable GetProcurementDownloadData(Guid procurementMstID) =>
            GetDataTable("GetProcurementDownloadData", p => p.AddWithValue("@ProcurementMstID", procurementMstID));

        public int DeleteProcurementData(Guid procurementMstID) =>
            ExecuteNonQuery("DeleteProcurementData", p => p.AddWithValue("@ProcurementMstID", procurementMstID));
    }
}
