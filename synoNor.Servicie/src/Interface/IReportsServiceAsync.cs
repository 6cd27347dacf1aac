/*
 * Declares the asynchronous contract for the reporting service. Every member returns a Task, so an
 * implementer produces its result without blocking and callers await it. Most members take one
 * request model and return a sequence of rows, typed as a named response model, as
 * Dictionary<string, object> keyed by column name, or as dynamic. Members ending in Export return
 * a single string instead. Several request models are shared by a list method, its detail or
 * download variants and an export method, so changing one of those models affects all of them. The
 * interface holds no state and requires no order of calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;

namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// Implementations must supply every member below with the exact signature, including the
    /// overloads of GetHeatNo and GetHeatCode and the default value on ItemwiseProduction.
    /// </summary>
    public interface IReportsServiceAsync
    {
        /// <summary>
        /// Takes the same request model as the PO follow-up members, so fields added to
        /// GetPOFollowUpList for follow-up filtering also reach this stock-out query.
        /// </summary>
        Task<IEnumerable<SetStockOutItems>> StockOutItems(GetPOFollowUpList getPOFollowUpList);
        /// <summary>
        /// Unlike most members, the filter arrives as separate scalars rather than a request
        /// object. Customer is a Guid, entity a long and plant a string, so a caller cannot mix
        /// them up without a compile error.
        /// </summary>
        Task<IEnumerable<SetPOFollowUpList>> POFollowUpList(Guid customerId, long entityId, string plantId);

        /// <summary>
        /// CastingWIP and CastingWIPDetail take different request models, so a caller drilling from
        /// a summary row into its detail must build the second request itself.
        /// </summary>
        Task<IEnumerable<SetCastingWIP>> CastingWIP(GetCastingWIP getCastingWip);

        Task<IEnumerable<SetCastingWIPDetail>> CastingWIPDetail(GetCastingWIPDetail getCastingWipDetail);

        /// <summary>
        /// The parameters are positional, and four of them share the type Guid. Swapping itemType,
        /// itemGroup or itemSubGroup, or swapping PageType and CastingName, still compiles, so
        /// callers must match this order exactly.
        /// </summary>
        Task<IEnumerable<SetInventoryRM>> InventoryRM(bool includeZero, Guid purchaseitemId, Guid itemType, Guid itemGroup, Guid itemSubGroup, long entityId, string plantId, string PageType, string CastingName);

        /// <summary>
        /// GetCastingWIP is reused here as the filter. userId and printCustomerCode are both int,
        /// so passing them in the wrong order is not caught by the compiler.
        /// </summary>
        Task<IEnumerable<SetPendingOrderStatus>> PendingOrderStatus(GetCastingWIP getCastingWip, int userId, int printCustomerCode);


        /// <summary>
        /// Has its own request model, unlike the neighbouring pending-order and ready-for-dispatch
        /// members, which reuse GetCastingWIP.
        /// </summary>
        Task<IEnumerable<SetPendingOrderDispatchDetail>> PendingOrderDispatchDetails(GetPendingOrderDispatchDetail getPendingOrderDispatchDetail);


        /// <summary>
        /// Same parameter shape as PendingOrderStatus, so one GetCastingWIP instance plus the user
        /// and print-code values can drive both calls.
        /// </summary>
        Task<IEnumerable<SetReadyForDispatch>> ReadyForDispatch(GetCastingWIP getCastingwip, int userId,int printCustomerCode);


        /// <summary>
        /// The three purchase summary members share GetPurchaseSummary and differ only in the row
        /// type returned.
        /// </summary>
        Task<IEnumerable<SetPurchaseSummary>> PurchaseSummary(GetPurchaseSummary getpurchase);


        Task<IEnumerable<SetPurchaseSummaryItemWise>> PurchaseSummaryItemWise(GetPurchaseSummary getpurchase);

        /// <summary>
        /// Returns SetPurchaseSummaryCustomerWise rows, the type as declared, so callers bind to
        /// that model's members.
        /// </summary>
        Task<IEnumerable<SetPurchaseSummaryCustomerWise>> PurchaseSummarySupplierWise(GetPurchaseSummary getpurchase);

        /// <summary>
        /// MeltingSummary and MeltingSummaryExport take the same GetMeltingSummary, so the export
        /// can be built from the same filter that produced the on-screen rows.
        /// </summary>
        Task<IEnumerable<SetMeltingSummary>> MeltingSummary(GetMeltingSummary getmelting);

        /// <summary>
        /// The contract only promises a string, and its content is set by the implementation.
        /// Callers should not assume it holds row data.
        /// </summary>
        Task<string> MeltingSummaryExport(GetMeltingSummary getMeltingSummary);

        /// <summary>
        /// Entity is a long here, but the next three exports take an int entityId. A caller holding
        /// a long must convert it explicitly for those members. The three image strings are passed
        /// through to the implementation.
        /// </summary>
        Task<string> PurchaseOrderSummaryExport(Guid purchaseOrderId,long entityId,string logoImage,string letterHeadImage,string footerImage);
        /// <summary>
        /// All four parameters are int and positional, so transposing batchId, metalId, userId or
        /// entityId compiles without warning.
        /// </summary>
        Task<string> MeltingLogSheetExport(int batchId, int metalId,int userId,int entityId);
        Task<string> InvoiceReportExport(int dispatchId, int entityId, string letterHeadImage);
        /// <summary>
        /// patternImagePath and coreImagePath are both strings after logoImage. Order matters
        /// because the compiler cannot tell them apart.
        /// </summary>
        Task<string> PatternMethodCardExport(Guid patternId,int userId,int entityId,string logoImage,string patternImagePath,string coreImagePath);

        Task<IEnumerable<SetPendingJobwork>> PendingJobworkStatus(GetPendingJobwork getPendingJobwork);


        /// <summary>
        /// The default of false lives on the interface declaration. It applies whenever a call is
        /// made through IReportsServiceAsync, whatever default the implementing class declares. A
        /// call made through the class type uses the class's own default instead.
        /// </summary>
        Task<IEnumerable<SetItemwiseProduction>> ItemwiseProduction(GetItemwiseProduction getItemwiseProduction,bool isRequestFromApp = false);


        /// <summary>
        /// Child and grand-child variants take their own request models. A caller walking down the
        /// hierarchy builds each level's request from the row chosen at the level above.
        /// </summary>
        Task<IEnumerable<SetItemwiseProductionChild>> ItemWiseProductionChild(GetItemwiseProductionChild getItemwiseProductionChild);


        /// <summary>
        /// Returns one object rather than a sequence, so an empty result is whatever the
        /// implementation returns for a missing row, not an empty collection.
        /// </summary>
        Task<SetItemWiseProductionGrandChild> ItemWiseProductionGrandChild(GetItemwiseProductionGrandChild getItemwiseProductionGrandChild);


        /// <summary>
        /// IsRequestFromApp has no default here, unlike ItemwiseProduction, so every caller must
        /// pass it explicitly.
        /// </summary>
        Task<IEnumerable<SetCastingwiseRejectionMainScreen>> CastingWiseRejectionMainScreen(GetCastingwiseRejectionMainScreen getCastingwiseRejectionMainScreen, bool IsRequestFromApp, int userId, int printCustomerCode);


        /// <summary>
        /// Reuses the main-screen request model, so the click screen receives the same filter
        /// fields as the main screen.
        /// </summary>
        Task<IEnumerable<SetCastingWiseRejectionClickScreen>> CastingWiseRejectionClickScreen(GetCastingwiseRejectionMainScreen getCastingWiseRejectionMainScreen);


        /// <summary>
        /// Rows come back as dictionaries, so the column set is not fixed by the compile-time type.
        /// Consumers read values by key and must cast each object value.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> CastingwiseRejection(GetCastingwiseRejection getCastingwiseRejection);


        /// <summary>
        /// Rows are dynamic, so member access on them is bound at run time. A misspelled property
        /// fails only when executed, not at compile time.
        /// </summary>
        Task<IEnumerable<dynamic>> ItemwiseSales(GetItemwiseSales getItemwiseSales);


        Task<IEnumerable<SetItemwiseSalesInvoice>> ItemwiseSalesInvoice(GetItemwiseSalesInvoice getItemwiseSalesInvoice, bool isRequestFromApp);


        /// <summary>
        /// The export takes the same GetDeliveryStatus as GetDeliveryStatusReport, plus an entityId
        /// that the row query does not take.
        /// </summary>
        Task<string> DeliveryStatusReportExport(GetDeliveryStatus getDeliveryStatus, long entityId );

        Task<IEnumerable<Dictionary<string, object>>> GetDeliveryStatusReport(GetDeliveryStatus getDeliveryStatus);

        Task<IEnumerable<Dictionary<string, object>>> OrderStatusReport(GetOrderStatus getOrderStatus);

        /// <summary>
        /// OrderStatusReport, OrderStatusReportStock and OrderStatusReportExport share
        /// GetOrderStatus, and the export needs no separate entity argument.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> OrderStatusReportStock(GetOrderStatus getOrderStatus);
        Task<string> OrderStatusReportExport(GetOrderStatus getOrderStatus);
        /// <summary>
        /// GetReadyForDispatchReport uses its own GetReadyForDispatch model, distinct from the
        /// GetCastingWIP-based ReadyForDispatch member above.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetReadyForDispatchReport(GetReadyForDispatch getReadyForDispatch);
        Task<string> ReadyForDispatchExport(GetReadyForDispatch getReadyForDispatch);

        Task<IEnumerable<Dictionary<string, object>>> ScheduledDeliveryReports(GetScheduleReportStatus getScheduleReportStatus);
        /// <summary>
        /// Shares GetScheduleReportStatus with ScheduledDeliveryReports and
        /// CustomerOrderScheduleReport, adding an entityId for the export.
        /// </summary>
        Task<string> ScheduledDeliveryExport(GetScheduleReportStatus getScheduleReportStatus, long entityId);

        /// <summary>
        /// Lookup member taking scalars only. SeriesType is an int, PageName a string and IsBlock a
        /// bool flag passed straight through.
        /// </summary>
        Task<IEnumerable<ResponseSeriesTypes>> GetSeriesType(string PlantId, int SeriesType, string PageName, bool IsBlock);

        /// <summary>
        /// entityId is an int here. assemblyNotFetch is an int, not a bool, so any integer value
        /// compiles.
        /// </summary>
        Task<IEnumerable<SetMetalType>> GetMetalType(int entityId,int assemblyNotFetch); 

        Task<IEnumerable<SetMetalMaster>> GetMetalGrade(GetMetalGrade getMetalDetails);
        Task<IEnumerable<Dictionary<string, object>>> CustomerOrderScheduleReport(GetScheduleReportStatus getScheduleReportStatus);

        /// <summary>
        /// The report and sub-report share GetSetRateHistoryData. GetSetName below takes the
        /// different GetSetRate model.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> SetRateHistoryReportData(GetSetRateHistoryData getSetRateHistoryData);

        Task<IEnumerable<Dictionary<string, object>>> SetRateHistorySubReportData(GetSetRateHistoryData getSetRateHistoryData);
        Task<IEnumerable<GetSetName>> GetSetName(GetSetRate getSetRateHistoryData);
        Task<IEnumerable<Dictionary<string, object>>> GetAccountPayableReport(GetAccountPayableReport getAccountPayableReport);
        Task<IEnumerable<Dictionary<string, object>>> GetGetAvgPurchaseRate(GetAvgPurchaseRate getAvgPurchaseRate);
        Task<string> GetPurchaseAvgRateReportExport(GetAvgPurchaseRate getAvgPurchaseRate, long entityId);
        /// <summary>
        /// Returns dynamic rows while the sibling average-rate query returns dictionaries. The two
        /// shapes need different handling even though the request model is the same.
        /// </summary>
        Task<IEnumerable<dynamic>> GetLastPoRate(GetAvgPurchaseRate getAvgPurchaseRate);
        Task<string> GetLastPoRateExport(GetAvgPurchaseRate getAvgPurchaseRate, long entityId);
        Task<IEnumerable<Dictionary<string, object>>> PendingInwardReport(GetPendingInwardReport getPendingInwardReport);

        Task<string> PendingInwardReportExport(GetPendingInwardReport getPendingInwardReport,long entityId);
        /// <summary>
        /// The three rate-history queries share GetRawMaterialRateHistory.
        /// RawMaterialRateHistoryDownloadExport takes the same model under the parameter name
        /// request, plus an entity.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetRawMaterialRateHistory(GetRawMaterialRateHistory gegRawMaterialRateHistory);
        Task<IEnumerable<Dictionary<string, object>>> GetRawMaterialRateHistorySub(GetRawMaterialRateHistory gegRawMaterialRateHistory);
        Task<IEnumerable<Dictionary<string, object>>> GetRawMaterialRateHistoryDownload(GetRawMaterialRateHistory gegRawMaterialRateHistory);
        Task<string> RawMaterialRateHistoryDownloadExport(GetRawMaterialRateHistory request, long entityId );

        /// <summary>
        /// Shares GetPOFollowUpDetail with POFolloUpListReportExport and GetEmailIdContactNo.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetPOFolloUpListReport(GetPOFollowUpDetail getPOFollowUpDetail);

        Task<string> POFolloUpListReportExport(GetPOFollowUpDetail getPOFollowUpDetail, long entityId);

        /// <summary>
        /// Shares GetAccountPayableReport with GetAccountPayableReport,
        /// GetAccountPayableReportDownload and AccountPayableReportExport.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetAccountPaybleDetails(GetAccountPayableReport getAccountPayableReport);
        Task<IEnumerable<Dictionary<string, object>>> GetAccountPayableReportDownload(GetAccountPayableReport getAccountPayableReport);
        Task<IEnumerable<Dictionary<string, object>>> GetMonthlyBillLetter(GetMonthlyBillLetter getMonthlyBillLetter);
        Task<IEnumerable<Dictionary<string, object>>> GetEmailIdContactNo(GetPOFollowUpDetail getPOFollowUpDetail);

        Task<IEnumerable<dynamic>> GetEvaluationReport(GetSupplierEval getSupplierEval);

        Task<string> SupplierEvaluationExport(GetSupplierEval getSupplierEval, long entityId);

        /// <summary>
        /// Takes no filter at all. The result depends only on the implementation and whatever state
        /// it reads.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetRating();

        Task<IEnumerable<SetOrderNo>> GetOrderNo(GetOrderNo getOrderNo);

        Task<IEnumerable<SetSandType>> GetSandType(GetSandType getSandType);

        Task<IEnumerable<SetMoldTypePendingOrder>> GetMoldType();

        /// <summary>
        /// GetMetalName and GetMetalNameOfCasting take the same model and return the same
        /// SetMetalName type, so only the implementation separates them.
        /// </summary>
        Task<IEnumerable<SetMetalName>> GetMetalName(GetCastingTransection getCastingTransection);

        Task<IEnumerable<SetMetalName>> GetMetalNameOfCasting(GetCastingTransection getCastingTransection);

        Task<IEnumerable<dynamic>> GetCastingTransaction(GetCastingTransection getCastingTransection);

        Task<IEnumerable<SetPatternCode>> GetPatternCode(GetPatternCode getPatternCode);

        Task<IEnumerable<dynamic>> GetCoreBoxPattern(GetPatternCode getPatternCode);

      

        Task<IEnumerable<Dictionary<string, object>>> GetCustomerwiseCastingwiseStockBreakup(GetCustomerwiseCastingwiseStockBreakup getCustomerwiseCastingwiseStockBreakup);
        Task<IEnumerable<Dictionary<string, object>>> GetConsumptionReportValueWiseReport(GetConsumptionReportValueWise getConsumptionReportValueWise);
        Task<IEnumerable<Dictionary<string, object>>> GetCoreStockReport(GetCoreStockReport getCoreStockReport);
        Task<IEnumerable<Dictionary<string, object>>> GetCustomerWiseStockBreakup(GetCustomerWiseStockBreakup getCustomerWiseStockBreakup);
        Task<IEnumerable<Dictionary<string, object>>> GetExcessStockReport(ExcessStockReport excessStockReport);
        Task<IEnumerable<SetStockTransferBreakUp>> GetStockTransferBreakUp(GetStockTransferBreakUp getStockTransferBreakUp);
        /// <summary>
        /// Overload of GetHeatNo chosen by the request type. Calling GetHeatNo(null) without a cast
        /// is ambiguous between this and the GetHeatNo overload below, and does not compile.
        /// </summary>
        Task<IEnumerable<SetHeatNumber>> GetHeatNo(GetHeatNumber getHeatNumber);
        Task<IEnumerable<Dictionary<string, object>>> GetHeatWiseInventory(GetHeatWiseInventory getHeatWiseInventory);
        Task<IEnumerable<dynamic>> GetInhouseVsPurchaseCastingStock(GetInhouseVsPurchaseCastingStock getInhouseVsPurchaseCastingStock);
        /// <summary>
        /// GetInvemtoryValue and GetGRNWiseInventoryValue share one request model.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetInvemtoryValue(GetInvemtoryValue getInvemtoryValue);
        Task<IEnumerable<Dictionary<string, object>>> GetGRNWiseInventoryValue(GetInvemtoryValue getInvemtoryValue);
        Task<IEnumerable<Dictionary<string, object>>> GetMaterialIssueValueWiseReport(GetMaterialIssueValueWiseReport getMaterialIssueValueWiseReport);
        Task<IEnumerable<Dictionary<string, object>>> GetRawMaterialDetailsWithExpiryDate(GetMaterialWithExpDate getMaterialWithExpDate);
        Task<IEnumerable<SetEmployee>> GetEmployee(GetEmployee getEmployee);
        Task<IEnumerable<Dictionary<string, object>>> GetMoldingReport(GetMoldingReport getMoldingReport);
        Task<IEnumerable<Dictionary<string, object>>> GetMoldRequiredForProduction(GetMoldRequiredForProduction getMoldRequiredForProduction);
        Task<IEnumerable<Dictionary<string, object>>> GetPatternLogDetails(GetPatternLogDetails getPatternLogDetails);
        Task<IEnumerable<Dictionary<string, object>>> GetPendingReturnReport(GetPendingReturnReport getPendingReturnReport);
        Task<IEnumerable<Dictionary<string, object>>> GetPendingReturnableGatepass(GetPendingReturnableGatepass getPendingReturnableGatepass);
        /// <summary>
        /// This member, GetGRNWiseStock and GetDeadInventoryDetails all take
        /// GetPurchaseItemWiseStockBreakUp.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetPurchaseItemWiseStockBreakUp(GetPurchaseItemWiseStockBreakUp getPurchaseItemWiseStockBreakUp);
        Task<IEnumerable<Dictionary<string, object>>> GetGRNWiseStock(GetPurchaseItemWiseStockBreakUp getPurchaseItemWiseStockBreakUp);
        Task<IEnumerable<Dictionary<string, object>>> GetDeadInventoryDetails(GetPurchaseItemWiseStockBreakUp getPurchaseItemWiseStockBreakUp);
        Task<IEnumerable<Dictionary<string, object>>> GetStockTransactionReport(GetStockTransactionReport getStockTransactionReport);
        /// <summary>
        /// The three inventory-process members share GetInventoryProcessReport and return dynamic
        /// rows.
        /// </summary>
        Task<IEnumerable<dynamic>> GetInventoryProcessReport(GetInventoryProcessReport getInventoryProcessReport);
        Task<IEnumerable<dynamic>> GetWipProcessCost(GetInventoryProcessReport getInventoryProcessReport);
        Task<IEnumerable<dynamic>> GetInventoryProcessReportValueWise(GetInventoryProcessReport getInventoryProcessReport);

        /// <summary>
        /// Named GetOrderNumber, but it takes the same GetOrderNo model as GetOrderNo while
        /// returning SetWorkOrderNo rows.
        /// </summary>
        Task<IEnumerable<SetWorkOrderNo>> GetOrderNumber(GetOrderNo getOrderNumber);

        /// <summary>
        /// Second GetHeatNo overload, returning SetHeatNO rather than SetHeatNumber. The argument's
        /// static type decides which one runs.
        /// </summary>
        Task<IEnumerable<SetHeatNO>> GetHeatNo(GetHeatNo getHeatNo);

        Task<IEnumerable<SetHeatCode>> GetHeatCode(GetHeatCode getHeatCode);


        /// <summary>
        /// Parameterless overload of GetHeatCode. It returns dynamic rows, while the overload
        /// taking GetHeatCode returns SetHeatCode.
        /// </summary>
        Task<IEnumerable<dynamic>> GetHeatCode();

        Task<IEnumerable<dynamic>> GetOrderWiseStockReport(GetOrderWiseStockReport getOrderWiseStockReport);

        /// <summary>
        /// GetDieCode, GetDieCodeByName, GetDieName and GetDieCodeProduction all take
        /// GetAllDieCode, each returning a different row shape.
        /// </summary>
        Task<IEnumerable<SetAllDieCode>> GetDieCode(GetAllDieCode getAllDieCode);

        Task<IEnumerable<dynamic>> GetDieCodeByName(GetAllDieCode getAllDieCode);


        Task<IEnumerable<SetAllDieName>> GetDieName(GetAllDieCode getAllDieCode);


        Task<IEnumerable<Dictionary<string, object>>> GetDieRetificationReport(GetDieRetificationReport getDieRetificationReport);


        Task<IEnumerable<dynamic>> GetForgingExtrusionPartsInventoryReport(GetForgingExtrusionPartsInventoryReport getForgingExtrusionPartsInventoryReport);


        Task<IEnumerable<Dictionary<string, object>>> GetPlantWiseStockSummary(GetPlantWiseStockSummary getPlantWiseStockSummary);

        /// <summary>
        /// GetFillitemolderDaysGetdata and GetWIPolderdays take no parameters.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetFillitemolderDaysGetdata();

        Task<IEnumerable<dynamic>> GetWIPolderdays();


        Task<IEnumerable<Dictionary<string, object>>> GetInvestmentCastingReport(GetInvestmentCastingReport getInvestmentCastingReport);



        Task<IEnumerable<Dictionary<string, object>>> GetCastingTransactionForJobwork(GetJobOutANDJobReturnTransaction getJobOutANDJobReturnTransaction);


        Task<IEnumerable<Dictionary<string, object>>> GetITCReport(GetITCReport getITCReport);


        Task<IEnumerable<Dictionary<string, object>>> GetJobWorkPaymentReport(GetJobWorkPaymentReport getJobWorkPaymentReport);


        Task<IEnumerable<Dictionary<string, object>>> GetJobOutConsumedItem(GetJobOutConsumedItem getJobOutConsumedItem);

        Task<IEnumerable<Dictionary<string, object>>> GetJobOutConsumedMaterial(GetJobOutConsumedMaterial getJobOutConsumedMaterial);


        Task<IEnumerable<Dictionary<string, object>>> GetPendingJobWorkStatus(GetPendingJobWorkStatus getPendingJobWorkStatus);


        Task<IEnumerable<dynamic>> GetSupplierJobOutPerformance(GetSupplierEval getSupplierEval);


        Task<IEnumerable<Dictionary<string, object>>> GetAccountReceivable(GetAccountReceivable getAccountReceivable);

        /// <summary>
        /// The three receivable queries share GetAccountReceivable.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetAccountReceivableReport(GetAccountReceivable getAccountReceivable);

        Task<IEnumerable<Dictionary<string, object>>> GetAccountReceivableReportCustomrtWise(GetAccountReceivable getAccountReceivable);


        /// <summary>
        /// Heat-number and heat-code dispatch reports share GetHeatNoCastingDispatchReport.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetHeatNoCastingDispatchReport(GetHeatNoCastingDispatchReport getHeatNoCastingDispatchReport);

        Task<IEnumerable<Dictionary<string, object>>> GetHeatCodeCastingDispatchReport(GetHeatNoCastingDispatchReport getHeatNoCastingDispatchReport);
        Task<IEnumerable<Dictionary<string, object>>> GetCastingDispatchDetail(GetCastingDispatchDetail getCastingDispatchDetail);


        Task<IEnumerable<dynamic>> GetCustomerTonnage(GetCustomerTonnage getCustomerTonnage);

        /// <summary>
        /// Details and items share GetBusinessAnalysisDetails.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetBusinessAnalysisDetails(GetBusinessAnalysisDetails getBusinessAnalysisDetails);

        Task<IEnumerable<Dictionary<string, object>>> GetBusinessAnalysisItems(GetBusinessAnalysisDetails getBusinessAnalysisDetails);

        Task<IEnumerable<SetDispatchSlipNumber>> GetDispatchSlipNumber(GetDispatchSlipNumber getDispatchSlipNumber);

        Task<IEnumerable<Dictionary<string, object>>> GetDispatchDetailReport(GetDispatchDetailReport getDispatchDetailReport);

        Task<IEnumerable<SetCondOfSupply>> CondOfSupply(CondOfSupply condOfSupply);

        Task<IEnumerable<dynamic>> GetDispatchVsReturnData(GetDispatchVsReturnData getDispatchVsReturnData);


        Task<IEnumerable<Dictionary<string, object>>> GetExportSummary(GetExportSummary GetExportSummary);

        Task<IEnumerable<dynamic>> GetHSNSalesSummaryReport(GetHSNSalesSummaryReport getHSNSalesSummaryReport);


        Task<IEnumerable<Dictionary<string, object>>> GetCustomerPaymentDetails(GetCustomerPaymentDetails getCustomerPaymentDetails);

        Task<IEnumerable<Dictionary<string, object>>> GetMetalGroupWiseSalesChart(GetMetalGroupWiseSalesChart getMetalGroupWiseSalesChart);

        Task<IEnumerable<Dictionary<string, object>>> GetSalesReport(GetSalesReport getSalesReport);

        Task<IEnumerable<Dictionary<string, object>>> GetDispatchRecords(GetDispatchRecords getDispatchRecords);


        /// <summary>
        /// Takes the same GetDispatchRecords as GetDispatchRecords but returns a single int.
        /// </summary>
        Task<int> GetDispatchTotalRecordsCount(GetDispatchRecords getDispatchRecords);
        /// <summary>
        /// Also returns a bare int from a GetDispatchRecords request, with the parameter named obj.
        /// </summary>
        Task<int> GetInvoiceApprovalRight(GetDispatchRecords obj);
        /// <summary>
        /// Download and delivery-challan members reuse GetDispatchRecords but return dynamic rows
        /// instead of dictionaries.
        /// </summary>
        Task<IEnumerable<dynamic>> GetDispatchRecordsForDownload(GetDispatchRecords getDispatchRecords);

        Task<IEnumerable<dynamic>> GetDeliveryChallanWithDetails(GetDispatchRecords getDispatchRecords);

        Task<IEnumerable<SetChalanNo>> GetChalanNo(GetChalanNo getChalanNo);

        Task<IEnumerable<SetJONo>> GetJONo(GetJONo getJONo);

        Task<IEnumerable<Dictionary<string, object>>> GetBreakDownReport(GetBreakDownReport getBreakDownReport);

        Task<IEnumerable<Dictionary<string, object>>> GetCastingWiseComparisonAnalysis(GetCastingWiseComparisonAnalysis getCastingWiseComparisonAnalysis);

        Task<IEnumerable<Dictionary<string, object>>> GetComparisionAnalysis(GetComparisionAnalysis getComparisionAnalysis);


        Task<IEnumerable<Dictionary<string, object>>> GetItemWiseOrdervsDispatchDetail(GetItemWiseOrdervsDispatchDetail getItemWiseOrdervsDispatchDetail);


        Task<IEnumerable<Dictionary<string, object>>> GetItemWiseProductionDetail(GetItemWiseProductionDetail getItemWiseProductionDetail);

        /// <summary>
        /// Melting and furnace summaries share GetMeltingSummaryData.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetMeltingSummaryData(GetMeltingSummaryData getMeltingSummaryData);

        Task<IEnumerable<Dictionary<string, object>>> GetFurnaceSummaryData(GetMeltingSummaryData getMeltingSummaryData);


        Task<IEnumerable<Dictionary<string, object>>> GetMonthWiseProduction(GetMonthWiseProduction getMonthWiseProduction);

        Task<IEnumerable<SetDieCode>> GetDieCodeProduction(GetAllDieCode getAllDieCode);

        /// <summary>
        /// The pending-production members take GetPendingProduction. GetPendingProductionOrderWise
        /// and GetOrderWiseFlagForPendingProduction take nothing.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetPendingProduction(GetPendingProduction getPendingProduction);

      
        Task<IEnumerable<Dictionary<string, object>>> GetPendingProductionWithAssembly(GetPendingProduction getPendingProduction);

        Task<IEnumerable<Dictionary<string, object>>> GetPendingProductionCustomerWise(GetPendingProduction getPendingProduction);


        Task<IEnumerable<Dictionary<string, object>>> GetUnmappedStock(GetUnmappedStock getUnmappedStock);


        Task<IEnumerable<Dictionary<string, object>>> GetOrderWiseFlagForPendingProduction();

        Task<IEnumerable<Dictionary<string, object>>> GetPendingProductionScheduleBal(GetPendingProduction getPendingProduction);

        Task<IEnumerable<SetOrderWiseFlagForPendingProduction>> GetPendingProductionOrderWise();

        /// <summary>
        /// Report, record count and download all take GetproductionReportSand. The count is
        /// returned as a sequence of SetTotalRecordsProductionReport, not an int.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetproductionReportSand(GetproductionReportSand getproductionReportSand);

        Task<IEnumerable<SetTotalRecordsProductionReport>> GetTotalRecordsProductionReport(GetproductionReportSand getproductionReportSand);

        Task<IEnumerable<Dictionary<string, object>>> GetproductionReportSandDownload(GetproductionReportSand getproductionReportSand);

        /// <summary>
        /// FetchElements and FetchAllElements take no parameters and return dynamic rows.
        /// </summary>
        Task<IEnumerable<dynamic>> FetchElements();

        Task<IEnumerable<dynamic>> FetchAllElements();

        Task<IEnumerable<dynamic>> GetProductionDailyReport(GetProductionDailyReport getProductionDailyReport);

        /// <summary>
        /// Values are dynamic rather than object. At run time they hold the same objects, but
        /// members can be used on them without a cast, binding at run time.
        /// </summary>
        Task<IEnumerable<Dictionary<string, dynamic>>> GetStockOutItemList(GetStockOutItemList getStockOutItemList);

        /// <summary>
        /// The three dashboard-count members share GetPurchaseDashboardCount and differ only by
        /// name.
        /// </summary>
        Task<IEnumerable<dynamic>> GetPurchaseDashboardCount(GetPurchaseDashboardCount getPurchaseDashboardCount);
        Task<IEnumerable<dynamic>> GetPurchaseDashboardCountWithPara3(GetPurchaseDashboardCount getPurchaseDashboardCount);

        Task<IEnumerable<dynamic>> GetPurchaseDashboardCountWithPara1(GetPurchaseDashboardCount getPurchaseDashboardCount);
        /// <summary>
        /// Age, amortise-cost, issue-detail and tool members all reuse GetPatternAgeReport.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetPatternAgeReport(GetPatternAgeReport getPatternAgeReport);

        Task<IEnumerable<Dictionary<string, object>>> GetPatternAmortiseCostReportData(GetPatternAgeReport getPatternAgeReport);

        Task<IEnumerable<Dictionary<string, object>>> GetPatternIssueDetailByPatternId(GetPatternAgeReport getPatternAgeReport);

        Task<IEnumerable<Dictionary<string, object>>> GetPlanningWisePatternListReportData(GetPlanningWisePatternListReportData getPlanningWisePatternListReportData);

        Task<IEnumerable<Dictionary<string, object>>> GetToolData(GetToolData getToolData);

        Task<IEnumerable<SetPatternCode>> GetIssuedPatternCode(GetPatternCode getPatternCode);

        Task<IEnumerable<SetTool>> GetTool(GetPatternAgeReport getPatternAgeReport);


        /// <summary>
        /// Parameterless lookup returning SetContractor rows.
        /// </summary>
        Task<IEnumerable<SetContractor>> GetContractor();

        Task<IEnumerable<Dictionary<string, object>>> GetCastingProductionTrendChart(GetCastingProductionTrendChart getCastingProductionTrendChart);

        Task<IEnumerable<Dictionary<string, object>>> GetCastingSalesTrendChart(GetCastingSalesTrendChart getCastingSalesTrendChart);

        Task<IEnumerable<Dictionary<string, object>>> GetDaywiseTotalHeat(GetDaywiseTotalHeat getDaywiseTotalHeat);

        Task<IEnumerable<SetMeterName>> GetMeterName(GetDaywiseTotalHeat getDaywiseTotalHeat);

        /// <summary>
        /// Both power-consumption members take GetDayWisePowerConsuption. The _ISDayWise variant is
        /// a separate member, not a flag on the request.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> GetDayWisePowerConsuption(GetDayWisePowerConsuption getDayWisePowerConsuption);

        Task<IEnumerable<Dictionary<string, object>>> GetDayWisePowerConsuption_ISDayWise(GetDayWisePowerConsuption getDayWisePowerConsuption);


        Task<IEnumerable<Dictionary<string, object>>> GetProductionVsRejectionTrendData(GetProductionVsRejectionTrendData getProductionVsRejectionTrendData);

        /// <summary>
        /// The chart returns Dictionary&lt;string, dynamic&gt; rows, while its drill-through and
        /// download siblings return Dictionary&lt;string, object&gt;.
        /// </summary>
        Task<IEnumerable<Dictionary<string, dynamic>>> GetSalesAmountTrendMoMChart(GetSalesAmountTrendMoMChart getSalesAmountTrendMoMChart);


        Task<IEnumerable<Dictionary<string, object>>> GetSalesAmountTrendMoMChartDrillThrough(GetSalesAmountTrendMoMChart getSalesAmountTrendMoMChart);

        Task<IEnumerable<Dictionary<string, object>>> GetSalesAmountTrendMoMChartDownload(GetSalesAmountTrendMoMChart getSalesAmountTrendMoMChart);

        Task<IEnumerable<Dictionary<string, object>>> GetMonthPlaningDetails(GetManageSchedulingPlanning getManageSchedulingPlanning);

        /// <summary>
        /// DAL.Models is not imported by a using directive. The compiler resolves it by searching
        /// the enclosing namespaces for a DAL namespace.
        /// </summary>
        Task<IEnumerable<SetOrderNo>> GetCustomerOrderNo(DAL.Models.CustomerOrderNoRequestContext customerOrderNoRequestContext);

        /// <summary>
        /// GetDispatchAdviceNo and DispatchAdvicePendingReport both take a
        /// DispatchAdvicePendingReport model named obj.
        /// </summary>
        Task<IEnumerable<dynamic>> GetDispatchAdviceNo(DispatchAdvicePendingReport obj);

        Task<IEnumerable<dynamic>> DispatchAdvicePendingReport(DispatchAdvicePendingReport obj);
        Task<IEnumerable<dynamic>> GetMinMaxPropertyOfMetalOrCasting(GetMeltingLogSheet obj);

        Task<IEnumerable<dynamic>> GetItemInventoryDetailsRMDownload(GetInventoryRM obj);

        /// <summary>
        /// The next three members take models qualified with DAL.Models. GetPortCodeFromOrder needs
        /// only an int entity.
        /// </summary>
        Task<IEnumerable<dynamic>> GetBatchWiseStockBreakup(DAL.Models.StockRequestContext obj);
        Task<IEnumerable<dynamic>> GetPortCodeFromOrder(int entityId);
        Task<IEnumerable<dynamic>> GetStdVsActualConsumption(DAL.Models.MeltingMasterEntries obj);
        Task<IEnumerable<dynamic>> GetHeatNo_MeltingAndPouringRegister(DAL.Models.MeltingMasterEntries obj);
        Task<IEnumerable<dynamic>> CastingWiseConsumption(CastingWiseConsumption obj);
        /// <summary>
        /// Reuses GetPendingInwardReport, and SalesVsReturn reuses GetDispatchDetailReport, so
        /// changes to those models also affect these queries.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> POvsReturnMaterial(GetPendingInwardReport getPendingInwardReport);
        Task<IEnumerable<Dictionary<string, object>>> SalesVsReturn(GetDispatchDetailReport getDispatchDetailReport);
        /// <summary>
        /// CustomerOrderSplit and GetPurchaseOrderData share GetCustomerOrderSplit.
        /// </summary>
        Task<IEnumerable<Dictionary<string, object>>> CustomerOrderSplit(GetCustomerOrderSplit getCustomerOrderSplit);
        Task<IEnumerable<Dictionary<string, object>>> GetPurchaseOrderData(GetCustomerOrderSplit getCustomerOrderSplit);
        Task<string> AccountPayableReportExport(GetAccountPayableReport getAccountPayableReport, long entityId);
        /// <summary>
        /// Named with an Async suffix, although, like every other member here, it simply returns a
        /// Task. It takes no separate entity argument.
        /// </summary>
        Task<string> DispatchSlipReportExportAsync(GetDispatchSlipReport getDispatchSlipReport);


    }
}
