/*
 * Reads and deletes RFQ register data through the DataProviderBase helpers, each method naming a
 * database routine and filling its parameters in a lambda. The grid, its total count and the
 * report download share AddFilters. All three therefore send the same entity, plant, series, date,
 * master and supplier values, and only the grid adds paging.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class RFQRegisterDataProvider
    {
        /// <summary>
        /// PageNumber and PageSize go in before the filters; GetRFQGridTotalRecord sends the same
        /// filters without them, so its count is not tied to one page.
        /// </summary>
        public DataTable GetRFQRegisterData(RFQRegisterRequestContext obj) =>
            GetDataTable("GetRFQRegisterData", p => { p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); AddFilters(p, obj); });

        public int GetRFQGridTotalRecord(RFQRegisterRequestContext obj) =>
            Convert.ToInt32(ExecuteScalar("GetRFQGridTotalRecord", p => AddFilters(p, obj)));

        public DataTable GetRFQReportDownload(RFQRegisterRequestContext obj) =>
            GetDataTable("GetRFQReportDownload", p => AddFilters(p, obj));

        private static void AddFilters(MySqlConnector.MySqlParameterCollection p, RFQRegisterRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@SeriesId", obj.SeriesId); p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate); p.AddWithValue("@MasterId", obj.MasterId); p.AddWithValue("@SupplierId", obj.SupplierId);
        }

        public DataTable GetRFQItem(RFQRegisterRequestContext obj) =>
            GetDataTable("GetRFQItem", p => p.AddWithValue("@MasterId", obj.MasterId));

        /// <summary>
        /// Tables[0] the RFQ header, [1] its items, [2] its suppliers.
        /// </summary>
        public DataSet GetRFQRegisterGridDownload(RFQRegisterRequestContext obj) =>
            GetDataSet("GetRFQRegisterGridDownload", p => { p.AddWithValue("@MasterId", obj.MasterId); p.AddWithValue("@EntityId", obj.EntityId); });

        /// <summary>
        /// Task.FromResult runs the query synchronously before returning, so the task is already
        /// complete and a database exception reaches the caller directly instead of being stored in
        /// the task.
        /// </summary>
        public Task<DataTable> CheckQuotationPrepared(RFQRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckQuotationPrepared", p => p.AddWithValue("@MasterId", obj.MasterId)));

        public Task<int> DeleteRFQRegister(RFQRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteRFQRegister", p => { p.AddWithValue("@MasterId", obj.MasterId); p.AddWithValue("@UserId", obj.UserId); }));
    }
}
