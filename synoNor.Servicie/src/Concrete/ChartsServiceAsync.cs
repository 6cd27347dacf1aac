/*
 * Serves dashboard and chart data for sales, purchase, production and rejection views by passing
 * parameters on to the sales, purchase and production data providers or to the generic query
 * service. Results come back in three shapes: DataTables mapped to typed response lists,
 * DataTables or DataSets flattened into lists of column-name-to-value dictionaries, and typed
 * results from the providers' async generic queries. Methods that call synchronous provider
 * methods finish all database work before returning and wrap the result with Task.FromResult, so
 * they block the calling thread. The service keeps no state beyond its injected providers, so its
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using synoNor.Servicie.Interface;
using synoNor.Repository;
using AutoMapper;
using CommonUtilities;
using DAL;
using System.Data;
using synoNor.Common;
using synoNor.Db;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class ChartsServiceAsync : ServiceBase, IChartsServiceAsync
    {
        IGenericQueryServiceAsync _QueryService;
        SalesDataProvider _SalesDataProvider;
        PurchaseDataProvider _PurchaseDataProvider;
        ProductionDataProvider _ProductionDataProvider;


        ///<summary>
        /// Constructor
        ///</summary>
        public ChartsServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, SalesDataProvider salesDataProvider, PurchaseDataProvider purchaseDataProvider, ProductionDataProvider productionDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _SalesDataProvider = salesDataProvider;
            _PurchaseDataProvider = purchaseDataProvider;
            _ProductionDataProvider = productionDataProvider;
        }
        public async Task<IEnumerable<ClsSalesAmountTrendChart>> SalesAmountTrendChart(long entityId, string plantId)
        {
            // entityId is turned into a string and then parsed as Int32, so a long outside the int
            // range throws OverflowException rather than being truncated.
            DataTable dt = _SalesDataProvider.GetSalesAmountTrendMoMChartDownload(Convert.ToInt32(entityId.ToString()), plantId);
            var response = dt.ToList<ClsSalesAmountTrendChart>();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> PurchaseAmountTrendChart(long entityId, string plantId)
        {
            DataTable dt = _PurchaseDataProvider.GetPurchaseAmountTrendMoMChart(Convert.ToInt32(entityId.ToString()), plantId);
            // Rows come back as dictionaries keyed by column name, so whatever columns the
            // provider returns reach the caller without a fixed response type.
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<SetDashboardData> Total_SPPR_Dashboard(string pageName, long entityId)
        {
            return await _SalesDataProvider.TotalSpprDashboardAsync<SetDashboardData>(pageName, entityId).ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetDashboardDetails>> Total_SPPR_Dashboard_Details(GetDashboardData getDashboardData, int userId, int printCustomerCode)
        {
            // getDashboardData must not be null; its PageName, PageCycle and EntityID are unpacked
            // and sent along with the caller's user id and customer-code flag.
            return await _SalesDataProvider.TotalSpprDashboardDetailsAsync<SetDashboardDetails>(getDashboardData.PageName, getDashboardData.PageCycle, getDashboardData.EntityID, userId, printCustomerCode).ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetDashboardItemDetails>> Total_SPPR_Dashboard_Item_Details(string pageName, string pageCycle, string customerId, long entityId, int showCastingName)
        {
            return await _SalesDataProvider.TotalSpprDashboardItemDetailsAsync<SetDashboardItemDetails>(pageName, pageCycle, customerId, entityId, showCastingName).ConfigureAwait(false);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> DailyProductionChart(string startDate, string endtDate, string furnace, string shift, long entityId, string plantId)
        {
            DataTable dt = _SalesDataProvider.DailyProductionChart(startDate, endtDate, furnace, shift, entityId, plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        /// <summary>
        /// pageSize defaults to 0, which returns every row; any positive value keeps only the first
        /// pageSize rows after mapping.
        /// </summary>
        public async Task<IEnumerable<SetReasonWiseRejectionData>> ReasonWiseRejectionChart(bool isProductionDate, Guid castingId, string castingName, string furnace, long metalId, Guid customerId, string productionFrom, string productionTo, long entityId, string plantId, string MetalType, Guid ComponentId, int isInhouse, int pageSize = 0)
        {
            DAL.Models.RejectionRequestContext rejectionRequestContext = new DAL.Models.RejectionRequestContext();
            rejectionRequestContext.CastingId = castingId;
            rejectionRequestContext.CustomerId = customerId;
            rejectionRequestContext.CastingName = castingName;
            // Convert.ToInt32 on a long throws OverflowException for values outside the int range;
            // the same holds for entityId below.
            rejectionRequestContext.MetalId = Convert.ToInt32(metalId);
            rejectionRequestContext.Furnace = furnace;
            rejectionRequestContext.IsProductionDate = isProductionDate;
            // DateTime.Parse throws FormatException when a from or to string can't be read as a
            // date, before any query runs. The rejection date range is filled from the same two
            // strings as the production range, and isProductionDate is passed alongside them.
            rejectionRequestContext.ProductionDateFrom = DateTime.Parse(productionFrom);
            rejectionRequestContext.ProductionDateTo = DateTime.Parse(productionTo);
            rejectionRequestContext.RejectionDateFrom = DateTime.Parse(productionFrom);
            rejectionRequestContext.RejectionDateTo = DateTime.Parse(productionTo);
            rejectionRequestContext.EntityId = Convert.ToInt32(entityId);
            rejectionRequestContext.PlantidString = plantId;
            rejectionRequestContext.MetalType = MetalType;
            rejectionRequestContext.ComponentId = ComponentId;
            // IsDashboard is fixed to false for this chart request, whatever the caller passes.
            rejectionRequestContext.IsDashboard = false;
            rejectionRequestContext.isInhouse = isInhouse;

            DataTable dt = _ProductionDataProvider.GetRejectionWithReasonReport(rejectionRequestContext);
            var response = dt.ToList<SetReasonWiseRejectionData>();
            // Example: 12 mapped rows with pageSize 5 return the first 5 in provider order, while
            // pageSize 0 or a negative value keeps all 12. The trim happens in memory after the
            // whole table has been fetched.
            if (pageSize > 0)
            {
                response = response.Take(pageSize).ToList();
            }
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> ProductionVsRejectionTrendChart(Guid castingId, string castingName, long metalId, string metalGroup, Guid customerId, string customerGroup, long entityId, string plantId)
        {
            // Passes empty strings in the positions where the drill-through variant below passes
            // the metal name and the customer name.
            DataTable dt = _ProductionDataProvider.GetProductionVsRejectionTrendChart(castingId, castingName, Convert.ToInt32(metalId), "", metalGroup, customerId, "", customerGroup, Convert.ToInt32(entityId), plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> ProductionVsRejectionTrendChartDrillThrough(GetProductionVsRejectionTrendDrillThroughData getProductionVsRejectionTrendDrillThroughData)
        {
            // The request object is unpacked field by field into positional arguments; it must not
            // be null, and its ids are passed without conversion.
            DataTable dt = _ProductionDataProvider.GetProductionVsRejectionTrendChartDrillThrough(getProductionVsRejectionTrendDrillThroughData.CastingId, getProductionVsRejectionTrendDrillThroughData.CastingName, getProductionVsRejectionTrendDrillThroughData.MetalID, getProductionVsRejectionTrendDrillThroughData.MetalName, getProductionVsRejectionTrendDrillThroughData.MetalGroup, getProductionVsRejectionTrendDrillThroughData.CustomerId, getProductionVsRejectionTrendDrillThroughData.CustomerName, getProductionVsRejectionTrendDrillThroughData.CustomerGroup, getProductionVsRejectionTrendDrillThroughData.ProductionMonth, getProductionVsRejectionTrendDrillThroughData.StartYear, getProductionVsRejectionTrendDrillThroughData.EntityId, getProductionVsRejectionTrendDrillThroughData.PlantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetDailyProductionData>> DailyProductionChartMultiQuery(string startDate, string endtDate, string furnace, string shift, long entityId)
        {
            // Unlike DailyProductionChart, this call takes no plant id and maps the rows to the
            // typed SetDailyProductionData list.
            DataTable dt = _SalesDataProvider.DailyProductionChartMultiQuery(startDate, endtDate, furnace, shift, entityId);
            var response = dt.ToList<SetDailyProductionData>();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> OrderVsSalesChart(GetOrderVsSalesDetails getOrderVsSalesDetails)
        {
            DataSet ds = _SalesDataProvider.GetMonthwiseOrderVsSalesComparision(getOrderVsSalesDetails.customerId, getOrderVsSalesDetails.castingId, getOrderVsSalesDetails.entityId, getOrderVsSalesDetails.plantId, getOrderVsSalesDetails.fYear, getOrderVsSalesDetails.inkg, getOrderVsSalesDetails.OrderApprovalRequire);
            // The whole DataSet, not one table, is handed to ConvertDataSetToDynamicList.
            var response = ds.ConvertDataSetToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetSalesAnalysisChart>> SalesAnalysisChart(long entityId, string plantId)
        {
            // This is the only method here that goes through the generic query service: it names
            // the stored procedure App_ManagCharts directly and awaits the typed rows. The
            // parameter names carry the @ prefix.
            ProcedureParameters procedureParameters = new ProcedureParameters();
            procedureParameters.Add("@P_Parameter", 4);
            procedureParameters.Add("@EntityID", entityId);
            procedureParameters.Add("@PlantIdString", plantId);

            return await _QueryService.GetAllAsync<SetSalesAnalysisChart>("App_ManagCharts", procedureParameters).ConfigureAwait(false);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GradeWiseProductionChart(string startDate, string endDate, Guid customerId, long entityId, string plantId)
        {
            // Both date strings are parsed before the provider call, so an unreadable date throws
            // FormatException and no query runs.
            DataTable dt = _ProductionDataProvider.GetGradeWiseProductionChart(DateTime.Parse(startDate), DateTime.Parse(endDate), Convert.ToInt32(entityId), plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<SetDailySalesChart>> DailySalesChart(long entityId, string plantId)
        {
            DataSet dt = _SalesDataProvider.GetDailySalesChart(Convert.ToInt32(entityId), plantId, 2);
            // Only the first table of the returned DataSet is mapped; a DataSet with no tables
            // makes Tables[0] throw IndexOutOfRangeException.
            var response = dt.Tables[0].ToList<SetDailySalesChart>();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetTop10SalesItems(GetTop10SalesItems getTop10SalesItems)
        {
            // The request's entityId and plantId are the only fields sent to the provider.
            DataTable dt = _SalesDataProvider.GetTop10SalesItems(getTop10SalesItems.entityId, getTop10SalesItems.plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
    }
}
