/*
 * Serves the supplier quotation register: quote numbers, a paged quotation list with its total,
 * and the items of one quotation. The page and total queries both call AddFilters, so they apply
 * the same entity, quotation, supplier and date filters.
 */
using System;
using System.Data;
using DAL.Models.Request;

namespace DAL
{
    public partial class SupplierQuotationRegisterDataProvider
    {
        public DataTable GetAllQuoteNo(SupplierQuotationRegisterRequestContext obj) =>
            GetDataTable("GetAllQuoteNo", p => p.AddWithValue("@EntityId", obj.EntityId));

        /// <summary>
        /// The paging values go first, then the filters shared with the total count.
        /// </summary>
        public DataTable GetQuotationData(SupplierQuotationRegisterRequestContext obj) =>
            GetDataTable("GetQuotationData", p => { p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); AddFilters(p, obj); });

        /// <summary>
        /// Returned synchronously without a task. A null scalar converts to 0.
        /// </summary>
        public int GetQuotationRegisterTotalRecords(SupplierQuotationRegisterRequestContext obj) =>
            Convert.ToInt32(ExecuteScalar("GetQuotationRegisterTotalRecords", p => AddFilters(p, obj)));

        /// <summary>
        /// A change here applies to both the page and its total, keeping them consistent.
        /// </summary>
        private static void AddFilters(MySqlConnector.MySqlParameterCollection p, SupplierQuotationRegisterRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@QuotationId", obj.QuotationId); p.AddWithValue("@SupplierId", obj.SupplierId); p.AddWithValue("@FromDate", obj.FromDate); p.AddWithValue("@ToDate", obj.ToDate);
        }

        public DataTable GetQuotationItem(SupplierQuotationRegisterRequestContext obj) =>
            GetDataTable("GetQuotationItem", p => p.AddWithValue("@QuotationId", obj.QuotationId));
    }
}
