/*
 * Casting purchase inward queries: series and combo lists, a filtered search with its count and
 * download, series and challan checks, and heat details for one inward. Search, count and download
 * all bind the same eight filters through Filters. Filters adds paging only when asked, so the
 * count and the download cover every row the search pages through.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CastingPurchaseInwardDataProvider
    {
        public Task<DataTable> GetSeries(CastingPurchaseInwadRequestContext obj) =>
            Task.FromResult(GetDataTable("CastingPurchaseInwardGetSeries", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> SearchingAllDataforCastingPurchase(CastingPurchaseInwadRequestContext obj) =>
            Task.FromResult(GetDataTable("SearchingAllDataforCastingPurchase", p => Filters(p, obj, true)));

        /// <summary>
        /// Passes paged as false, so the count sees the search's filters without page limits.
        /// Convert.ToInt32 maps a null scalar to 0.
        /// </summary>
        public Task<int> GetTotalRecordsforCastingPurchase(CastingPurchaseInwadRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalRecordsforCastingPurchase", p => Filters(p, obj, false))));

        /// <summary>
        /// Also unpaged, so the download returns every matching row rather than one page.
        /// </summary>
        public Task<DataTable> DownloadCastingPurchaseInward(CastingPurchaseInwadRequestContext obj) =>
            Task.FromResult(GetDataTable("DownloadCastingPurchaseInward", p => Filters(p, obj, false)));

        /// <summary>
        /// This check and the challan check below return the raw scalar as an int; what a non-zero
        /// value means is left to callers.
        /// </summary>
        public Task<int> CheckForSeriesSalesReturorNot(CastingPurchaseInwadRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckForSeriesSalesReturorNot", p => p.AddWithValue("@SeriesId", obj.SeriesId))));

        public Task<int> CheckForChallanNoDoneReturnToCustomer(CastingPurchaseInwadRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckForChallanNoDoneReturnToCustomer", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@ChallanNo", obj.ChallanNo);
            })));

        /// <summary>
        /// Sends supplier and invoice number within the entity, and returns a table rather than a
        /// count.
        /// </summary>
        public Task<DataTable> CheckPurchaseInvoiceForInward(CastingPurchaseInwadRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckPurchaseInvoiceForInward", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@SupplierId", obj.SupplierId);
                p.AddWithValue("@InvoiceNo", obj.InvoiceNo);
            }));

        public Task<DataTable> FillCombo(CastingPurchaseInwadRequestContext obj) =>
            Task.FromResult(GetDataTable("CastingPurchaseInwardFillCombo", p =>
            {
                p.AddWithValue("@Flag", obj.Flag);
                p.AddWithValue("@EntityId", obj.EntityId);
            }));

        public Task<DataTable> GetCastingInwardHeatDetails(CastingPurchaseInwadRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingInwardHeatDetails", p => p.AddWithValue("@InwardId", obj.InwardId)));

        private static void Filters(MySqlParameterCollection p, CastingPurchaseInwadRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@SeriesId", obj.SeriesId);
            p.AddWithValue("@SupplierId", obj.SupplierId);
            p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@ChallanNo", obj.ChallanNo);
            // Only SearchingAllDataforCastingPurchase passes true. For example, with PageNumber 2
            // and PageSize 50 both are bound, while the count and the download omit them.
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}
