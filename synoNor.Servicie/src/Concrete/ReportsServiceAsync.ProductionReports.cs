/*
 * Serves production, sales, maintenance, stock, pattern and purchase report queries. Each method
 * copies fields of a request object into the arguments of one data-provider call, then reshapes
 * the returned DataTable, DataSet, bool or int for the caller. Most results pass through
 * ConvertDataTableToDynamicList or ConvertDataSetToDynamicList, so they reach the caller as
 * string-keyed dynamic dictionaries or dynamic items rather than typed models; a few are mapped
 * with ToList<T> or wrapped as a single scalar in a one-element list. Every method is async but
 * awaits only Task.FromResult, so the provider call runs synchronously on the caller's thread. No
 * method writes shared state; GetproductionReportSand and GetTotalRecordsProductionReport forward
 * the same filters, so a page and its total are computed over one result set.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using CommonUtilities;
using DAL;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db;
using synoNor.Repository;
using synoNor.Repository.Interface;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Threading.Tasks;
using System.Linq;
using DAL.Models;

namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        public async Task<IEnumerable<dynamic>> GetDeliveryChallanWithDetails(GetDispatchRecords getDispatchRecords)
        {
            // Every filter goes to the sales provider by position, so this order must match the
            // provider's parameter list; where two neighbouring arguments share a type, swapping
            // them still compiles but binds each value to the other's parameter. A null request
            // throws NullReferenceException on the first field read, and because the method is
            // async that exception is stored in the returned task and surfaces when the caller
            // awaits it.
            DataSet response = _SalesDataProvider.GetDeliveryChallanWithDetails(getDispatchRecords.customerId, getDispatchRecords.castingId, getDispatchRecords.dispatchId, getDispatchRecords.challanNo, getDispatchRecords.castingName, getDispatchRecords.seriesId, getDispatchRecords.dateFrom, getDispatchRecords.dateTo, getDispatchRecords.isExport, getDispatchRecords.isCustomerCode, getDispatchRecords.entityId, getDispatchRecords.plantIdString, getDispatchRecords.PageName, getDispatchRecords.condOfSupply, getDispatchRecords.purchaseItemId, getDispatchRecords.itemName, getDispatchRecords.isProforma);

            // A DataSet can hold several result tables, so the DataSet overload is used and the
            // element type is plain dynamic, unlike the table-based reports below whose elements
            // are Dictionary<string, dynamic>.
            var responseList = response.ConvertDataSetToDynamicList();
            // Task.FromResult yields an already-completed task, so this await finishes at once and
            // the method never gives up its thread; all the blocking work happened in the provider
            // call above.
            return await Task.FromResult(responseList);
        }

        public async Task<IEnumerable<SetChalanNo>> GetChalanNo(GetChalanNo getChalanNo)
        {
            // Only the entity and the DateFrom/DateTo range narrow this lookup, passed in that
            // order; the provider result is turned into SetChalanNo items, so callers get a typed
            // list rather than dynamic rows.
            var response = _SalesDataProvider.GetChalanNo(getChalanNo.entityId, getChalanNo.DateFrom, getChalanNo.DateTo).ToList<SetChalanNo>();
            // The typed list is handed back inside a completed task, the same pattern as the
            // dynamic reports.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetJONo>> GetJONo(GetJONo getJONo)
        {
            // The request carries two date pairs, joDateFrom/joDateTo and dateFrom/dateTo, and
            // both are forwarded; they sit in separate slots of the argument list, so each pair
            // must stay in its own position when the call is edited. reportType is the last
            // argument and goes to the job-work provider unchanged.
            DataTable dt = _JobWorkDataProvider.GetJoNo(getJONo.customerID, getJONo.joDateFrom, getJONo.joDateTo, getJONo.jOID, getJONo.castingID, getJONo.castingName, getJONo.plantIdString, getJONo.entityId, getJONo.processId, getJONo.supplierId, getJONo.itemId, getJONo.dateFrom, getJONo.dateTo, getJONo.reportType);
            // The table is mapped to the typed SetJONo model, so callers of this method depend on
            // that model's properties instead of on dictionary keys.
            var response = dt.ToList<SetJONo>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetBreakDownReport(GetBreakDownReport getBreakDownReport)
        {
            // The maintenance provider takes one BreakDownDetailsRequestContext instead of loose
            // arguments, so values are bound by property name and their order here does not
            // matter; a fresh context is built for each call and is not shared between requests.
            BreakDownDetailsRequestContext breakDownDetailsRequestContext = new BreakDownDetailsRequestContext
            {
                EntityId = getBreakDownReport.entityId,
                Parameter = getBreakDownReport.parameter,
                PageCode = getBreakDownReport.pageCode,
                IsMonthWise = getBreakDownReport.IsMonthWise,
                FromDate = getBreakDownReport.fromDate,
                ToDate = getBreakDownReport.toDate
            };

            // The context is the only argument, so adding a filter means a new property on
            // BreakDownDetailsRequestContext and a new assignment in the initializer above, not a
            // longer positional call.
            DataTable result = _maintenanceDataProvider.GetBreakDownDetails(breakDownDetailsRequestContext);
            // ConvertDataTableToDynamicList produces the string-keyed dictionaries the signature
            // promises, so the shape the caller sees is set by the provider's table and that
            // extension rather than by a typed model.
            var response = result.ConvertDataTableToDynamicList();

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetCastingWiseComparisonAnalysis(GetCastingWiseComparisonAnalysis getCastingWiseComparisonAnalysis)
        {
            // Both ids and names are passed for casting and customer, and isProductionDate travels
            // beside the date range, so the provider decides how they combine; nothing is checked
            // here, so an end date earlier than the start date reaches the provider as given.
            DataTable result = _SalesDataProvider.GetCastingWiseComparisonAnalysis(getCastingWiseComparisonAnalysis.startDate
                                                                            , getCastingWiseComparisonAnalysis.endDate
                                                                            , getCastingWiseComparisonAnalysis.castingId
                                                                            , getCastingWiseComparisonAnalysis.customerId
                                                                            , getCastingWiseComparisonAnalysis.metalId
                                                                            , getCastingWiseComparisonAnalysis.isProductionDate
                                                                            , getCastingWiseComparisonAnalysis.metalGroup
                                                                            , getCastingWiseComparisonAnalysis.castingName
                                                                            , getCastingWiseComparisonAnalysis.customerName
                                                                            , getCastingWiseComparisonAnalysis.entityId
                                                                            , getCastingWiseComparisonAnalysis.plantId);

            // The analysis table is flattened the same way as every other DataTable report in this
            // class.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetComparisionAnalysis(GetComparisionAnalysis getComparisionAnalysis)
        {
            // Compared with the casting-wise analysis, this call sends customerGroupId and active
            // and leaves out metalId, metalGroup and customerName; entityId and plantId close the
            // list in both.
            DataTable result = _SalesDataProvider.GetComparisionAnalysis(getComparisionAnalysis.startDate,
                                                                        getComparisionAnalysis.endDate,
                                                                        getComparisionAnalysis.castingId,
                                                                        getComparisionAnalysis.customerId,
                                                                        getComparisionAnalysis.customerGroupId,
                                                                        getComparisionAnalysis.active,
                                                                        getComparisionAnalysis.isProductionDate,
                                                                        getComparisionAnalysis.castingName,
                                                                        getComparisionAnalysis.entityId,
                                                                        getComparisionAnalysis.plantId);
            // No rows are filtered or reordered after the provider returns; conversion is the only
            // step between the table and the caller.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetItemWiseOrdervsDispatchDetail(GetItemWiseOrdervsDispatchDetail getItemWiseOrdervsDispatchDetail)
        {
            // excluedZero is forwarded under its own spelling; flagForCustomerGroup and active
            // come between customerId and the date range, and OrderApprovalRequire follows plantId
            // at the end.
            DataTable result = _SalesDataProvider.GetItemWiseOrdervsDispatchDetail(getItemWiseOrdervsDispatchDetail.castingId
                                                                                    , getItemWiseOrdervsDispatchDetail.customerId
                                                                                    , getItemWiseOrdervsDispatchDetail.flagForCustomerGroup
                                                                                    , getItemWiseOrdervsDispatchDetail.active
                                                                                    , getItemWiseOrdervsDispatchDetail.excluedZero
                                                                                    , getItemWiseOrdervsDispatchDetail.dateFrom
                                                                                    , getItemWiseOrdervsDispatchDetail.dateTo
                                                                                    , getItemWiseOrdervsDispatchDetail.entityId
                                                                                    , getItemWiseOrdervsDispatchDetail.plantId
                                                                                    , getItemWiseOrdervsDispatchDetail.OrderApprovalRequire
                                                                                    );
            // Any flag values in the request, including excluedZero, affect the result only
            // through the provider, since this method applies none of them itself.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetItemWiseProductionDetail(GetItemWiseProductionDetail getItemWiseProductionDetail)
        {
            // isRejectionDateWise sits right after the date range and before the id filters;
            // isRequestFromApp is last and is forwarded unchanged, so callers from any front end
            // must set it themselves.
            DataTable result = _ProductionDataProvider.GetItemWiseProductionDetail(getItemWiseProductionDetail.startDate,
                                                                                    getItemWiseProductionDetail.endDate,
                                                                                    getItemWiseProductionDetail.isRejectionDateWise,
                                                                                    getItemWiseProductionDetail.castingId,
                                                                                    getItemWiseProductionDetail.customerId,
                                                                                    getItemWiseProductionDetail.furnace,
                                                                                    getItemWiseProductionDetail.shift,
                                                                                    getItemWiseProductionDetail.metalId,
                                                                                    getItemWiseProductionDetail.entityId,
                                                                                    getItemWiseProductionDetail.plantId,
                                                                                    getItemWiseProductionDetail.isRequestFromApp
                                                                                    );
            // The result is returned as dictionaries, so columns added by the provider reach the
            // caller without changes to this method.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetMeltingSummaryData( GetMeltingSummaryData getMeltingSummaryData)
        {
            // Here the date range follows operator, batch, furnace and shift instead of leading
            // the list as in most reports above; productiondateFrom and productionDateTo keep the
            // request's mixed casing, which must be matched exactly when editing.
            DataTable result = _ProductionDataProvider.GetMeltingSummaryData(getMeltingSummaryData.operatorId,
                                                                    getMeltingSummaryData.batchId,
                                                                    getMeltingSummaryData.furnace,
                                                                    getMeltingSummaryData.shift,
                                                                    getMeltingSummaryData.productiondateFrom,
                                                                    getMeltingSummaryData.productionDateTo,
                                                                    getMeltingSummaryData.entityId,
                                                                    getMeltingSummaryData.plantId);

            // Conversion and return follow the common pattern; the melting summary has no typed
            // model.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetFurnaceSummaryData(GetMeltingSummaryData getMeltingSummaryData)
        {
            // Reuses the melting summary request type but reads only furnaceId, entityId and the
            // two production dates, so operatorId, batchId, furnace, shift and plantId set on the
            // request have no effect on this result. entityId precedes the dates in this call,
            // unlike the melting summary where the dates come first.
            DataTable result = _ProductionDataProvider.GetFurnaceSummaryData(getMeltingSummaryData.furnaceId,
                                                                              getMeltingSummaryData.entityId,
                                                                              getMeltingSummaryData.productiondateFrom,
                                                                              getMeltingSummaryData.productionDateTo);
            // With no plant argument, any plant narrowing for the furnace summary can only come
            // from the provider.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetMonthWiseProduction( GetMonthWiseProduction getMonthWiseProduction)
        {
            // Only the range, isProductionDate, entityId and plantId are sent, in that order;
            // there are no casting or customer filters for the month-wise view.
            DataTable result = _ProductionDataProvider.GetMonthWiseProduction(getMonthWiseProduction.startDate,
                                                                              getMonthWiseProduction.endDate,
                                                                              getMonthWiseProduction.isProductionDate,
                                                                              getMonthWiseProduction.entityId,
                                                                              getMonthWiseProduction.plantId);

            // The month-wise table is converted as returned, so any month grouping is whatever the
            // provider produced.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetDieCode>> GetDieCodeProduction(GetAllDieCode getAllDieCode)
        {
            // Only the entity and plant select the die codes; the pattern provider's table is
            // mapped to the typed SetDieCode model, so this method serves a lookup list rather
            // than a dynamic report.
            DataTable dt = _patternDataProvider.GetDieCode(getAllDieCode.entityID, getAllDieCode.plantId);
            var response = dt.ToList<SetDieCode>();
            return await Task.FromResult(response);
        }
        /// <summary>
        /// GetPendingProduction, GetPendingProductionWithAssembly, GetPendingProductionCustomerWise
        /// and GetPendingProductionScheduleBal all read the same GetPendingProduction request but
        /// call different provider methods with different subsets of its fields, so a field added
        /// to the request must be threaded by hand into each call that should honour it.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetPendingProduction(GetPendingProduction getPendingProduction)
        {
            // This variant forwards the widest filter set: after the shared fields through EndDate
            // it adds IsExcessReport, ShowAll, excludeScheduleOrder, isCustomerWiseGrouping and
            // excludePendingQty, then OrderApprovalRequire, MoldPlanAuto,
            // includePreviousDayPlanning and PatternTypeId.
            DataTable result = _ProductionDataProvider.GetPendingProduction(getPendingProduction.isOrderWise,
                                                                           getPendingProduction.orderWisePouring
                                                                         , getPendingProduction.dieId
                                                                         , getPendingProduction.castingId
                                                                         , getPendingProduction.metalId
                                                                         , getPendingProduction.metalType
                                                                         , getPendingProduction.orderNo
                                                                         , getPendingProduction.castingName
                                                                         , getPendingProduction.customerId
                                                                         , getPendingProduction.patternId
                                                                         , getPendingProduction.moldlineId
                                                                         , getPendingProduction.customerOrderId
                                                                         , getPendingProduction.priority
                                                                         , getPendingProduction.sandTypeId
                                                                         , getPendingProduction.core
                                                                         , getPendingProduction.availPattern
                                                                         , getPendingProduction.active
                                                                         , getPendingProduction.includeSaftyStock
                                                                         , getPendingProduction.entityId
                                                                         , getPendingProduction.plantId
                                                                         , getPendingProduction.StartDate
                                                                         , getPendingProduction.EndDate
                                                                         , getPendingProduction.IsExcessReport
                                                                         , getPendingProduction.ShowAll
                                                                         , getPendingProduction.excludeScheduleOrder
                                                                         , getPendingProduction.isCustomerWiseGrouping
                                                                         , getPendingProduction.excludePendingQty
                                                                         , getPendingProduction.OrderApprovalRequire
                                                                         , getPendingProduction.MoldPlanAuto
                                                                         , getPendingProduction.includePreviousDayPlanning
                                                                         , getPendingProduction.PatternTypeId
                                                                         );

            // The pending-production table is returned without further filtering, so
            // excludePendingQty and ShowAll act only through the provider.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetPendingProductionWithAssembly(GetPendingProduction getPendingProduction)
        {
            // Same arguments as GetPendingProduction plus the request's parameter, placed after
            // excludePendingQty and before OrderApprovalRequire; moving it by one slot would shift
            // every later value onto the wrong provider parameter wherever the types allow it to
            // compile.
            DataTable result = _ProductionDataProvider.GetPendingProductionWithAssembly(getPendingProduction.isOrderWise,
                                                                                         getPendingProduction.orderWisePouring
                                                                                       , getPendingProduction.dieId
                                                                                       , getPendingProduction.castingId
                                                                                       , getPendingProduction.metalId
                                                                                       , getPendingProduction.metalType
                                                                                       , getPendingProduction.orderNo
                                                                                       , getPendingProduction.castingName
                                                                                       , getPendingProduction.customerId
                                                                                       , getPendingProduction.patternId
                                                                                       , getPendingProduction.moldlineId
                                                                                       , getPendingProduction.customerOrderId
                                                                                       , getPendingProduction.priority
                                                                                       , getPendingProduction.sandTypeId
                                                                                       , getPendingProduction.core
                                                                                       , getPendingProduction.availPattern
                                                                                       , getPendingProduction.active
                                                                                       , getPendingProduction.includeSaftyStock
                                                                                       , getPendingProduction.entityId
                                                                                       , getPendingProduction.plantId
                                                                                       , getPendingProduction.StartDate
                                                                                       , getPendingProduction.EndDate
                                                                                       , getPendingProduction.IsExcessReport
                                                                                       , getPendingProduction.ShowAll
                                                                                       , getPendingProduction.excludeScheduleOrder
                                                                                       , getPendingProduction.isCustomerWiseGrouping
                                                                                       , getPendingProduction.excludePendingQty
                                                                                       ,getPendingProduction.parameter
                                                                                       , getPendingProduction.OrderApprovalRequire
                                                                                       , getPendingProduction.MoldPlanAuto
                                                                                       , getPendingProduction.includePreviousDayPlanning
                                                                                       , getPendingProduction.PatternTypeId
                                                                                       );

            // The assembly variant is converted exactly like the plain pending-production report,
            // so callers see the same dictionary shape for both.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetPendingProductionCustomerWise(GetPendingProduction getPendingProduction)
        {
            // Drops IsExcessReport, ShowAll, excludeScheduleOrder, isCustomerWiseGrouping and
            // excludePendingQty, so those request flags have no effect on the customer-wise
            // result; OrderApprovalRequire follows EndDate directly.
            DataTable result = _ProductionDataProvider.GetPendingProductionCustomerWise(getPendingProduction.isOrderWise,
                                                                         getPendingProduction.orderWisePouring
                                                                         , getPendingProduction.dieId
                                                                         , getPendingProduction.castingId
                                                                         , getPendingProduction.metalId
                                                                         , getPendingProduction.metalType
                                                                         , getPendingProduction.orderNo
                                                                         , getPendingProduction.castingName
                                                                         , getPendingProduction.customerId
                                                                         , getPendingProduction.patternId
                                                                         , getPendingProduction.moldlineId
                                                                         , getPendingProduction.customerOrderId
                                                                         , getPendingProduction.priority
                                                                         , getPendingProduction.sandTypeId
                                                                         , getPendingProduction.core
                                                                         , getPendingProduction.availPattern
                                                                         , getPendingProduction.active
                                                                         , getPendingProduction.includeSaftyStock
                                                                         , getPendingProduction.entityId
                                                                         , getPendingProduction.plantId
                                                                         , getPendingProduction.StartDate
                                                                         , getPendingProduction.EndDate
                                                                         , getPendingProduction.OrderApprovalRequire
                                                                         , getPendingProduction.MoldPlanAuto
                                                                         , getPendingProduction.includePreviousDayPlanning
                                                                         , getPendingProduction.PatternTypeId
                                                                         );
            // Customer grouping happens in the provider; this method only converts the table it
            // gets back.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetUnmappedStock(GetUnmappedStock getUnmappedStock)
        {
            // StockRequestContext is filled by property name, so order is free; only CastingId,
            // MetalId, CastingName, IsUnMapped, EntityId and PlantId reach the store provider, and
            // IsUnMapped is taken from the request as given rather than fixed by this method.
            StockRequestContext stockRequestContext = new StockRequestContext
            {
                CastingId = getUnmappedStock.CastingId,
                MetalId = getUnmappedStock.MetalId,
                CastingName = getUnmappedStock.CastingName,
                IsUnMapped = getUnmappedStock.IsUnMapped,
                EntityId = getUnmappedStock.EntityId,
                PlantId = getUnmappedStock.PlantId
            };

            // The store provider receives the whole context object, the same style as the
            // breakdown report.
            DataTable result = _StoreDataProvider.GetUnmappedStock(stockRequestContext);
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetOrderWiseFlagForPendingProduction()
        {
            // No request is read, so the caller cannot narrow this result; whatever table the
            // common provider returns is converted like the other reports.
            DataTable result = _commonDataProvider.GetOrderWiseFlagForPendingProduction();
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetPendingProductionScheduleBal(GetPendingProduction getPendingProduction)
        {
            // Passes only the shared fields up to EndDate; the flags GetPendingProduction sends
            // after it, from IsExcessReport through PatternTypeId, never reach this provider
            // method, so setting them on the request changes nothing here.
            DataTable result = _ProductionDataProvider.GetPendingProduction_ScheduleBal(getPendingProduction.isOrderWise,
                                                                         getPendingProduction.orderWisePouring
                                                                         , getPendingProduction.dieId
                                                                         , getPendingProduction.castingId
                                                                         , getPendingProduction.metalId
                                                                         , getPendingProduction.metalType
                                                                         , getPendingProduction.orderNo
                                                                         , getPendingProduction.castingName
                                                                         , getPendingProduction.customerId
                                                                         , getPendingProduction.patternId
                                                                         , getPendingProduction.moldlineId
                                                                         , getPendingProduction.customerOrderId
                                                                         , getPendingProduction.priority
                                                                         , getPendingProduction.sandTypeId
                                                                         , getPendingProduction.core
                                                                         , getPendingProduction.availPattern
                                                                         , getPendingProduction.active
                                                                         , getPendingProduction.includeSaftyStock
                                                                         , getPendingProduction.entityId
                                                                         , getPendingProduction.plantId
                                                                         , getPendingProduction.StartDate
                                                                         , getPendingProduction.EndDate
                                                                         );
            // The schedule-balance table is converted and returned in the same way as the other
            // pending-production variants.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Unlike GetOrderWiseFlagForPendingProduction, which returns the common provider's table,
        /// this reads a single bool from the production provider and wraps it in a typed model.
        /// </summary>
        public async Task<IEnumerable<SetOrderWiseFlagForPendingProduction>> GetPendingProductionOrderWise()
        {
            // The variable holds a bool despite its name; the provider is asked once, before the
            // list is built.
            bool dt = _ProductionDataProvider.Fetch_PendingProductionOrderWise();
            // The list is created with exactly one element, so the loop below runs once and the
            // caller always gets a one-item sequence; for example, a provider value of true yields
            // a single item with OrderWise set to true.
            List<SetOrderWiseFlagForPendingProduction> setOrderWiseFlagForPendingProductions = new List<SetOrderWiseFlagForPendingProduction> { new SetOrderWiseFlagForPendingProduction() };

            foreach (SetOrderWiseFlagForPendingProduction setOrderWiseFlagForPendingProduction in setOrderWiseFlagForPendingProductions)
            {
                setOrderWiseFlagForPendingProduction.OrderWise = dt;
            }
            // The one-item list goes back inside a completed task; there is no empty case, since
            // the element is created before the flag is read into it.
            return await Task.FromResult(setOrderWiseFlagForPendingProductions);
        }

        /// <summary>
        /// pageNumber, pageSize and initialLoad lead the argument list and go to the provider
        /// unchanged; no bounds are checked here, so a zero or negative page size reaches the
        /// provider as given.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetproductionReportSand(GetproductionReportSand getproductionReportSand)
        {
            // The filters after the paging values must stay identical, and in the same order, to
            // those in GetTotalRecordsProductionReport, or the page and the total count would
            // describe different result sets; NonCoreCasting is last in both calls.
            DataTable results = _ProductionDataProvider.GetproductionReportSand(getproductionReportSand.pageNumber,
                                                                               getproductionReportSand.pageSize,
                                                                               getproductionReportSand.initialLoad,
                                                                               getproductionReportSand.startDate,
                                                                               getproductionReportSand.endDate,
                                                                               getproductionReportSand.dieId,
                                                                               getproductionReportSand.castingId,
                                                                               getproductionReportSand.operatorId,
                                                                               getproductionReportSand.metalId,
                                                                               getproductionReportSand.batchId,
                                                                               getproductionReportSand.furnace,
                                                                               getproductionReportSand.shift,
                                                                               getproductionReportSand.heatCode,
                                                                               getproductionReportSand.customerCode,
                                                                               getproductionReportSand.metalType,
                                                                               getproductionReportSand.castingName,
                                                                               getproductionReportSand.customerId,
                                                                               getproductionReportSand.moldlineId,
                                                                               getproductionReportSand.entityId,
                                                                               getproductionReportSand.plantId,
                                                                               getproductionReportSand.NonCoreCasting
                                                                              );

            // The page of rows is returned as dictionaries; the total for the pager comes from the
            // separate count method.
            var response = results.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }


        public async Task<IEnumerable<SetTotalRecordsProductionReport>> GetTotalRecordsProductionReport(GetproductionReportSand getproductionReportSand)
        {
            // The paging values are forwarded here too even though only a total is wanted, keeping
            // this argument list parallel to the page query so both can be edited side by side.
            int totalCount = _ProductionDataProvider.GetTotalRecordsProductionReport(getproductionReportSand.pageNumber,
                                                                                   getproductionReportSand.pageSize,
                                                                                   getproductionReportSand.initialLoad,
                                                                                   getproductionReportSand.startDate,
                                                                                   getproductionReportSand.endDate,
                                                                                   getproductionReportSand.dieId,
                                                                                   getproductionReportSand.castingId,
                                                                                   getproductionReportSand.operatorId,
                                                                                   getproductionReportSand.metalId,
                                                                                   getproductionReportSand.batchId,
                                                                                   getproductionReportSand.furnace,
                                                                                   getproductionReportSand.shift,
                                                                                   getproductionReportSand.heatCode,
                                                                                   getproductionReportSand.customerCode,
                                                                                   getproductionReportSand.metalType,
                                                                                   getproductionReportSand.castingName,
                                                                                   getproductionReportSand.customerId,
                                                                                   getproductionReportSand.moldlineId,
                                                                                   getproductionReportSand.entityId,
                                                                                   getproductionReportSand.plantId,
                                                                                   getproductionReportSand.NonCoreCasting
                                                                                   );


            // The count is wrapped in a model so the method fits the IEnumerable return shape; for
            // a provider count of 250 the caller receives one SetTotalRecordsProductionReport with
            // TotalRecords set to 250, and with a page size of 50 that would be five pages, a
            // division this method leaves to the caller.
            SetTotalRecordsProductionReport setTotalRecordsProductionReports = new SetTotalRecordsProductionReport();
            setTotalRecordsProductionReports.TotalRecords = totalCount;

            // The single-element list mirrors the shape used by GetPendingProductionOrderWise, so
            // callers read the first item for the value.
            List<SetTotalRecordsProductionReport> response = new List<SetTotalRecordsProductionReport> { setTotalRecordsProductionReports };
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetproductionReportSandDownload(GetproductionReportSand getproductionReportSand)
        {
            // The download variant omits pageNumber, pageSize and initialLoad and adds
            // IsWithheatProperty just before NonCoreCasting, so it asks the provider for the full
            // filtered set instead of one page; the remaining filters keep the paged report's
            // order.
            DataTable results = _ProductionDataProvider.GetproductionReportSandDownload(getproductionReportSand.startDate,
                                                                               getproductionReportSand.endDate,
                                                                               getproductionReportSand.dieId,
                                                                               getproductionReportSand.castingId,
                                                                               getproductionReportSand.operatorId,
                                                                               getproductionReportSand.metalId,
                                                                               getproductionReportSand.batchId,
                                                                               getproductionReportSand.furnace,
                                                                               getproductionReportSand.shift,
                                                                               getproductionReportSand.heatCode,
                                                                               getproductionReportSand.customerCode,
                                                                               getproductionReportSand.metalType,
                                                                               getproductionReportSand.castingName,
                                                                               getproductionReportSand.customerId,
                                                                               getproductionReportSand.moldlineId,
                                                                               getproductionReportSand.entityId,
                                                                               getproductionReportSand.plantId,
                                                                               getproductionReportSand.IsWithheatProperty,
                                                                               getproductionReportSand.NonCoreCasting
                                                                              );

            // The full download table is converted in memory in one pass, so its size grows with
            // the date range and filters chosen.
            var response = results.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }


        public async Task<IEnumerable<dynamic>> FetchElements()
        {
            // Neither element fetch takes a request, so nothing can be filtered here; both return
            // DataSets flattened with ConvertDataSetToDynamicList, giving dynamic items rather
            // than string-keyed dictionaries.
            DataSet response = _ProductionDataProvider.FetchElements();
            var responseList = response.ConvertDataSetToDynamicList();
            return await Task.FromResult(responseList);
        }

        public async Task<IEnumerable<dynamic>> FetchAllElements()
        {
            // Differs from FetchElements only in which provider method is called; the conversion
            // and return are the same.
            DataSet response = _ProductionDataProvider.FetchAllElements();
            var responseList = response.ConvertDataSetToDynamicList();
            return await Task.FromResult(responseList);
        }

        public async Task<IEnumerable<dynamic>> GetProductionDailyReport(GetProductionDailyReport getProductionDailyReport)
        {
            // The daily report is selected by date range, then entity and plant, in that order; as
            // with the other DataSet methods the element type is plain dynamic.
            DataSet response = _ProductionDataProvider.GetProductionDailyReport(getProductionDailyReport.dateFrom, getProductionDailyReport.dateTo,
                getProductionDailyReport.entityId,
                getProductionDailyReport.plantId);
            var responseList = response.ConvertDataSetToDynamicList();
            return await Task.FromResult(responseList);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetStockOutItemList(GetStockOutItemList getStockOutItemList)
        {
            // ItemID, ItemName, ItemGroup, ItemCategory and Itemtype follow entityId and plantId;
            // the request's property casing is mixed, so names must be matched exactly when
            // editing.
            DataTable results = _itemStockDataProvider.GetStockOutItemList(getStockOutItemList.entityId, getStockOutItemList.plantId, getStockOutItemList.ItemID, getStockOutItemList.ItemName,
               getStockOutItemList.ItemGroup, getStockOutItemList.ItemCategory, getStockOutItemList.Itemtype);

            // The stock-out table is converted as returned, so which items count as out of stock
            // is decided by the provider.
            var response = results.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// GetPurchaseDashboardCount, GetPurchaseDashboardCountWithPara3 and
        /// GetPurchaseDashboardCountWithPara1 make the same provider call with the same five fields
        /// in the same order, so any difference between their results comes only from the values
        /// the caller puts in the request, such as parameter.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetPurchaseDashboardCount(GetPurchaseDashboardCount getPurchaseDashboardCount)
        {
            // The request's plant field is passed where other reports pass plantId, second after
            // entityId, followed by parameter and the date range.
            DataSet response = _PurchaseDataProvider.GetPurchaseDashboardCount(getPurchaseDashboardCount.entityId, getPurchaseDashboardCount.plant, getPurchaseDashboardCount.parameter, getPurchaseDashboardCount.startDate, getPurchaseDashboardCount.endDate);
            var responseList = response.ConvertDataSetToDynamicList();
            return await Task.FromResult(responseList);
        }

        public async Task<IEnumerable<dynamic>> GetPurchaseDashboardCountWithPara3(GetPurchaseDashboardCount getPurchaseDashboardCount)
        {
            // The request's own parameter is forwarded unchanged; nothing in this method sets it
            // to a fixed value.
            DataSet response = _PurchaseDataProvider.GetPurchaseDashboardCount(getPurchaseDashboardCount.entityId, getPurchaseDashboardCount.plant, getPurchaseDashboardCount.parameter, getPurchaseDashboardCount.startDate, getPurchaseDashboardCount.endDate);
            var responseList = response.ConvertDataSetToDynamicList();
            return await Task.FromResult(responseList);
        }

        public async Task<IEnumerable<dynamic>> GetPurchaseDashboardCountWithPara1(GetPurchaseDashboardCount getPurchaseDashboardCount)
        {
            // As in the two methods above, parameter and the dates pass straight through and the
            // DataSet is flattened to dynamic items.
            DataSet response = _PurchaseDataProvider.GetPurchaseDashboardCount(getPurchaseDashboardCount.entityId, getPurchaseDashboardCount.plant, getPurchaseDashboardCount.parameter, getPurchaseDashboardCount.startDate, getPurchaseDashboardCount.endDate);
            var responseList = response.ConvertDataSetToDynamicList();
            return await Task.FromResult(responseList);
        }

        public async Task<IEnumerable<Dictionary<string, dynamic>>> GetPatternAgeReport(GetPatternAgeReport getPatternAgeReport)
        {
            // beforeDays is forwarded between customerId and entityId; a zero or negative value is
            // not rejected here and reaches the pattern provider as given.
            DataTable result = _patternDataProvider.GetPatternAgeReport(getPatternAgeReport.patternId, getPatternAgeReport.customerId, getPatternAgeReport.beforeDays, getPatternAgeReport.entityId, getPatternAgeReport.plantId);
            // The age report is returned as dictionaries, so the columns the caller sees are those
            // the pattern provider produced.
            var response = result.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
    }
}
