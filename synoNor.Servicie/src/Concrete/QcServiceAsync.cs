/*
 * Passes quality-control requests through to the injected data providers and the generic query
 * service, then reshapes each result for the caller. Provider results become typed lists through
 * ToList<T>, dictionary or object lists through GlobleFunctionsHelper, or are returned as a raw
 * int or string. Most methods finish the provider call before returning and wrap the value in
 * Task.FromResult, so their awaits complete at once. GetEntryNo, CheckRouteCardExistforCasting and
 * RouteCardWisePrevProcess await real tasks, and RouteCardWisePrevProcess relies on
 * CheckRouteCardExistforCasting to choose its query. The fields are set only in the constructor,
 * and no method changes them.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using DAL;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db;
using synoNor.Servicie.Interface;
using CommonUtilities;

#endregion

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// The mapper is handed to ServiceBase; every other dependency is kept in this class's own
    /// read-only fields.
    /// </summary>
    public class QcServiceAsync : ServiceBase, IQcServiceAsync
    {
        /// <summary>
        /// Used only by GetEntryNo, which runs a stored procedure by name with named parameters.
        /// </summary>
        private readonly IGenericQueryServiceAsync _QueryService;
        /// <summary>
        /// Serves the series, order, drawing, casting parameter and route-card lookups.
        /// </summary>
        private readonly CastingDataProvider _CastingDataProvider;
        /// <summary>
        /// Used only by FetchPrefixSuffixSeparator.
        /// </summary>
        private readonly CommonDataProvider _CommonDataProvider;
        /// <summary>
        /// Supplies the rejection-with-reason report and the production versus rejection trend
        /// data.
        /// </summary>
        private readonly ProductionDataProvider _ProductionDataProvider;
        /// <summary>
        /// Serves route-card process lists, sales and grade charts, the dimensional inspection
        /// insert and the inspection, rejection and GRN reports.
        /// </summary>
        private readonly QCDataProvider _QCDataProvider;
        /// <summary>
        /// Used only by DailyProductionChartMultiQuery.
        /// </summary>
        private readonly SalesDataProvider _salesDataProvider;


        /// <summary>
        /// Dependencies are stored as given with no null checks, so a null provider fails only when
        /// a method that uses it is called.
        /// </summary>
        public QcServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, CastingDataProvider castingDataProvider, CommonDataProvider commonDataProvider, ProductionDataProvider productionDataProvider, QCDataProvider qCDataProvider, SalesDataProvider salesDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _CastingDataProvider = castingDataProvider;
            _CommonDataProvider = commonDataProvider;
            _ProductionDataProvider = productionDataProvider;
            _QCDataProvider = qCDataProvider;
            _salesDataProvider = salesDataProvider;
        }

        public async Task<IEnumerable<SetSeries>> GetSeries(long entityId, string plantId, long seriesType, int isMatInwForJobWork, bool isSRNDetailWiseSeries, bool isInwardForPlant, long isRejection = 0, long isCasting = 0)
        {
            // The long arguments pass through Convert.ToInt32, which throws OverflowException
            // above int.MaxValue, for example a seriesType of 3000000000. The first argument,
            // supplier, gate entry type, scrap return and the three trailing flags are fixed at
            // zero or false, so callers cannot vary them.
            var dt = _CastingDataProvider.GetPOSeries
                    (0,
                    seriesType: Convert.ToInt32(seriesType),
                    isRejection: Convert.ToInt32(isRejection),
                    IsScrapReturn: 0,
                    isCasting: Convert.ToInt32(isCasting),
                    PlantId: plantId,
                    IsMatInwForJobWork: isMatInwForJobWork,
                    isSRNDetailWiseSeries: isSRNDetailWiseSeries,
                    isInwardForPlant: isInwardForPlant,
                    SupplierId: 0,
                    GateEntryTypeId: 0,
                    UseInwardSupplComm: false,
                    UseVehicleslips: false,
                    IsCreditNoteSeries: false);
            // Turns the provider's rows into SetSeries objects; an empty result gives an empty
            // list, not null.
            var response = dt.ToList<SetSeries>();
            // The list already exists, so this await completes at once and adds no concurrency.
            return await Task.FromResult(response);

        }

        /// <summary>
        /// FetchEntryNo
        /// </summary>
        public async Task<SetEntryNo> GetEntryNo(string date,long entityId, int financialMonth,long seriesId)
        {
            // The parameter names added below must match those that FetchEntryNo declares, because
            // they are bound by name.
            var procedureParameters = new ProcedureParameters();
            // Convert.ToDateTime parses using the current culture; a null string yields
            // DateTime.MinValue, and unparseable text throws FormatException before the procedure
            // runs.
            procedureParameters.Add("@Date", Convert.ToDateTime(date));
            procedureParameters.Add("@EntityId", entityId);
            procedureParameters.Add("@Month", financialMonth);
            procedureParameters.Add("@SeriesId", seriesId);
            // The module name, module code 55, padding of 5 and the disabled duplicate check are
            // fixed, so every entry number fetched here uses the same settings.
            procedureParameters.Add("@Module", "Casting Dimension");
            procedureParameters.Add("@ModuleCode", 55);
            procedureParameters.Add("@PaddingZeros", 5);
            procedureParameters.Add("@CHeckDuplicate", false);
            // ConfigureAwait(false) lets the rest of the method run without returning to the
            // caller's synchronization context.
            return await _QueryService.GetAsync<SetEntryNo>("FetchEntryNo", procedureParameters).ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetOrderDetails>> GetAllOrderDetails(Guid castingId,long metalId,bool printOrderNo)
        {
            // Returns the provider's order rows for the casting and metal unchanged apart from
            // mapping; printOrderNo is only passed through.
            var dt = _CastingDataProvider.GetAllOrderDetails(castingId, metalId, printOrderNo);
            var response = dt.ToList<SetOrderDetails>();
            return await Task.FromResult(response);

        }

        /// <summary>
        /// GetDrawingNo
        /// </summary>
        public async Task<IEnumerable<SetDrawingNo>> GetDrawingNo(Guid castingId, long metalId)
        {
            var dt = _CastingDataProvider.GetDrawingNo(castingId, metalId);
            var response = dt.ToList<SetDrawingNo>();
            return await Task.FromResult(response);

        }

        /// <summary>
        /// GetCastingParameter
        /// </summary>
        public async Task<IEnumerable<SetCastingParameter>> GetCastingParameter(Guid castingId)
        {
            var dt = _CastingDataProvider.GetCastingParameter(castingId);
            var response = dt.ToList<SetCastingParameter>();
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<SetPrefixSuffixSeparator>> FetchPrefixSuffixSeparator(long seriesId,DateTime ApplyDate)
        {
            // seriesId is narrowed to int, so values beyond int range throw OverflowException;
            // ApplyDate is passed on as given.
            var dt = _CommonDataProvider.GetPrefixSuffix(Convert.ToInt32(seriesId), ApplyDate);
            var response = dt.ToList<SetPrefixSuffixSeparator>();
            return await Task.FromResult(response);

        }

        /// <summary>
        /// CheckRouteCardExistforCastingAsync
        /// </summary>
        public async Task<string> CheckRouteCardExistforCasting(Guid castingId, long metalId)
        {
            // The provider's string is returned untouched; RouteCardWisePrevProcess compares it
            // against "1".
            return await _CastingDataProvider.CheckRouteCardExistforCastingAsync(castingId, metalId).ConfigureAwait(false);

        }

        /// <summary>
        /// RouteCardWisePrevProcess
        /// </summary>
        public async Task<IEnumerable<SetProcessDetail>> RouteCardWisePrevProcess(Guid castingId, long metalId,long userId)
        {

            // Only the exact string "1" selects the casting-specific query; "0", null or any other
            // text falls through to the generic query.
            if(await CheckRouteCardExistforCasting(castingId,metalId) == "1")
            {
                var response = await _QCDataProvider.RouteCardWisePrevProcessAsync<SetProcessDetail>(castingId,metalId,userId).ConfigureAwait(false);
                return response;
            }

            // This fallback takes no casting, metal or user argument, so its rows do not depend on
            // this method's inputs.
            return await _QCDataProvider.RouteCardWisePrevProcess2Async<SetProcessDetail>().ConfigureAwait(false);

        }

        /// <summary>
        /// ReasonWiseRejectionChart
        /// </summary>
        public async Task<IEnumerable<SetReasonWiseRejectionData>> ReasonWiseRejectionChart(bool isProductionDate, Guid castingId, string castingName, string furnace, long metalId,Guid customerId, string productionFrom, string productionTo,long entityId,string plantId)
        {
            var rejectionRequestContext = new DAL.Models.RejectionRequestContext();
            rejectionRequestContext.CastingId = castingId;
            rejectionRequestContext.CustomerId = customerId;
            rejectionRequestContext.CastingName = castingName;
            // MetalId and EntityId on the context are int, so the long inputs are narrowed and can
            // overflow.
            rejectionRequestContext.MetalId = Convert.ToInt32(metalId);            
            rejectionRequestContext.Furnace = furnace;
            rejectionRequestContext.IsProductionDate = isProductionDate;
            // The same from and to strings fill both the production and the rejection date ranges.
            // DateTime.Parse throws ArgumentNullException on null and FormatException on text it
            // cannot read.
            rejectionRequestContext.ProductionDateFrom = DateTime.Parse(productionFrom);
            rejectionRequestContext.ProductionDateTo = DateTime.Parse(productionTo);
            rejectionRequestContext.RejectionDateFrom = DateTime.Parse(productionFrom);
            rejectionRequestContext.RejectionDateTo = DateTime.Parse(productionTo);
            rejectionRequestContext.EntityId = Convert.ToInt32(entityId);
            rejectionRequestContext.PlantidString = plantId;
            // The provider call finishes before the list is built, and any exception it throws
            // leaves this method before a task is returned.
            var dt = _ProductionDataProvider.GetRejectionWithReasonReport(rejectionRequestContext);
            var response = dt.ToList<SetReasonWiseRejectionData>();
            return await Task.FromResult(response);

        }

        /// <summary>
        /// ProductionVsRejectionTrendChart
        /// </summary>
        public async Task<IEnumerable<SetProductionVsRejectionData>> ProductionVsRejectionTrendChart(Guid castingId,string castingName,long metalId,Guid customerId,long entityId,string plantId)
        {            
            // This method exposes no filters for the string positions, so they are filled with
            // empty strings; metal and entity ids are narrowed to int.
            var dt = _ProductionDataProvider.GetProductionVsRejectionTrendChart(castingId, castingName, Convert.ToInt32(metalId),"","", customerId, "","", Convert.ToInt32(entityId), plantId);                                  
            var response = dt.ToList<SetProductionVsRejectionData>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// ProductionVsRejectionTrendChartDrillThrough
        /// </summary>
        public async Task<IEnumerable<SetProductionVsRejectionTrendDrillThroughData>> ProductionVsRejectionTrendChartDrillThrough(Guid castingId, string castingName, long metalId, Guid customerId, long entityId, int startYear,string productionMonth, string plantId)
        {
            // Like the trend chart, but productionMonth and startYear pick the period being
            // drilled into.
            var dt = _ProductionDataProvider.GetProductionVsRejectionTrendChartDrillThrough(castingId, castingName, Convert.ToInt32(metalId), "", "", customerId, "","", productionMonth, startYear, Convert.ToInt32(entityId), plantId);
            var response = dt.ToList<SetProductionVsRejectionTrendDrillThroughData>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// DailyProductionChartMultiQuery
        /// </summary>
        public async Task<SetDailyProductionData> DailyProductionChartMultiQuery(string startDate, string endtDate,string furnace,string shift,long entityId)
        {
            var dt = _salesDataProvider.DailyProductionChartMultiQuery(startDate,endtDate,furnace,shift,entityId);
            // Only the first row is used; an empty result makes the method return null instead of
            // throwing.
            var response = dt.ToList<SetDailyProductionData>().FirstOrDefault();
            return await Task.FromResult(response);

        }

        /// <summary>
        /// OrderVsSalesChart
        /// </summary>
        public async Task<IEnumerable<SetOrderVsSalesDetails>> OrderVsSalesChart(Guid castingId ,Guid customerId, long entityId, string plantId)
        {
            // The casting, customer, entity and plant filters go to the provider as they are.
            var dt = _QCDataProvider.OrderVsSalesChart(castingId, customerId, entityId, plantId);
            var response = dt.ToList<SetOrderVsSalesDetails>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// SalesAnalysisChart
        /// </summary>
        public async Task<IEnumerable<SetSalesAnalysisChart>> SalesAnalysisChart(long entityId, string plantId)
        {
            // The sales analysis rows are filtered only by entity and plant.
            var dt = _QCDataProvider.SalesAnalysisChart(entityId, plantId);
            var response = dt.ToList<SetSalesAnalysisChart>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// IsRouteCardAvaible
        /// </summary>
        public async Task<IEnumerable<SetPartDetail>> IsRouteCardAvaible(Guid castingId, Guid processId,long metalId,string isoCode)
        {
            // All four filters, including isoCode, pass through unchanged; the result is part
            // detail rows, not a yes/no value.
            var dt = _CastingDataProvider.IsRouteCardAvaible(castingId, processId, metalId, isoCode);
            var response = dt.ToList<SetPartDetail>();
            return await Task.FromResult(response);
        }

        public async Task<int> InsertCastingDimInspEntry(InsertCastingDimInsp insertCastingDimInsp)
        {
            // The header fields are passed by position, and many share a type, so their order must
            // match the provider's signature or values land in the wrong columns. InspectionDetail
            // and HeatWiseEntry are each turned into a DataTable by ApplicationHelper.ToDataTable
            // for the provider call.
            var dt = _QCDataProvider.InsertCastingDimInspEntry(insertCastingDimInsp.ReportNo, insertCastingDimInsp.InspectionDate, insertCastingDimInsp.CastingId, insertCastingDimInsp.EntryNo, insertCastingDimInsp.CreatedBy, insertCastingDimInsp.EntityId, insertCastingDimInsp.SeriesId, insertCastingDimInsp.OrderId, insertCastingDimInsp.InspectionQty, insertCastingDimInsp.Note, insertCastingDimInsp.UpdateSrNo, insertCastingDimInsp.SampleQty, insertCastingDimInsp.DrawingNo, insertCastingDimInsp.IsStatic, insertCastingDimInsp.UserID, insertCastingDimInsp.isCastCodeEnable, insertCastingDimInsp.ProcessID, insertCastingDimInsp.MetalId, insertCastingDimInsp.SurfaceCondition, ApplicationHelper.ToDataTable(insertCastingDimInsp.InspectionDetail), ApplicationHelper.ToDataTable(insertCastingDimInsp.HeatWiseEntry));
            // The provider's int comes back unchanged, so its meaning is defined by the provider.
            var response = dt;
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<SetGradeWiseProductionChart>> GradeWiseProductionChart(string startDate, string endtDate, Guid customerId, long entityId, string plantId)
        {
            // The start and end dates stay as strings here, so their format is for the provider to
            // interpret.
            var dt = _QCDataProvider.GradeWiseProductionChart(startDate, endtDate, customerId, entityId, plantId);
            var response = dt.ToList<SetGradeWiseProductionChart>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCastingDimRejDetail(GetCastingDimRejDetail getCastingDimRejDetail)
        {
            var ds = _QCDataProvider.CastingDimRejDetail(getCastingDimRejDetail.dateFrom, getCastingDimRejDetail.dateTo, getCastingDimRejDetail.entityId, getCastingDimRejDetail.plantId,getCastingDimRejDetail.castingId);
            // The report arrives as a DataSet, which is flattened into a list of untyped objects,
            // so callers see whatever shape the provider returns.
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetPendingInspection(GetPendingInspection getPendingInspection)
        {
            // The data comes from the material inspection analysis report, filtered by date range,
            // supplier, purchase order and inward.
            var dt = _QCDataProvider.GetMaterialInspectionAnalsisReport(getPendingInspection.dateFrom,getPendingInspection.dateTo,getPendingInspection.supplierId,getPendingInspection.purchasOrderId,getPendingInspection.inwardId);
            // Each row becomes a Dictionary<string, object>, so the output follows the report's
            // columns rather than a fixed model.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetPenddingRejectionReport(GetPenddingRejectionReport getPenddingRejectionReport)
        {
            // Takes the same five filters as GetPendingInspection but reads the pending rejection
            // report.
            var dt = _QCDataProvider.GetPenddingRejectionReport(getPenddingRejectionReport.dateFrom, getPenddingRejectionReport.dateTo, getPenddingRejectionReport.supplierId, getPenddingRejectionReport.purchasOrderId, getPenddingRejectionReport.inwardId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetSupplierDeliveryPerfomance(GetSupplierDeliveryPerfomance getSupplierDeliveryPerfomance)
        {
            // Reads the incoming inspection report with item, customer, purchase order, item
            // grouping, entity and plant filters, all passed through as given.
            var dt = _QCDataProvider.GetIncomingInspectionReport(getSupplierDeliveryPerfomance.startDate, getSupplierDeliveryPerfomance.endDate, getSupplierDeliveryPerfomance.purchaseItemId, getSupplierDeliveryPerfomance.customerId, getSupplierDeliveryPerfomance.purchaseOrderId, getSupplierDeliveryPerfomance.itemGroupId, getSupplierDeliveryPerfomance.itemTypeId, getSupplierDeliveryPerfomance.itemSubGroupId, getSupplierDeliveryPerfomance.entityId, getSupplierDeliveryPerfomance.plantIdString);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }
        public async Task<IEnumerable<SetGRNNo>> GetGRNNo(GetGRNNo getGRNNo)
        {
            // ReportType is passed through with the date range and ids; the rows are mapped to
            // SetGRNNo.
            var dt = _QCDataProvider.GetGRNNo(getGRNNo.DateFrom, getGRNNo.DateTo, getGRNNo.PurchaseOrderId, getGRNNo.SupplierID, getGRNNo.InwardId, getGRNNo.ReportType);
            var response = dt.ToList<SetGRNNo>();
            return await Task.FromResult(response);
        }

    }
}
