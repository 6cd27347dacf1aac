/*
 * Reads the indent register and short-closes an indent. The page, the count and the download all
 * take their filters from Filters, so they receive identical filter values; only the page query
 * adds PageNumber and PageSize, and the download procedure is sent none. The code and required-by
 * lookups send only the entity.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MaterialRequisitionRegisterDataProvider
    {
        public Task<DataTable> GetIndentData(MaterialRequisitionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetIndentData", p => Filters(p, obj, true)));

        /// <summary>
        /// A null scalar becomes 0 through Convert.ToInt32; DBNull throws.
        /// </summary>
        public Task<int> GetTotalRecords(MaterialRequisitionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("IndentTotalRecords", p => Filters(p, obj, false))));

        /// <summary>
        /// Seven parameters, like the count: the download is never paged here.
        /// </summary>
        public Task<DataTable> GetIndentDataForDownload(MaterialRequisitionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetIndentDataForDownload", p => Filters(p, obj, false)));

        public Task<DataTable> GetIndentCode(MaterialRequisitionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetIndentCode", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetRequiredBy(MaterialRequisitionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetRequiredBy", p => p.AddWithValue("@EntityId", obj.EntityId)));

        /// <summary>
        /// Closes the open indent MRID; returns the rows changed.
        /// </summary>
        public Task<int> ShortCloseIndent(MaterialRequisitionRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("ShortCloseIndent", p =>
            {
                p.AddWithValue("@MRID", obj.MRID);
                p.AddWithValue("@UserId", obj.UserId);
            }));

        private static void Filters(MySqlParameterCollection p, MaterialRequisitionRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@IndentCode", obj.IndentCode);
            p.AddWithValue("@RequiredBy", obj.RequiredBy);
            p.AddWithValue("@Status", obj.Status);
            // Example: a page request sends nine parameters, the count and the download seven; the
            // filters always come before the paging values.
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}
