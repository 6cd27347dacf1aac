/*
 * Declares the asynchronous production-process service contract, and every member returns a Task
 * that callers must await. The members are lookups of processes, heats, shifts and furnaces, calls
 * that return Task<int>, report queries that return rows typed as dynamic or as string-keyed
 * dictionaries, and Export methods that return a string. Several groups of members share one
 * request type, so a single request object can be filled once and passed to a list query and to
 * its matching report or export. The interface holds no state and sets no order in which its
 * members must be called.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;

namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// Every implementing class must supply all of these members, so adding one here breaks each
    /// implementation until the new member is added there too.
    /// </summary>
    public interface IProductionProcessServiceAsync
    {
        /// <summary>
        /// Takes the same (Guid, long, Guid) argument order as FetchCastingGradeprocessStock, but
        /// returns a single SetProcessDetail instead of a SetStock.
        /// </summary>
        Task<SetProcessDetail> GetPrevProcessWiseStockCount(Guid CastingId, long MetalID, Guid PrevProcess);
        Task<IEnumerable<SetHeatWiseStockDetail>> GetHeatWiseEntryByProcess(GetCastingDetail getCastingDetail);
        Task<int> InsertInhouseProcessPerform(InsertInhouseProcess insertinhouseprocess);
        /// <summary>
        /// Here entityId is an int, unlike the long EntityId of FetchProcessFromProcess, so a long
        /// id needs an explicit cast before it can be passed.
        /// </summary>
        Task<ProductionBatchNew> CheckHeatNo(string batchno, long batchID, int entityId);
        Task<int> InsertProdMeltingEntry(GetMeltingEntry getmeltingentry);
        Task<IEnumerable<SetProcessDetail>> FetchPocessNameInhouseOrMachineShop(GetProcessDetail getProcessDetail);
        /// <summary>
        /// MetalID and MenuId are both long, so passing them in swapped order still compiles.
        /// Arguments must follow the declared order.
        /// </summary>
        Task<SetProcessDetail> FetchNextPocessName(Guid CastingId, long MetalID, Guid ProcessId, long MenuId);
        Task<int> InsertMachineShopEntry(GetMachineShopEntry getmachineshopentry);
        /// <summary>
        /// UserId, MetalID and EntityId are all long, and QC and IsDisplayAllprocess are both int,
        /// so swapping any pair still compiles and the mistake only shows up at run time.
        /// </summary>
        Task<IEnumerable<SetProcessDetail>> FetchProcessFromProcess(long UserId, Guid CastingId, long MetalID, int QC, int IsDisplayAllprocess, long EntityId);
        /// <summary>
        /// Has exactly the same parameter list as FetchProcessFromProcess, so a caller can pass the
        /// same argument values to both.
        /// </summary>
        Task<IEnumerable<SetProcessDetail>> FetchProcessToProcess(long UserId, Guid CastingId, long MetalID, int QC, int IsDisplayAllprocess, long EntityId);
        Task<SetProcessDetail> SelectedToProcess(Guid ProcessId, Guid CastingId, long MetalID, long EntityId);
        Task<SetStock> FetchCastingGradeprocessStock(Guid CastingId, long MetalID, Guid PrevProcess);
        Task<int> ProcessStockTransfer(InsertProcessStockTransfer insertProcessStockTransfer);
        Task<string> GetProductionHeatNo(string batchNo, int HMA);
        /// <summary>
        /// planDate is passed as text rather than DateTime, so the caller must format it the way
        /// the implementation reads it.
        /// </summary>
        Task<IEnumerable<SetMeltDetails>> GetMeltPlanNo(string planDate, string PlantId);
        Task<SetPlanningDetails> GetPlanningDetail(string planMasterId);
        /// <summary>
        /// Returns a string, not a bool, so the caller has to interpret the text it gets back.
        /// </summary>
        Task<string> CheckMeltingExist(string planMasterId, long EntityId);
        Task<IEnumerable<SetHeatWiseProcessDetail>> GetHeatWiseEntry(GetHeatDetail getHeatDetail);
        Task<SetProcessDetail> GetProcessIdFormMenuId(long MenuId);
        Task<int> InsertInhouseProcessPerformHeatWise(InsertInhouseProcess insertinhouseprocess);
        Task<IEnumerable<ProcessHeatWise>> GetProcessHeatWise(long menuId, Guid processId);
        Task<IEnumerable<JOProcess>> GetJOProcess();
        /// <summary>
        /// GetShift and GetFurnace take the same GetShift request, so one filled object can drive
        /// both lookups.
        /// </summary>
        Task<IEnumerable<SetShift>> GetShift(GetShift getShift);
        Task<IEnumerable<SetFurnace>> GetFurnace(GetShift getShift);
        /// <summary>
        /// Rows typed as dynamic are bound at run time, so a misspelled member name compiles and
        /// then throws when it is accessed.
        /// </summary>
        Task<IEnumerable<dynamic>> GetHeatCode(GetHeatCode getHeatCode);
        /// <summary>
        /// This member, GetHeatNoRejectionParetoChart and GetHeatNoProductionReport share the
        /// GetHeatCodeRejectionParetoChart request type.
        /// </summary>
        Task<IEnumerable<SetHeatCodeRejectionParetoChart>> GetHeatCodeRejectionParetoChart(GetHeatCodeRejectionParetoChart getHeatCodeRejectionParetoChart);
        Task<IEnumerable<SetHeatNO>> GetHeatNoRejectionParetoChart(GetHeatCodeRejectionParetoChart getHeatCodeRejectionParetoChart);
        /// <summary>
        /// This member, GetHeatNameRejectionSummary and GetHeatCodeProductionReport share the
        /// GetHeatCodeRejectionSummary request type.
        /// </summary>
        Task<IEnumerable<SetHeatCodeRejectionParetoChart>> GetHeatCodeRejectionSummary(GetHeatCodeRejectionSummary getHeatCodeRejectionSummary);
        /// <summary>
        /// Each row is a string-keyed dictionary. Indexing a key that is absent throws
        /// KeyNotFoundException, so use TryGetValue when a key may be missing.
        /// </summary>
        Task<IEnumerable<Dictionary<string, dynamic>>> GetHeatNameRejectionSummary(GetHeatCodeRejectionSummary getHeatCodeRejectionSummary);
        Task<IEnumerable<Dictionary<string, dynamic>>> GetHeatNoProductionReport(GetHeatCodeRejectionParetoChart getHeatCodeRejectionParetoChart);
        Task<IEnumerable<Dictionary<string, dynamic>>> GetHeatCodeProductionReport(GetHeatCodeRejectionSummary getHeatCodeRejectionSummary);
        Task<IEnumerable<dynamic>> GetPlanningVsActualReport(GetPlanningVsActualReport getPlanningVsActualReport);
        Task<IEnumerable<dynamic>> GetRequiredCoreForProduction(GetRequiredCoreForProduction getRequiredCoreForProduction);
        /// <summary>
        /// Takes the same request type as GetRequiredCoreForProduction but returns a single string
        /// instead of rows.
        /// </summary>
        Task<string> RequiredCoreExport(GetRequiredCoreForProduction getRequiredCore);
        Task<IEnumerable<dynamic>> GetMonthWiseProductionVsDispatchReport(GetMonthWiseProductionVsDispatchReport obj);
        Task<IEnumerable<dynamic>> GetAvgHeatTime(GetAvgHeatTime getAvgHeatTime);
        Task<IEnumerable<dynamic>> GetProductionDifferanceReport(GetProductionDifferanceReport getProductionDifferanceReport);
        Task<IEnumerable<dynamic>> MoldLineWisePlanningAnalysis(GetMoldLineWisePlanningAnalysis getMoldLineWisePlanningAnalysis);
        Task<IEnumerable<dynamic>> GetKnockOutPattern(GetKnockOutPattern getKnockOutPattern);
        Task<IEnumerable<dynamic>> FetchMetalNameFromProduction(GetKnockOutPattern getKnockOutPattern);
        Task<IEnumerable<dynamic>> GetKnockOutCustomer();
        Task<IEnumerable<dynamic>> GetMoldlineWiseProductionAnalysis(GetMoldlineWiseProductionAnalysis obj);
        Task<IEnumerable<dynamic>> GetMoldlineWiseProductionReportDownload(GetMoldlineWiseProductionAnalysis obj);
        Task<IEnumerable<dynamic>> GetHeatNoByHeatCode(GetHeatNoByHeatCode getHeatNoByHeatCode);
        Task<IEnumerable<dynamic>> GetCastingNameCodeByHeatCode(GetHeatNoByHeatCode getHeatNoByHeatCode);
        Task<IEnumerable<dynamic>> GetHeatHistory(GetHeatNoByHeatCode getHeatNoByHeatCode);
        Task<IEnumerable<dynamic>> GetGradeWiseMeltingCost(GetGradeWiseMeltingCost getGradeWiseMeltingCost);
        /// <summary>
        /// Takes the same request type as GetGradeWiseMeltingCost and returns a string instead of
        /// rows.
        /// </summary>
        Task<string> GradeWiseMeltingCostExport(GetGradeWiseMeltingCost request);
        Task<IEnumerable<dynamic>> GetProcess(GetProcess getProcess);
        /// <summary>
        /// GetProcessWisePendingCastingStock and GetPendingProcessWiseCastingStock take the same
        /// request type and differ only in name, so check which one the caller means before
        /// changing either.
        /// </summary>
        Task<IEnumerable<dynamic>> GetProcessWisePendingCastingStock(GetProcessWisePendingCastingStock getProcessWisePendingCastingStock);
        Task<IEnumerable<dynamic>> GetPendingProcessWiseCastingStock(GetProcessWisePendingCastingStock getProcessWisePendingCastingStock);
        Task<IEnumerable<dynamic>> GetPowerFactorDetails(GetPowerFactorDetails getPowerFactorDetails);
        Task<IEnumerable<dynamic>> DailyProductionReport(DailyProductionReport dailyProductionReport);
        Task<IEnumerable<dynamic>> LotCardDetail(LotCardDetail lotCardDetail);
        /// <summary>
        /// Unlike the other Export methods here, this one also takes a separate int entityId
        /// alongside the request.
        /// </summary>
        Task<string> LotCardDetailExport(LotCardDetail lotCardDetail, int entityId);
        Task<IEnumerable<dynamic>> GetHighestRejectionAndNoRejection(GetHighestRejectionAndNoRejection getHighestRejectionAndNoRejection);
        Task<IEnumerable<dynamic>> GetMonthWiseLoss(GetHighestRejectionAndNoRejection getHighestRejectionAndNoRejection);
        Task<IEnumerable<dynamic>> GetOEEReport(GetOEEReport getOEEReport);
        Task<IEnumerable<dynamic>> GetChemicalAnalysisReport(GetChemicalAnalysisReport getChemicalAnalysisReport);
        Task<IEnumerable<dynamic>> ContractorwiseCastingStockBreakup(ContractorwiseCastingStockBreakup obj);
        Task<IEnumerable<dynamic>> GetMicroAnalysisReport(GetMicroAnalysisReport getMicroAnalysisReport);
        Task<IEnumerable<dynamic>> GetMechanicalAnalysisReport(GetMechanicalAnalysisReport getMechanicalAnalysisReport);
        Task<IEnumerable<dynamic>> GetDateWiseProcessDetail(GetDateWiseProcessDetail getDateWiseProcessDetail);
        /// <summary>
        /// This member, GetPageCode and GetShortCode all take a FetchToProcessNameAccrdingUser
        /// request.
        /// </summary>
        Task<IEnumerable<dynamic>> FetchToProcessNameAccrdingUser(FetchToProcessNameAccrdingUser obj);
        Task<IEnumerable<dynamic>> GetPageCode(FetchToProcessNameAccrdingUser obj);
        Task<IEnumerable<dynamic>> GetShortCode(FetchToProcessNameAccrdingUser obj);
        /// <summary>
        /// Takes the same request as FetchPocessNameInhouseOrMachineShop, but returns dynamic rows
        /// instead of SetProcessDetail.
        /// </summary>
        Task<IEnumerable<dynamic>> GetPocessNameInhouseOrMachineShop(GetProcessDetail getProcessDetail);
        Task<IEnumerable<dynamic>> GetHeatNoMeltingEntry(string batchNo);
        /// <summary>
        /// GetChargingEntry, GetLiningDetails, GetEntryNo and GetBackDateSetting all share the
        /// MeltingEntryWeb request type.
        /// </summary>
        Task<IEnumerable<dynamic>> GetChargingEntry(MeltingEntryWeb obj);
        Task<IEnumerable<dynamic>> GetLiningDetails(MeltingEntryWeb obj);
        Task<IEnumerable<dynamic>> GetEntryNo(MeltingEntryWeb obj);
        /// <summary>
        /// The batchNo parameter carries a whole GetInsertMeltingEntryWeb request, not a string.
        /// </summary>
        Task<int> InsertProdMeltingEntryWeb(GetInsertMeltingEntryWeb batchNo);
        /// <summary>
        /// Uses the DAL.Models request type rather than the synoNor.Common.Models GetMachineShopEntry
        /// used by InsertMachineShopEntry. The two share a name but are distinct types.
        /// </summary>
        Task<IEnumerable<dynamic>> GetItemwiseBatchwiseStock(DAL.Models.GetMachineShopEntry obj);
        /// <summary>
        /// Returns a double, the only non-integer scalar result in this interface.
        /// </summary>
        Task<double> GetMultiplicationFactorofHeat(DAL.Models.GetMachineShopEntry obj);
        Task<IEnumerable<dynamic>> GetBackDateSetting(MeltingEntryWeb obj);
        /// <summary>
        /// The name is fully qualified because DAL.Models.Request is not imported in this file.
        /// Most of the members from here to the end take this same request type.
        /// </summary>
        Task<int> UpdateProdMeltingEntryWeb(DAL.Models.Request.GetUpdateMeltingEntryWeb obj);
        Task<int> UpdateConsumptionDetails(DAL.Models.Request.GetUpdateMeltingEntryWeb obj);
        Task<IEnumerable<dynamic>> GetHeatDateWise(DAL.Models.Request.GetUpdateMeltingEntryWeb obj);
        Task<IEnumerable<dynamic>> GetItemConsumptionDetail(DAL.Models.GetMachineShopEntry obj);
        Task<IEnumerable<dynamic>> GetConsumptionItemNameCode(DAL.Models.GetMachineShopEntry obj);
        Task<IEnumerable<dynamic>> GetheatNoFromHeatCode(HeatNoFromHeatCode obj);
        Task<int> UpdateHeatDetails(DAL.Models.Request.GetUpdateMeltingEntryWeb obj);
        /// <summary>
        /// Takes the same InsertInhouseProcess type as InsertInhouseProcessPerform and
        /// InsertInhouseProcessPerformHeatWise, so an object built for either of those can be
        /// passed here.
        /// </summary>
        Task<int> UpdateInhouseProcessPerform(InsertInhouseProcess insertinhouseprocess);
        /// <summary>
        /// The parameter named getSignatureDetails is a MachineShopRequestContext.
        /// </summary>
        Task<IEnumerable<dynamic>> GetProcessPerformEditData(DAL.Models.Request.MachineShopRequestContext getSignatureDetails);
        /// <summary>
        /// Uses the same unqualified request type as InsertMachineShopEntry, so an object built for
        /// that call can also be passed here.
        /// </summary>
        Task<int> UpdateMachineShopEntry(GetMachineShopEntry getmachineshopentry);
        Task<int> UpdateRefDoc(DAL.Models.Request.GetUpdateMeltingEntryWeb obj);
        Task<int> HeatCompletionDetails(DAL.Models.Request.GetUpdateMeltingEntryWeb obj);
        Task<int> InsertCorrectionDetails(DAL.Models.Request.GetUpdateMeltingEntryWeb obj);
        Task<int> UpdateCorrectionDetails(DAL.Models.Request.GetUpdateMeltingEntryWeb obj);
        /// <summary>
        /// Returns an int rather than a bool, so callers must compare the value themselves.
        /// </summary>
        Task<int> CheckConsumption(DAL.Models.Request.GetUpdateMeltingEntryWeb obj);
        Task<int> InsertProductionSandPouringAsync(DAL.Models.Request.GetUpdateMeltingEntryWeb obj);
    }
}
