/*
 * Turns report requests into row data by passing each request's fields to one of several data
 * providers and shaping what comes back. Most methods follow the same path: a synchronous provider
 * call returns a DataTable or DataSet, GlobleFunctionsHelper turns it into a list of column-name
 * dictionaries, and the list is wrapped in a completed task. A few methods map rows to typed
 * objects with ToList instead, and two return a provider's integer as is. The methods share no
 * mutable state of their own; they rely only on the provider fields, which they read and never
 * assign, and they can be called in any order.
 */
using System;
using System.Threading.Tasks;
using DAL;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;
using System.Collections.Generic;
using System.Linq;
using synoNor.Common.Helper;

using CommonUtilities;

namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        #region Stock Reports
        /// <summary>
        /// Returns die rows filtered by die id, die name and entity, one dictionary per DataTable
        /// row with column names as keys.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetDieRetificationReport(GetDieRetificationReport getDieRetificationReport)
        {
            var dt = _StoreDataProvider.FetchDieRetificationData(getDieRetificationReport.dieId, getDieRetificationReport.dieName, getDieRetificationReport.entityID);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // The provider call and the conversion have already run on the caller's thread by this
            // point, so the awaited task is already complete and the method never yields; a slow
            // query blocks the caller for its whole duration. Any exception from the provider or
            // helper is raised inside the async method and reaches the caller through the returned
            // task.
            return await Task.FromResult(response);
        }
        #endregion

        #region Plan And Production Vs Dispatch
        /// <summary>
        /// Reads forging data for one entity, month, year and plant as a DataSet, so the result can
        /// carry several tables. ConvertDataSetToDynamicList shapes all of them into the returned
        /// sequence, which is typed as plain objects rather than dictionaries.
        /// </summary>
        public async Task<IEnumerable<object>> GetForgingExtrusionPartsInventoryReport(GetForgingExtrusionPartsInventoryReport obj)
        {

            var ds = _ProductionDataProvider.ForgingReport(obj.entityId, obj.month, obj.year, obj.plantId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Passes the request's entity, casting, customer, metal and IsExclude flag straight
        /// through to the plant-wise inventory query; any filtering on these values happens in the
        /// provider, not here.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetPlantWiseStockSummary(GetPlantWiseStockSummary getPlantWiseStockSummary)
        {
            var dt = _ProductionDataProvider.Fetch_PlantWiseInventory(getPlantWiseStockSummary.entityId, getPlantWiseStockSummary.castingId, getPlantWiseStockSummary.castingName, getPlantWiseStockSummary.customerId, getPlantWiseStockSummary.metalId, getPlantWiseStockSummary.IsExclude);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Takes no request object, so the same provider query runs for every call and the caller
        /// cannot narrow it here.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetFillitemolderDaysGetdata()
        {
            var dt = _StoreDataProvider.GetFillitemolderDaysGetdata();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Uses the DataTable conversion like its neighbours, yet is declared to return IEnumerable
        /// of object. IEnumerable is covariant, so the dictionary list is accepted as a sequence of
        /// objects without any copy; callers must cast each element back to a dictionary to read
        /// its columns.
        /// </summary>
        public async Task<IEnumerable<object>> GetWIPolderdays()
        {
            var dt = _StoreDataProvider.GetWIPolderdays();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Hands the plant filter to the provider as PlantIdString, a string, along with the
        /// casting id and print order number. The value is passed through unchanged and unparsed.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetInvestmentCastingReport(GetInvestmentCastingReport getInvestmentCastingReport)
        {
            var dt = _StoreDataProvider.Investment_castingReport(getInvestmentCastingReport.castingID, getInvestmentCastingReport.PlantIdString, getInvestmentCastingReport.printOrderNo);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        #endregion

        #region JobWork Reports

        /// <summary>
        /// Job-out and job-return transactions for a casting, plant, entity, supplier and date
        /// range; the method name says casting transaction while the provider method says job out
        /// and job return, but both refer to this one query.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetCastingTransactionForJobwork(GetJobOutANDJobReturnTransaction getJobOutANDJobReturnTransaction)
        {
            var dt = _JobWorkDataProvider.GetJobOutANDJobReturnTransaction(getJobOutANDJobReturnTransaction.castingId, getJobOutANDJobReturnTransaction.plantId, getJobOutANDJobReturnTransaction.entityId, getJobOutANDJobReturnTransaction.fromDate, getJobOutANDJobReturnTransaction.toDate, getJobOutANDJobReturnTransaction.supplierId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Builds the ITC report from the provider's job-return download query, passing twelve
        /// request fields in order.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetITCReport(GetITCReport getITCReport)
        {
            // The last two arguments are fixed at zero and an empty string instead of coming from
            // the request, so callers of this method cannot set them; another report that needs
            // them must call the provider directly.
            var dt = _JobWorkDataProvider.GetJobReturnDetailsDownload(getITCReport.withOutHeat, getITCReport.castingId, getITCReport.supplierId, getITCReport.processId, getITCReport.jrId, getITCReport.joId, getITCReport.startDate, getITCReport.endDate, getITCReport.entityId, getITCReport.plantId, getITCReport.itcTable, getITCReport.SeriesId, 0, string.Empty);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Forwards the date range, casting, customer, job, casting name, entity, plant and process
        /// to the payment query in the order the provider expects; swapping two arguments of the
        /// same type would compile and silently change the filter.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetJobWorkPaymentReport(GetJobWorkPaymentReport getJobWorkPaymentReport)
        {
            var dt = _JobWorkDataProvider.GetJobWorkPaymentReport(getJobWorkPaymentReport.startDate, getJobWorkPaymentReport.endDate, getJobWorkPaymentReport.castingId, getJobWorkPaymentReport.customerId, getJobWorkPaymentReport.jobId, getJobWorkPaymentReport.castingName, getJobWorkPaymentReport.entityId, getJobWorkPaymentReport.plantId, getJobWorkPaymentReport.processId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Filters only by entity id; every other field on the request is ignored.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetJobOutConsumedItem(GetJobOutConsumedItem getJobOutConsumedItem)
        {
            var dt = _JobWorkDataProvider.GetJobOutConsumedItem(getJobOutConsumedItem.entityId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Passes PageName along with the filters, so the same provider query can serve several
        /// screens, each identified by the page name the caller sends.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetJobOutConsumedMaterial(GetJobOutConsumedMaterial getJobOutConsumedMaterial)
        {
            var dt = _JobWorkDataProvider.GetJobOutConsumedMaterial(getJobOutConsumedMaterial.plantId, getJobOutConsumedMaterial.entityId, getJobOutConsumedMaterial.supplierId, getJobOutConsumedMaterial.joId, getJobOutConsumedMaterial.itemId, getJobOutConsumedMaterial.dateFrom, getJobOutConsumedMaterial.dateTo, getJobOutConsumedMaterial.JOBOrderID, getJobOutConsumedMaterial.PageName);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The showHeatWise, showHeatCode and showInMatrix flags go to the provider with the
        /// filters, so the shape of the returned rows can depend on them. The dictionaries carry
        /// whatever columns come back.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetPendingJobWorkStatus(GetPendingJobWorkStatus getPendingJobWorkStatus)
        {
            var dt = _JobWorkDataProvider.GetItemWiseJobOutAndJobReturnDetail(getPendingJobWorkStatus.startDate, getPendingJobWorkStatus.endDate, getPendingJobWorkStatus.castingId, getPendingJobWorkStatus.customerId, getPendingJobWorkStatus.processId, getPendingJobWorkStatus.showHeatWise, getPendingJobWorkStatus.showHeatCode, getPendingJobWorkStatus.entityId, getPendingJobWorkStatus.plantId,getPendingJobWorkStatus.showInMatrix);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion

        #region Supplier Evaluation
        /// <summary>
        /// Only report here whose provider is itself asynchronous: the DataSet is awaited before
        /// conversion, so the thread is released while the query runs.
        /// </summary>
        public async Task<IEnumerable<object>> GetSupplierJobOutPerformance(GetSupplierEval getSupplierEval)
        {
            var ds = await _SupplierEvaluationDataProvider.GetSupplierJobOutPerformance(getSupplierEval.isDetail, getSupplierEval.invoiceDateFrom, getSupplierEval.invoiceDateTo, getSupplierEval.supplierId, getSupplierEval.castingID, getSupplierEval.entityId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            // After the real await above, wrapping the converted list in Task.FromResult adds
            // nothing beyond keeping the same pattern as the other reports.
            return await Task.FromResult(response);
        }
        #endregion

        #region Account Reports

        /// <summary>
        /// The three receivable reports share one request type and the same eight arguments in the
        /// same order; only the provider method differs. The all, due and overDue fields are passed
        /// as separate values, and how they combine is decided by the provider.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetAccountReceivable(GetAccountReceivable getAccountReceivable)
        {
            var dt = _AccountDataProvider.GetAccountReceivable(getAccountReceivable.startDate, getAccountReceivable.endDate, getAccountReceivable.customerId, getAccountReceivable.all, getAccountReceivable.due, getAccountReceivable.overDue, getAccountReceivable.entityId, getAccountReceivable.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same arguments as GetAccountReceivable, read through the provider's report query instead
        /// of the plain receivable query.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetAccountReceivableReport(GetAccountReceivable getAccountReceivable)
        {
            var dt = _AccountDataProvider.GetAccountReceivableReport(getAccountReceivable.startDate, getAccountReceivable.endDate, getAccountReceivable.customerId, getAccountReceivable.all, getAccountReceivable.due, getAccountReceivable.overDue, getAccountReceivable.entityId, getAccountReceivable.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Customer-wise version of the receivable report; the misspelt provider name must be kept
        /// as is, since it is what the call binds to.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetAccountReceivableReportCustomrtWise(GetAccountReceivable getAccountReceivable)
        {
            var dt = _AccountDataProvider.GetAccountReceivableReportCustomrtWise(getAccountReceivable.startDate, getAccountReceivable.endDate, getAccountReceivable.customerId, getAccountReceivable.all, getAccountReceivable.due, getAccountReceivable.overDue, getAccountReceivable.entityId, getAccountReceivable.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        #endregion

        #region Sales Report  details
        /// <summary>
        /// Heat number and heat code dispatch reports both take GetHeatNoCastingDispatchReport and
        /// pass only its entity and date range.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetHeatNoCastingDispatchReport(GetHeatNoCastingDispatchReport getHeatNoCastingDispatchReport)
        {
            var dt = _ProductionDataProvider.GetHeatNo_Casting_Dispatch_Report(getHeatNoCastingDispatchReport.entityID, getHeatNoCastingDispatchReport.fromDate, getHeatNoCastingDispatchReport.toDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Differs from the heat number report only in the provider method called; the request type
        /// and arguments are the same.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetHeatCodeCastingDispatchReport(GetHeatNoCastingDispatchReport getHeatNoCastingDispatchReport)
        {
            var dt = _ProductionDataProvider.GetHeatCode_Casting_Dispatch_Report(getHeatNoCastingDispatchReport.entityID, getHeatNoCastingDispatchReport.fromDate, getHeatNoCastingDispatchReport.toDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Dispatch details for a date range filtered by casting, customer, batch, casting name,
        /// entity, plant and heat code.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetCastingDispatchDetail(GetCastingDispatchDetail getCastingDispatchDetail)
        {

            var dt = _SalesDataProvider.GetCastingDispatchDetail(getCastingDispatchDetail.startDate, getCastingDispatchDetail.endDate, getCastingDispatchDetail.castingId, getCastingDispatchDetail.customerId, getCastingDispatchDetail.batchId, getCastingDispatchDetail.castingName, getCastingDispatchDetail.entityId, getCastingDispatchDetail.plantId, getCastingDispatchDetail.HeatCode);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion
        #region Customer Reports

        /// <summary>
        /// Tonnage by customer as a DataSet, so several result tables can come back, for example
        /// summary and detail sets depending on IsSummary and FYMonth; all of them are flattened by
        /// ConvertDataSetToDynamicList.
        /// </summary>
        public async Task<IEnumerable<object>> GetCustomerTonnage(GetCustomerTonnage getCustomerTonnage)
        {
            var ds = _customerDataProvider.GetCustomerTonnage(getCustomerTonnage.CastName, getCustomerTonnage.CustID, getCustomerTonnage.CastingID, getCustomerTonnage.Datefrom, getCustomerTonnage.DateTo, getCustomerTonnage.PlantID, getCustomerTonnage.EntityID, getCustomerTonnage.FYMonth,getCustomerTonnage.IsSummary);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Sends two date ranges, the main one and a comparison one, plus topResult and active, so
        /// the provider can rank and compare periods.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetBusinessAnalysisDetails(GetBusinessAnalysisDetails getBusinessAnalysisDetails)
        {
            var dt = _SalesDataProvider.GetBusinessAnalysisDetails(getBusinessAnalysisDetails.topResult, getBusinessAnalysisDetails.startTime, getBusinessAnalysisDetails.endDate, getBusinessAnalysisDetails.compareStartDate, getBusinessAnalysisDetails.compareEndDate, getBusinessAnalysisDetails.active, getBusinessAnalysisDetails.castingId, getBusinessAnalysisDetails.customerId, getBusinessAnalysisDetails.castingName, getBusinessAnalysisDetails.entityId, getBusinessAnalysisDetails.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Reuses the business analysis request but leaves out topResult and active, so those two
        /// fields have no effect on the item list.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetBusinessAnalysisItems(GetBusinessAnalysisDetails getBusinessAnalysisDetails)
        {
            var dt = _SalesDataProvider.GetBusinessAnalysisItems(getBusinessAnalysisDetails.startTime, getBusinessAnalysisDetails.endDate, getBusinessAnalysisDetails.compareStartDate, getBusinessAnalysisDetails.compareEndDate, getBusinessAnalysisDetails.castingId, getBusinessAnalysisDetails.customerId, getBusinessAnalysisDetails.castingName, getBusinessAnalysisDetails.entityId, getBusinessAnalysisDetails.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Unlike most reports here, the rows are mapped to SetDispatchSlipNumber objects, so the
        /// result is typed and only the columns that type binds are carried over.
        /// </summary>
        public async Task<IEnumerable<SetDispatchSlipNumber>> GetDispatchSlipNumber(GetDispatchSlipNumber getDispatchSlipNumber)
        {

            var dt = _SalesDataProvider.GetDispatchSlipNumber(getDispatchSlipNumber.entityId,getDispatchSlipNumber.plantId);

            // The ToList extension on the DataTable does the row-to-object mapping; a renamed
            // column in the provider's result would need a matching change in
            // SetDispatchSlipNumber.
            var response = dt.ToList<SetDispatchSlipNumber>();

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Filters include condition of supply and SeriesId along with the usual date, casting,
        /// customer, dispatch, entity and plant fields.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetDispatchDetailReport(GetDispatchDetailReport getDispatchDetailReport)
        {

            var dt = _SalesDataProvider.GetDispatchDetailReport(getDispatchDetailReport.startDate, getDispatchDetailReport.endDate, getDispatchDetailReport.active, getDispatchDetailReport.castingId, getDispatchDetailReport.customerId, getDispatchDetailReport.dispatchId, getDispatchDetailReport.castingName, getDispatchDetailReport.entityId, getDispatchDetailReport.plantId, getDispatchDetailReport.condOfSupply, getDispatchDetailReport.SeriesId);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Looks up a common lookup table by the request's GroupName and maps each row to
        /// SetCondOfSupply; any group name is accepted, so the caller decides which list is read.
        /// </summary>
        public async Task<IEnumerable<SetCondOfSupply>> CondOfSupply(CondOfSupply condOfSupply)
        {

            var dt = _commonDataProvider.GetCommonDataTable(condOfSupply.GroupName);

            var response = dt.ToList<SetCondOfSupply>();

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Dispatch against return data for one customer, date range and entity, with plants passed
        /// as a single string; the DataSet result is flattened like the other multi-table reports.
        /// </summary>
        public async Task<IEnumerable<object>> GetDispatchVsReturnData(GetDispatchVsReturnData getDispatchVsReturnData)
        {
            var ds = _SalesDataProvider.DispatchVsReturnData(getDispatchVsReturnData.customerId, getDispatchVsReturnData.fromDate, getDispatchVsReturnData.toDate, getDispatchVsReturnData.entityId, getDispatchVsReturnData.plantIdString);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        #endregion

        #region Export Summary/Sales Summary
        /// <summary>
        /// Export summary for a date range, entity and plant.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetExportSummary(GetExportSummary getExportSummary)
        {
            var dt = _exportDataProvider.GetExportSummary(getExportSummary.startDate, getExportSummary.endDate, getExportSummary.entityId, getExportSummary.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns a dictionary list through the object-typed signature, as GetWIPolderdays does;
        /// plants are passed as the PlantString field.
        /// </summary>
        public async Task<IEnumerable<object>> GetHSNSalesSummaryReport(GetHSNSalesSummaryReport getHSNSalesSummaryReport)
        {
            var dt = _SalesDataProvider.HSNSalesSummaryReport(getHSNSalesSummaryReport.fromDate, getHSNSalesSummaryReport.toDate, getHSNSalesSummaryReport.entityId, getHSNSalesSummaryReport.PlantString);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Payment details filtered by customer, entity and plant only, without a date range.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetCustomerPaymentDetails(GetCustomerPaymentDetails getCustomerPaymentDetails)
        {
            var dt = _AccountDataProvider.GetCustomerPaymentDetails(getCustomerPaymentDetails.customerId, getCustomerPaymentDetails.entityId, getCustomerPaymentDetails.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion
        #region Sales Report  details
        /// <summary>
        /// Sales per metal group for a date range and customer, returned as one dictionary per row
        /// of the provider's table.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetMetalGroupWiseSalesChart(GetMetalGroupWiseSalesChart  getMetalGroupWiseSalesChart)
        {

            var dt = _SalesDataProvider.GetMetalGroupWiseSalesChart(getMetalGroupWiseSalesChart.startDate, getMetalGroupWiseSalesChart.endDate, getMetalGroupWiseSalesChart.customerId, getMetalGroupWiseSalesChart.entityId, getMetalGroupWiseSalesChart.plantId);
          
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// TypeOfVoucher, seriesId, condOfSupply and active are passed with the customer and date
        /// range; the order must match the provider's parameters.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetSalesReport(GetSalesReport getSalesReport)
        {

            var dt = _SalesDataProvider.SalesReport(getSalesReport.customerId, getSalesReport.fromDate, getSalesReport.toDate, getSalesReport.entityId, getSalesReport.active, getSalesReport.seriesId, getSalesReport.condOfSupply, getSalesReport.TypeOfVoucher);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion
        #region Dispatch List
        /// <summary>
        /// Returns one page of dispatch records: initialLoad, pageNumber and pageSize go to the
        /// provider with the filters, and paging is done in the query rather than in memory here.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetDispatchRecords(GetDispatchRecords getDispatchRecords)
        {
            // Twenty-one positional arguments, several of the same type; adding a filter means
            // adding it here and in the provider at the same position.
            var dt = _SalesDataProvider.GetDispatchRecords(getDispatchRecords.initialLoad, getDispatchRecords.pageNumber, getDispatchRecords.pageSize, getDispatchRecords.customerId, getDispatchRecords.castingId, getDispatchRecords.dispatchId, getDispatchRecords.challanNo, getDispatchRecords.castingName, getDispatchRecords.seriesId, getDispatchRecords.dateFrom, getDispatchRecords.dateTo, getDispatchRecords.isExport, getDispatchRecords.isCustomerCode, getDispatchRecords.entityId, getDispatchRecords.plantIdString, getDispatchRecords.PageName, getDispatchRecords.isCancel, getDispatchRecords.condOfSupply,getDispatchRecords.purchaseItemId,getDispatchRecords.itemName,getDispatchRecords.isProforma);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Takes the same request as GetDispatchRecords but sends neither the paging values nor
        /// isCustomerCode. When a filter is added to the listing, add it here as well so the count
        /// is computed over the same filters. The integer comes straight from the provider, and the
        /// call runs synchronously before the task completes.
        /// </summary>
        public async Task<int> GetDispatchTotalRecordsCount(GetDispatchRecords obj)
        {
            return _SalesDataProvider.GetDispatchTotalRecordsCount(obj.customerId, obj.castingId, obj.dispatchId, obj.challanNo, obj.castingName, obj.seriesId, obj.dateFrom, obj.dateTo, obj.isExport, obj.entityId, obj.plantIdString, obj.PageName, obj.isCancel, obj.condOfSupply, obj.purchaseItemId, obj.itemName, obj.isProforma);
        }
        
        /// <summary>
        /// Reads the entity, accessType and userId fields from the dispatch request and returns the
        /// provider's integer unchanged; what each value means is set by the provider.
        /// </summary>
        public async Task<int> GetInvoiceApprovalRight(GetDispatchRecords obj)
        {
            return _SalesDataProvider.GetInvoiceApprovalRight(obj.entityId, obj.accessType, obj.userId);
        }

        /// <summary>
        /// The download uses the listing filters without the paging values or isCancel and returns
        /// a DataSet, so its output can span several tables, all flattened into one object
        /// sequence.
        /// </summary>
        public async Task<IEnumerable<object>> GetDispatchRecordsForDownload(GetDispatchRecords getDispatchRecords)
        {
            var ds = _SalesDataProvider.GetDispatchRecordsForDownload(getDispatchRecords.customerId, getDispatchRecords.castingId, getDispatchRecords.dispatchId, getDispatchRecords.challanNo, getDispatchRecords.castingName, getDispatchRecords.seriesId, getDispatchRecords.dateFrom, getDispatchRecords.dateTo, getDispatchRecords.isExport, getDispatchRecords.isCustomerCode, getDispatchRecords.entityId, getDispatchRecords.plantIdString, getDispatchRecords.PageName, getDispatchRecords.condOfSupply, getDispatchRecords.purchaseItemId, getDispatchRecords.itemName, getDispatchRecords.isProforma);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        #endregion
    }
}
