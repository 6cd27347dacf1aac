/*
 * Reads dispatch data for transfers between plants and for rejected castings in a dispatch. The
 * paged grid and its total count build their shared filter through AddDispatchFilters, so both
 * send the same customer, casting, date, plant and heat values. Only the grid adds InitialLoad,
 * IsCustomerCode and paging. These overloads differ from the same-named methods in
 * SalesDataProvider.Reports by four extra plant and heat parameters.
 */
using System;
using System.Data;
using MySqlConnector;

namespace DAL
{
    public partial class SalesDataProvider
    {
        /// <summary>Dispatch register rows (one page); the plant and heat filters pick out transfers between plants.</summary>
        public DataTable GetDispatchRecords(int initialLoad, int pageNumber, int pageSize, Guid customerId, Guid castingId, int dispatchId, string challanNo, string castingName,
            int seriesId, DateTime dateFrom, DateTime dateTo, bool isExport, bool isCustomerCode, int entityId, string plantIdString, string pageName, bool isCancel,
            int condOfSupply, Guid purchaseItemId, string itemName, int isProforma, int fromPlant, int toPlant, string heatNo, string heatCode) =>
            GetDataTable("GetInterplantDispatchRecords", p =>
            {
                // isCustomerCode and initialLoad stay out of AddDispatchFilters because the count
                // method takes neither; they and the paging values are added after it.
                AddDispatchFilters(p, customerId, castingId, dispatchId, challanNo, castingName, seriesId, dateFrom, dateTo, isExport, entityId, plantIdString, pageName, isCancel,
                    condOfSupply, purchaseItemId, itemName, isProforma, fromPlant, toPlant, heatNo, heatCode);
                // PageNumber and PageSize are the last values added, and the count method sends
                // none of the four values on these two lines.
                p.AddWithValue("@InitialLoad", initialLoad); p.AddWithValue("@IsCustomerCode", isCustomerCode);
                p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize);
            });

        /// <summary>
        /// Overload resolution tells this apart from the 17-parameter Reports variant by fromPlant,
        /// toPlant, heatNo and heatCode; Convert.ToInt32 gives 0 for a null scalar and throws on
        /// DBNull.
        /// </summary>
        public int GetDispatchTotalRecordsCount(Guid customerId, Guid castingId, int dispatchId, string challanNo, string castingName, int seriesId, DateTime dateFrom, DateTime dateTo,
            bool isExport, int entityId, string plantIdString, string pageName, bool isCancel, int condOfSupply, Guid purchaseItemId, string itemName, int isProforma,
            int fromPlant, int toPlant, string heatNo, string heatCode) =>
            Convert.ToInt32(ExecuteScalar("GetInterplantDispatchTotalRecordsCount", p => AddDispatchFilters(p, customerId, castingId, dispatchId, challanNo, castingName, seriesId, dateFrom, dateTo,
                isExport, entityId, plantIdString, pageName, isCancel, condOfSupply, purchaseItemId, itemName, isProforma, fromPlant, toPlant, heatNo, heatCode)));

        /// <summary>Dispatch rows with their items for download; type "Transfer" keeps the transfers between plants.</summary>
        public DataTable DispatchDownloadReport(int dispatchId, int entityId, int seriesId, Guid castingId, string castingName, DateTime dateFrom, DateTime dateTo, string type,
            int fromPlant, int toPlant, string heatNo, string heatCode) =>
            GetDataTable("DispatchDownloadReport", p =>
            {
                // Unlike the grid, the download takes no customer, challan or paging values but
                // keeps the plant and heat filters.
                p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@Type", type);
                p.AddWithValue("@FromPlant", fromPlant); p.AddWithValue("@ToPlant", toPlant); p.AddWithValue("@HeatNo", heatNo); p.AddWithValue("@HeatCode", heatCode);
            });

        /// <summary>Rejected castings among the dispatch's items (heats with rejection entries).</summary>
        public DataTable GetRejDispatchRecords(int entityId, int dispatchId) =>
            GetDataTable("GetRejDispatchRecords", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@DispatchId", dispatchId); });

        private static void AddDispatchFilters(MySqlParameterCollection p, Guid customerId, Guid castingId, int dispatchId, string challanNo, string castingName, int seriesId,
            DateTime dateFrom, DateTime dateTo, bool isExport, int entityId, string plantIdString, string pageName, bool isCancel, int condOfSupply, Guid purchaseItemId,
            string itemName, int isProforma, int fromPlant, int toPlant, string heatNo, string heatCode)
        {
            p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@ChallanNo", challanNo);
            p.AddWithValue("@CastingName", castingName); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo);
            p.AddWithValue("@IsExport", isExport); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantIdString); p.AddWithValue("@PageName", pageName);
            p.AddWithValue("@IsCancel", isCancel); p.AddWithValue("@CondOfSupply", condOfSupply); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@ItemName", itemName);
            p.AddWithValue("@IsProforma", isProforma); p.AddWithValue("@FromPlant", fromPlant); p.AddWithValue("@ToPlant", toPlant); p.AddWithValue("@HeatNo", heatNo);
            p.AddWithValue("@HeatCode", heatCode);
        }

    }
}
