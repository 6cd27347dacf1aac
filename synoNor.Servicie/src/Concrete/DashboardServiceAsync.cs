/*
 * Serves dashboard charts and counts. Each method passes request fields to a sales, production,
 * dashboard or analysis data provider and converts the returned DataTable or DataSet into dynamic
 * row lists, with one method returning typed objects instead. The provider calls are synchronous,
 * so each method finishes its database work before returning an already completed task. Several
 * WithPara methods make the same provider call with the same arguments as their base method, so
 * what varies between callers is the request's parameter value, not the method name. The only
 * shared state is the set of providers stored by the constructor.
 */
using AutoMapper;
using CommonUtilities;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using static synoNor.Common.Helper.GlobleFunctionsHelper;

namespace synoNor.Servicie.Concrete
{
    public class DashboardServiceAsync :ServiceBase, IDashboardServiceAsync
    {
        private DashboardDataProvider _DashboardDataProvider;
        private SalesDataProvider _SalesDataProvider;
        private ProductionDataProvider _ProductionDataProvider;
        private PurchaseDataProvider _PurchaseDataProvider;
        private ItemStockDataProvider _ItemStockDataProvider;
        private AnalysisDataProvider _analysisDataProvider;
        /// <summary>
        /// Stores the dashboard, sales, production and analysis providers that the methods below
        /// call.
        /// </summary>
        public DashboardServiceAsync(
             IMapper mapper,
             DashboardDataProvider dashboardDataProvider,
             SalesDataProvider salesDataProvider,
             ProductionDataProvider productionDataProvider,
             PurchaseDataProvider purchaseDataProvider,
             ItemStockDataProvider itemStockDataProvider,
            AnalysisDataProvider analysisDataProvider,
             CommonService commonService) : base(mapper)
        {
            _DashboardDataProvider = dashboardDataProvider;
            _SalesDataProvider = salesDataProvider;
            _ProductionDataProvider = productionDataProvider;
            _analysisDataProvider = analysisDataProvider;

        }

        /// <summary>
        /// Looks up by EntityID only and turns rows into SetIsPOPlantWiseUser objects through the
        /// ToList extension, so callers get a typed sequence, unlike the dynamic rows returned
        /// elsewhere in this class.
        /// </summary>
        public async Task<IEnumerable<SetIsPOPlantWiseUser>> IsPOPlantWiseUser(GetDashboardData getDashboardData)
        {
            DataTable dt = _DashboardDataProvider.IsPOPlantWiseUser(getDashboardData.EntityID);
            var response = dt.ToList<SetIsPOPlantWiseUser>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The analysis provider returns a DataSet, and ConvertDataSetToDynamicList flattens it;
        /// that helper decides how the tables in the set are laid out in the result.
        /// </summary>
        public async Task<IEnumerable<object>> GetCostingReportOptimise(CostingReportOptimiseRequestContext obj)
        {
            DataSet ds = _analysisDataProvider.CostingReportOptimise(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);

        }

        /// <summary>
        /// Passes false as the last argument; GetSalesDashboardCountWithPara1 is the only sales
        /// count variant that passes the request's OrderApprovalRequire there instead.
        /// </summary>
        public async Task<IEnumerable<object>> GetSalesDashboardCount(GetSalesDashboardCount getSalesDashboardCount)
        {
            DataSet ds = _SalesDataProvider.GetSalesDashboardCount(getSalesDashboardCount.entityId, getSalesDashboardCount.plant, getSalesDashboardCount.parameter,
                               getSalesDashboardCount.startDate, getSalesDashboardCount.endDate, getSalesDashboardCount.castingCode,false);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Copies the chart filters one field at a time into a RejectionRequestContext and always
        /// sets IsDashboard to true, so the shared production query is told it serves the dashboard
        /// whatever the caller sent.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetDefectWisePareToChart(GetDefectWisePareToChart getDefectWisePareToChart)
        {
            RejectionRequestContext rejectionRequestContext = new RejectionRequestContext();

            rejectionRequestContext.CastingId = getDefectWisePareToChart.CastingId;
            rejectionRequestContext.CustomerId = getDefectWisePareToChart.CustomerId;
            rejectionRequestContext.MetalId = getDefectWisePareToChart.MetalId;
            rejectionRequestContext.Furnace = getDefectWisePareToChart.Furnace;
            rejectionRequestContext.IsProductionDate = getDefectWisePareToChart.IsProductionDate;
            rejectionRequestContext.ProductionDateFrom = getDefectWisePareToChart.ProductionDateFrom;
            rejectionRequestContext.ProductionDateTo = getDefectWisePareToChart.ProductionDateTo;
            rejectionRequestContext.RejectionDateFrom = getDefectWisePareToChart.RejectionDateFrom;
            rejectionRequestContext.RejectionDateTo = getDefectWisePareToChart.RejectionDateTo;
            rejectionRequestContext.EntityId = getDefectWisePareToChart.EntityId;
            rejectionRequestContext.PlantidString = getDefectWisePareToChart.PlantidString;
            rejectionRequestContext.HeatCode = getDefectWisePareToChart.HeatCode;
            rejectionRequestContext.BatchId = getDefectWisePareToChart.BatchId;
            rejectionRequestContext.IsCastingWise = getDefectWisePareToChart.IsCastingWise;
            rejectionRequestContext.ShowData = getDefectWisePareToChart.ShowData;
            // A new filter added to GetDefectWisePareToChart must also be copied in this block;
            // fields not copied keep their default values in the context.
            rejectionRequestContext.IsDashboard = true;


            DataTable dt = _ProductionDataProvider.GetDefectWisePareToChart(rejectionRequestContext);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Picks the query by pageName using a case-sensitive ordinal comparison. Exactly "sales"
        /// or "purchase" gets the summary table for entity and plant. Any other value, including
        /// "Sales" or null, gets the item-level table, which also filters by customerId and
        /// showCastingName.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetTotalSpprDashboardDetails(GetTotalSpprDashboardDetails getTotalSpprDashboardDetails)
        {
            // This empty table is replaced in both branches below.
            DataTable dt = new DataTable();
            if (getTotalSpprDashboardDetails.pageName == "sales" || getTotalSpprDashboardDetails.pageName == "purchase")
            {
                dt = _SalesDataProvider.TotalSpprDashboardDetails(getTotalSpprDashboardDetails.pageName, getTotalSpprDashboardDetails.pageCycle, getTotalSpprDashboardDetails.entityId,
                    getTotalSpprDashboardDetails.plantId);
            }
            else
            {
                dt = _SalesDataProvider.TotalSpprDashboardItemDetails(getTotalSpprDashboardDetails.pageName, getTotalSpprDashboardDetails.pageCycle, getTotalSpprDashboardDetails.customerId, getTotalSpprDashboardDetails.entityId, getTotalSpprDashboardDetails.showCastingName,
                    getTotalSpprDashboardDetails.plantId);
            }

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> TotalSpprDashboard(GetTotalSpprDashboardDetails getTotalSpprDashboardDetails)
        {

            // Uses the same sales provider, keyed only by pageName, entity and plant, with no
            // pageCycle or customer filter.
            DataTable dt = _SalesDataProvider.TotalSpprDashboard(getTotalSpprDashboardDetails.pageName, getTotalSpprDashboardDetails.entityId, getTotalSpprDashboardDetails.plantId);


            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetRejectionByReason(GetRejectionByReason getRejectionByReason)
        {
            // Passes fifteen filter values by position, so their order must match the provider's
            // parameter list exactly.
            DataTable dt = _DashboardDataProvider.GetRejectionByReason(getRejectionByReason.CastingID, getRejectionByReason.CustomerId, getRejectionByReason.MetalID,
                  getRejectionByReason.CastingName, getRejectionByReason.OperatorID, getRejectionByReason.Furnace, getRejectionByReason.Shift,
                  getRejectionByReason.IsProductionDate, getRejectionByReason.ProductionDateFrom, getRejectionByReason.ProductionDateTo,
                  getRejectionByReason.MetalType, getRejectionByReason.ComponentId,
                  getRejectionByReason.EntityId, getRejectionByReason.PlantIdString, getRejectionByReason.IsPOPlantWiseUser);


            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<object>> GetDailyProductionChart(GetDailyProductionChart getDailyProductionChart)
        {
            // Passes the date range, then furncae and shift, then entity and plant, and flattens
            // the DataSet that comes back.
            DataSet ds = _ProductionDataProvider.GetDailyProductionChart(getDailyProductionChart.startDate,
                                getDailyProductionChart.endDate, getDailyProductionChart.furncae, getDailyProductionChart.shift,
                                getDailyProductionChart.entityId, getDailyProductionChart.plantId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetProductionDashboardCount(GetProductionDashboardCount getProductionDashboardCount)
        {
            // Sends entity, plant, parameter, start and end in that order;
            // GetProductionDashboardCountWithPara1 below makes the identical call.
            DataSet ds = _ProductionDataProvider.GetProductionDashboardCount(getProductionDashboardCount.entityId, getProductionDashboardCount.plant,
                getProductionDashboardCount.parameter, getProductionDashboardCount.startDate, getProductionDashboardCount.endDate);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetProductionDashboardCountWithPara1(GetProductionDashboardCount getProductionDashboardCount)
        {
            // Same call as GetProductionDashboardCount; change both together so their callers keep
            // getting the same data.
            DataSet ds = _ProductionDataProvider.GetProductionDashboardCount(getProductionDashboardCount.entityId, getProductionDashboardCount.plant,
                          getProductionDashboardCount.parameter, getProductionDashboardCount.startDate, getProductionDashboardCount.endDate);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetSalesDashboardCountWithPara5(GetSalesDashboardCount getSalesDashboardCount)
        {
            // WithPara5, WithPara6, WithPara2 and WithPara4 all make the same call as
            // GetSalesDashboardCount, with false as the last argument; their results differ only
            // through the request's parameter value.
            DataSet ds = _SalesDataProvider.GetSalesDashboardCount(getSalesDashboardCount.entityId, getSalesDashboardCount.plant, getSalesDashboardCount.parameter,
                               getSalesDashboardCount.startDate, getSalesDashboardCount.endDate, getSalesDashboardCount.castingCode,false);

            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetSalesDashboardCountWithPara6(GetSalesDashboardCount getSalesDashboardCount)
        {
            DataSet ds = _SalesDataProvider.GetSalesDashboardCount(getSalesDashboardCount.entityId, getSalesDashboardCount.plant, getSalesDashboardCount.parameter,
                               getSalesDashboardCount.startDate, getSalesDashboardCount.endDate, getSalesDashboardCount.castingCode, false);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetSalesDashboardCountWithPara2(GetSalesDashboardCount getSalesDashboardCount)
        {
            DataSet ds = _SalesDataProvider.GetSalesDashboardCount(getSalesDashboardCount.entityId, getSalesDashboardCount.plant, getSalesDashboardCount.parameter,
                               getSalesDashboardCount.startDate, getSalesDashboardCount.endDate, getSalesDashboardCount.castingCode, false);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetSalesDashboardCountWithPara4(GetSalesDashboardCount getSalesDashboardCount)
        {
            DataSet ds = _SalesDataProvider.GetSalesDashboardCount(getSalesDashboardCount.entityId, getSalesDashboardCount.plant, getSalesDashboardCount.parameter,
                               getSalesDashboardCount.startDate, getSalesDashboardCount.endDate, getSalesDashboardCount.castingCode, false);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetSalesDashboardCountWithPara1(GetSalesDashboardCount getSalesDashboardCount)
        {
            // Unlike the other sales count variants, this one passes OrderApprovalRequire as the
            // last argument, so its counts can change with that flag.
            DataSet ds = _SalesDataProvider.GetSalesDashboardCount(getSalesDashboardCount.entityId, getSalesDashboardCount.plant, getSalesDashboardCount.parameter,
                               getSalesDashboardCount.startDate, getSalesDashboardCount.endDate, getSalesDashboardCount.castingCode, getSalesDashboardCount.OrderApprovalRequire);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetDailySalesChart(GetDailySalesChart getDailySalesChart)
        {
            // Filters by entity, plant and parameter only; no date range is passed to the chart
            // query.
            DataSet ds = _SalesDataProvider.GetDailySalesChart(getDailySalesChart.entityId, getDailySalesChart.plantId,
                     getDailySalesChart.parameter);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetDailySalesChartWithPara1(GetDailySalesChart getDailySalesChart)
        {
            // Same provider call and arguments as GetDailySalesChart.
            DataSet ds = _SalesDataProvider.GetDailySalesChart(getDailySalesChart.entityId, getDailySalesChart.plantId,
                      getDailySalesChart.parameter);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> TotalSpprDashboardItemDetails(GetTotalSpprDashboardDetails getTotalSpprDashboardDetails)
        {
            // Runs the item-level branch of GetTotalSpprDashboardDetails without checking
            // pageName, so "sales" or "purchase" still get item details here; the result is typed
            // as object rather than dictionaries.
            DataTable dt = _SalesDataProvider.TotalSpprDashboardItemDetails(getTotalSpprDashboardDetails.pageName, getTotalSpprDashboardDetails.pageCycle, getTotalSpprDashboardDetails.customerId, getTotalSpprDashboardDetails.entityId, getTotalSpprDashboardDetails.showCastingName,
                    getTotalSpprDashboardDetails.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }

}
