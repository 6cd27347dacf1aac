/*
 * Fetches report, lookup and trend-chart data for a reports service, and exports a transfer slip
 * as a PDF. Nearly every method copies fields from a request object into one data provider call,
 * gets back a DataTable, and turns it into either a list of dictionaries
 * (ConvertDataTableToDynamicList) or a typed list (ToList<T>). Most provider calls here are
 * synchronous, so those methods finish on the calling thread and only wrap the result with
 * Task.FromResult; a few await the provider first. The methods share only the injected providers
 * and services, and need no particular call order. DispatchSlipReportExportAsync chooses an export
 * path by page name; for transfer slips it collects data, settings and a user name, prunes the
 * export folder, and returns the path of the exported PDF.
 */
using CommonUtilities;
using DAL;
using DAL.Models;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Reports;
using ReportViewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Web;
namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        /// <summary>
        /// Request fields go to the provider by position, so this argument order must match the
        /// provider's parameter order. Swapping two arguments of the same type, such as startDate
        /// and endDate, would still compile but would query the wrong range.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetPatternAmortiseCostReportData(GetPatternAgeReport getPatternAgeReport)
        {
            var dt = _patternDataProvider.GetPatternAmortiseCostReportData(getPatternAgeReport.patternId, getPatternAgeReport.customerId, getPatternAgeReport.startDate, getPatternAgeReport.endDate, getPatternAgeReport.entityId, getPatternAgeReport.plantId);
            // Nothing here filters or renames columns, so the response carries whatever the
            // provider's table holds, and a column change in the query reaches callers unchanged.
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            // Task.FromResult wraps a list that is already built, so awaiting it never waits; the
            // method runs to completion before its task is returned.
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetPatternIssueDetailByPatternId(GetPatternAgeReport getPatternAgeReport)
        {
            // Uses the same request type as GetPatternAmortiseCostReportData, but sends no dates,
            // and customerId comes last here instead of second.
            var dt = _patternDataProvider.GetPatternIssueDetailByPatternId(getPatternAgeReport.patternId, getPatternAgeReport.entityId, getPatternAgeReport.plantId, getPatternAgeReport.customerId);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetPlanningWisePatternListReportData(GetPlanningWisePatternListReportData getPlanningWisePatternListReportData)
        {
            // isMelting is passed through unchanged alongside the date range, and the provider
            // decides how it narrows the list.
            var dt = _patternDataProvider.GetPlanningWisePatternListReportData(getPlanningWisePatternListReportData.patternId, getPlanningWisePatternListReportData.startDate, getPlanningWisePatternListReportData.endDate, getPlanningWisePatternListReportData.isMelting, getPlanningWisePatternListReportData.entityId, getPlanningWisePatternListReportData.plantId);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetToolData(GetToolData getToolData)
        {
            // Scoped by entityId only; plantId is not sent for tool data.
            var dt = _patternDataProvider.GetToolData(getToolData.entityId, getToolData.id, getToolData.reportId);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<SetPatternCode>> GetIssuedPatternCode(GetPatternCode getPatternCode)
        {
            var dt = _patternDataProvider.GetIssuedPatternCode(getPatternCode.EntityId, getPatternCode.PlantId);
            // Builds SetPatternCode objects instead of dictionaries, so the response shape is
            // fixed by that class rather than by the table's columns.
            List<SetPatternCode> response = dt.ToList<SetPatternCode>();
            return await Task.FromResult(response);
        }
        /// <summary>
        /// A List&lt;Dictionary&lt;string, object&gt;&gt; can be returned as
        /// IEnumerable&lt;dynamic&gt; because IEnumerable&lt;T&gt; is covariant over reference
        /// types.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCoreBoxPattern(GetPatternCode getPatternCode)
        {
            var dt = _patternDataProvider.GetCoreBoxPattern(getPatternCode.EntityId, getPatternCode.PlantId);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<SetTool>> GetTool(GetPatternAgeReport getPatternAgeReport)
        {
            // Only entityId is read from the request; its dates and other ids are ignored.
            var dt = _patternDataProvider.GetTool(getPatternAgeReport.entityId);
            List<SetTool> response = dt.ToList<SetTool>();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<SetContractor>> GetContractor()
        {
            // Takes no request, so the contractor list is not scoped by entity or plant.
            var dt = _employeeDataProvider.GetContractor();
            List<SetContractor> response = dt.ToList<SetContractor>();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetCastingProductionTrendChart(GetCastingProductionTrendChart getCastingProductionTrendChart)
        {
            // Casting and metal are each sent both as an id and as a name, together with
            // metalGroup, and the provider decides which of them filters the chart.
            var dt = _ProductionDataProvider.GetCastingProductionTrendChart(getCastingProductionTrendChart.castingId, getCastingProductionTrendChart.castingName, getCastingProductionTrendChart.metalId, getCastingProductionTrendChart.metalName, getCastingProductionTrendChart.metalGroup, getCastingProductionTrendChart.entityId, getCastingProductionTrendChart.plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetCastingSalesTrendChart(GetCastingSalesTrendChart getCastingSalesTrendChart)
        {
            // Eleven values are passed positionally, ending with SeriesId. Any reordering of the
            // provider's parameters must be mirrored here.
            var dt = _SalesDataProvider.GetCastingSalesTrendChart(getCastingSalesTrendChart.castingId, getCastingSalesTrendChart.customerId, getCastingSalesTrendChart.metalId, getCastingSalesTrendChart.metalGroup, getCastingSalesTrendChart.castingName, getCastingSalesTrendChart.customerName, getCastingSalesTrendChart.metalName, getCastingSalesTrendChart.customerGroup, getCastingSalesTrendChart.entityId, getCastingSalesTrendChart.plantId, getCastingSalesTrendChart.SeriesId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetDaywiseTotalHeat(GetDaywiseTotalHeat getDaywiseTotalHeat)
        {
            var dt = _ProductionDataProvider.GetDayWiseTotalHeat(getDaywiseTotalHeat.startDate, getDaywiseTotalHeat.endDate, getDaywiseTotalHeat.entityId, getDaywiseTotalHeat.plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<SetMeterName>> GetMeterName(GetDaywiseTotalHeat getDaywiseTotalHeat)
        {
            // Meter names come from the power provider, while the consumption figures below come
            // from the production provider.
            var dt = _powerDataProvider.GetMeterName(getDaywiseTotalHeat.entityId, getDaywiseTotalHeat.plantId);
            var response = dt.ToList<SetMeterName>();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetDayWisePowerConsuption(GetDayWisePowerConsuption getDayWisePowerConsuption)
        {
            // meters, isDayWise, isAllMeter and financialYear are all passed as received, and the
            // provider chooses the grouping from them.
            var dt = _ProductionDataProvider.GetDayWisePowerConsuption(getDayWisePowerConsuption.startDate, getDayWisePowerConsuption.endDate, getDayWisePowerConsuption.meters, getDayWisePowerConsuption.isDayWise, getDayWisePowerConsuption.isAllMeter, getDayWisePowerConsuption.financialYear, getDayWisePowerConsuption.entityId, getDayWisePowerConsuption.plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetDayWisePowerConsuption_ISDayWise(GetDayWisePowerConsuption getDayWisePowerConsuption)
        {
            // Makes the same provider call with the same arguments as GetDayWisePowerConsuption;
            // isDayWise is still read from the request, so both methods return the same data for
            // the same request.
            var dt = _ProductionDataProvider.GetDayWisePowerConsuption(getDayWisePowerConsuption.startDate, getDayWisePowerConsuption.endDate, getDayWisePowerConsuption.meters, getDayWisePowerConsuption.isDayWise, getDayWisePowerConsuption.isAllMeter, getDayWisePowerConsuption.financialYear, getDayWisePowerConsuption.entityId, getDayWisePowerConsuption.plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetProductionVsRejectionTrendData(GetProductionVsRejectionTrendData getProductionVsRejectionTrendData)
        {
            // The request's property names are mixed in case (CastingId, metalName), and each must
            // be read exactly as declared on the request type.
            var dt = _ProductionDataProvider.GetProductionVsRejectionTrendChart(getProductionVsRejectionTrendData.CastingId, getProductionVsRejectionTrendData.CastingName, getProductionVsRejectionTrendData.MetalID, getProductionVsRejectionTrendData.metalName, getProductionVsRejectionTrendData.metalGroup, getProductionVsRejectionTrendData.CustomerId, getProductionVsRejectionTrendData.customerName, getProductionVsRejectionTrendData.customerGroup, getProductionVsRejectionTrendData.EntityId, getProductionVsRejectionTrendData.PlantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetSalesAmountTrendMoMChart(GetSalesAmountTrendMoMChart getSalesAmountTrendMoMChart)
        {
            // The month-on-month chart is scoped only by entity and plant; no dates are sent.
            var dt = _SalesDataProvider.GetSalesAmountTrendMoMChart(getSalesAmountTrendMoMChart.entityId, getSalesAmountTrendMoMChart.plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetSalesAmountTrendMoMChartDrillThrough(GetSalesAmountTrendMoMChart getSalesAmountTrendMoMChart)
        {
            // Drill-through sends month and yearId in addition to the chart's entity and plant
            // scope.
            var dt = _SalesDataProvider.GetSalesAmountTrendMoMChartDrillThrough(getSalesAmountTrendMoMChart.month, getSalesAmountTrendMoMChart.yearId, getSalesAmountTrendMoMChart.entityId, getSalesAmountTrendMoMChart.plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetSalesAmountTrendMoMChartDownload(GetSalesAmountTrendMoMChart getSalesAmountTrendMoMChart)
        {
            // Uses the same scope as the chart itself but calls the provider's separate download
            // query.
            var dt = _SalesDataProvider.GetSalesAmountTrendMoMChartDownload(getSalesAmountTrendMoMChart.entityId, getSalesAmountTrendMoMChart.plantId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetMonthPlaningDetails(GetManageSchedulingPlanning getManageSchedulingPlanning)
        {
            // Planning details are filtered by EntityId and the plan date range; no plant is sent.
            var dt = _planningDataProvider.GetMonthPlaningDetails(getManageSchedulingPlanning.EntityId, getManageSchedulingPlanning.PlanStartDate, getManageSchedulingPlanning.PlanEndDate);
            List<Dictionary<string, object>> response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<SetOrderNo>> GetCustomerOrderNo(CustomerOrderNoRequestContext customerOrderNoRequestContext)
        {
            // The whole request context is handed to the provider, so the fields used are decided
            // there.
            var dt = _OrderDataProvider.GetCustomerOrderNo(customerOrderNoRequestContext);
            List<SetOrderNo> response = dt.ToList<SetOrderNo>();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetDispatchAdviceNo(DispatchAdvicePendingReport obj)
        {
            // Plants are sent as PlantString rather than a single id, together with IsDone and
            // CustomerID.
            var dt = _SalesDataProvider.GetDispatchAdviceNo(obj.EntityId, obj.PlantString, obj.IsDone, obj.CustomerID);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> DispatchAdvicePendingReport(DispatchAdvicePendingReport obj)
        {
            var dt = _SalesDataProvider.DispatchAdvicePendingReport(obj.FromDate, obj.ToDate, obj.EntityId, obj.PlantString, obj.CustomerID, obj.DispatchAdviceId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetMinMaxPropertyOfMetalOrCasting(GetMeltingLogSheet obj)
        {
            var ds = _ProductionDataProvider.GetMinMaxPropertyOfMetalOrCasting(obj.MetalId, obj.CastingId);
            // This provider returns a DataSet rather than a DataTable, so the data-set converter
            // is used instead.
            var response = ds.ConvertDataSetToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetItemInventoryDetailsRMDownload(GetInventoryRM obj)
        {
            // Convert.ToInt16 narrows EntityId to 16 bits and throws OverflowException for values
            // outside -32768 to 32767 rather than truncating them.
            var dt = _StoreDataProvider.GetItemInventoryDetailsRMDownload(obj.IncludeZero, obj.PurchaseItemId, obj.PurchaseItemTypeId, obj.PurchaseItemGroupId, obj.PurchaseItemSubGroupId, Convert.ToInt16(obj.EntityId), obj.PlantId, obj.PageType, obj.CastingName);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetBatchWiseStockBreakup(StockRequestContext obj)
        {
            // One of the few methods that awaits its provider; the Task.FromResult that follows
            // still adds no further wait.
            var dt = await _StoreDataProvider.GetBatchWiseStockBreakup(obj);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetPortCodeFromOrder(int entityId)
        {
            var ds = _OrderDataProvider.GetPortCodeFromOrder(entityId);
            // Named ds, but the provider's result goes through the DataTable converter.
            var response = ds.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetStdVsActualConsumption(MeltingMasterEntries obj)
        {
            var dt = await _meltingDataProvider.GetStdVsActualConsumption(obj);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetHeatNo_MeltingAndPouringRegister(MeltingMasterEntries obj)
        {
            // The two trailing flags are fixed to true and false here and are not read from the
            // request.
            var dt = await _ProductionDataProvider.GetHeatNo_MeltingAndPouringRegister(obj.EntityId, obj.StartDate, obj.EndDate,true,false);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> CastingWiseConsumption(CastingWiseConsumption obj)
        {
            // isHeatwise and castingName are passed through unchanged together with the casting id
            // and date range.
            var dt = await _ProductionDataProvider.CastingWiseConsumption(obj.startDate, obj.endDate, obj.entityId, obj.plantId, obj.castingId, obj.isHeatwise, obj.castingName);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> POvsReturnMaterial(GetPendingInwardReport getPendingInwardReport)
        {
            // Fields are copied one by one, so a new filter added to GetPendingInwardReport has no
            // effect until it is also mapped here.
            PODetailsRequestContext objPODetailsRequestContext = new PODetailsRequestContext();
            // Guid.Parse throws FormatException when the text is not a valid Guid, so a malformed
            // supplierId fails the whole report instead of dropping the supplier filter.
            objPODetailsRequestContext.SupplierId = Guid.Parse(getPendingInwardReport.supplierId.ToString());
            objPODetailsRequestContext.Itemid = getPendingInwardReport.itemid;
            objPODetailsRequestContext.ItemName = getPendingInwardReport.itemName;
            objPODetailsRequestContext.PurchaseOrderId = getPendingInwardReport.purchaseOrderId;
            objPODetailsRequestContext.GroupId = getPendingInwardReport.groupId;
            objPODetailsRequestContext.SubGroupId = getPendingInwardReport.subGroupId;
            objPODetailsRequestContext.TypeId = getPendingInwardReport.typeId;
            objPODetailsRequestContext.EntityId = getPendingInwardReport.entityId;
            objPODetailsRequestContext.PlantId = getPendingInwardReport.plantId;
            objPODetailsRequestContext.OrderDateFrom = getPendingInwardReport.orderDateFrom;
            objPODetailsRequestContext.OrderDateTo = getPendingInwardReport.orderDateTo;
            objPODetailsRequestContext.CastingId = getPendingInwardReport.castingId;
            objPODetailsRequestContext.CastingName = getPendingInwardReport.castingName;
            objPODetailsRequestContext.ExcludeZeroValues = getPendingInwardReport.ExcludeZeroValues;
            var dt = _PurchaseDataProvider.POvsReturnMaterial(objPODetailsRequestContext);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> SalesVsReturn(GetDispatchDetailReport getDispatchDetailReport)
        {
            // ExcludeZeroValues is the last positional argument, after itemName.
            var dt = _SalesDataProvider.SalesVsReturn(getDispatchDetailReport.startDate, getDispatchDetailReport.endDate, getDispatchDetailReport.active, getDispatchDetailReport.castingId, getDispatchDetailReport.customerId, getDispatchDetailReport.dispatchId, getDispatchDetailReport.castingName, getDispatchDetailReport.entityId, getDispatchDetailReport.plantId, getDispatchDetailReport.itemName, getDispatchDetailReport.ExcludeZeroValues);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> CustomerOrderSplit(GetCustomerOrderSplit getCustomerOrderSplit)
        {
            // orderApprovalRequire is passed last, after the date range.
            var dt = _OrderDataProvider.CustomerOrderSplit(getCustomerOrderSplit.castingName, getCustomerOrderSplit.castingId, getCustomerOrderSplit.customerId, getCustomerOrderSplit.entityId, getCustomerOrderSplit.plantId, getCustomerOrderSplit.fromDate, getCustomerOrderSplit.toDate,getCustomerOrderSplit.orderApprovalRequire);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Dictionary<string, object>>> GetPurchaseOrderData(GetCustomerOrderSplit getCustomerOrderSplit)
        {
            // Only OrderTransId is read from the request.
            var dt = _OrderDataProvider.GetPurchaseOrderData(getCustomerOrderSplit.OrderTransId);
            var response = dt.ConvertDataTableToDynamicList();
            return await Task.FromResult(response);
        }
        public async Task<string> DispatchSlipReportExportAsync(GetDispatchSlipReport request)
        {

            // The == comparison is ordinal and case-sensitive; any other value, including null,
            // goes to ExportDIPRReportAsync.
            if (request.PageName == "TransferToMachineShopDept")
            {
                return await ExportPTSReportAsync(request);
            }

            return await ExportDIPRReportAsync(request);
        }
        private async Task<string> ExportPTSReportAsync(GetDispatchSlipReport request)
        {
            // The app-wide and per-entity settings are read together because either one can switch
            // on the heat flag below.
            var appConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration(request.EntityId);

            // Both tables are awaited one after the other. The transfer table is fetched even when
            // the main table comes back empty.
            DataTable dtMainDetail = await _SalesDataProvider.FetchDispatchDetailsAsync(request.DispatchId, request.EntityId);
            DataTable dtTransferDetail = await _SalesDataProvider.GetTransferToMachineShopDataAsync(request.DispatchId);

            string userName = "";

            // When there are no main rows, userName stays "" and the report is still built.
            if (dtMainDetail != null && dtMainDetail.Rows.Count > 0)
            {
                // Only the first row's creator is used. Convert.ToInt32 throws
                // InvalidCastException if that cell holds DBNull.
                int createdBy = Convert.ToInt32(dtMainDetail.Rows[0]["CreatedBY"]);
                DataTable dtUserName = await _SalesDataProvider.FetchUserNameAsync(createdBy);

                if (dtUserName != null && dtUserName.Rows.Count > 0)
                {
                    userName = dtUserName.Rows[0]["UserName"].ToString();
                }
            }

            // The comparisons with true treat a missing (null) setting as off. For example,
            // DisplayHeatCode null with SinglePieceCastingTraceability true gives "1"; with both
            // false or null it gives "0".
            string heatFlag = (pageConfiguration.DisplayHeatCode == true || appConfiguration.SinglePieceCastingTraceability == true) ? "1" : "0";


            // The two tables are handed to the report builder under these keys.
            var dataSources = new Dictionary<string, DataTable>
            {
                { "MainDetail", dtMainDetail },
                { "TransferDetail", dtTransferDetail }
            };

            // ProcessFlag is always "0" for this slip, and a null HeatCodeName is sent as ""
            // rather than left out.
            var parameters = new Dictionary<string, string>
            {
                { "HeatFlag", heatFlag },
                { "ProcessFlag", "0" },
                { "HeatCodeName", request.HeatCodeName ?? "" }
            };

            // MapPath resolves the folder under the web application's root, so this path depends
            // on the code running under ASP.NET hosting.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");

            // The export folder is created on first use. Otherwise files older than an hour are removed from
            // it; newer ones may belong to an export that is still being read.
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                // The cleanup runs on every export and compares local times. For example, at 14:00
                // a file last written at 12:50 is deleted and one written at 13:30 is kept.
                // File.Delete throws if another process holds a file open, which aborts this
                // export.
                string[] files = Directory.GetFiles(directoryPath);
                foreach (var file in files)
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
            }

            string reportPath = ApplicationPathHelper.GetReportPath();
            // The builder takes its options by position: "PTS" and "Process Transfer Slip" select
            // and title the report, and ExportFormat.Pdf with directoryPath set where the file
            // goes, so the argument order must be kept exactly.
            var reportContext = dataSources.BuildReportContext(parameters, request.EntityId, userName,
                true, "PTS", false, reportPath, directoryPath, true, true, ExportFormat.Pdf, false, null,
                "Process Transfer Slip", false, false, null, null, null, null, false, false, false, 0, false, false);

            // The factory is given the context and the provider factory, and the resulting report
            // is handed to a Viewer.
            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            ReportViewer.Viewer reportViewer = new ReportViewer.Viewer(report);
            // Export produces the output and returns its path, which becomes this method's result
            // and, through DispatchSlipReportExportAsync, the caller's.
            string exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }
    }
}
