/*
 * Asynchronous contract for pouring entry. It covers fetching batches, molds, cavities, castings,
 * cores and BOQ stock, computing and inserting or updating an entry, and managing planning-wise
 * reasons and order mappings. An early group of members takes loose ids and Guids and returns
 * typed models; the rest mostly take one PouringRequestContext and return dynamic rows.
 * GetBatchWisePorductionDetail is overloaded, so the argument type picks which version runs and
 * whether the result is typed or dynamic.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPouringServiceAsync
    {
        Task<IEnumerable<ProductionBatch>> FetchProductionbatchno(long EntityID, string PlantId);
        /// <summary>
        /// Takes the production date and the financial month separately. p_EditId defaults to 0
        /// when omitted, and the result is a single string rather than rows.
        /// </summary>
        Task<string> GetEntryNo(long EntityID, int FinancialMonth, DateTime ProductionDate, int p_EditId = 0);
        /// <summary>
        /// IncldPlan is an int, not a bool. The batch, pattern and casting keys are passed
        /// separately, with the pattern and casting given as Guids.
        /// </summary>
        Task<IEnumerable<SetMoldType>> FetchMoldTypeAndAvailableMold(int IncldPlan, long EntityID, long BatchId, Guid PatternId, Guid CastingId);
        /// <summary>
        /// Returns one SetMetalDetail, not a sequence, for the given metal and entity.
        /// </summary>
        Task<SetMetalDetail> GetMetalGradeFromMetalId(long MetalId, long EntityId);
        /// <summary>
        /// This overload takes only a batch id and returns typed SetProductionDetails. The overload
        /// that takes a PouringRequestContext returns dynamic rows.
        /// </summary>
        Task<IEnumerable<SetProductionDetails>> GetBatchWisePorductionDetail(long BatchId);
        Task<IEnumerable<SetMoldCavity>> FetchMoldCavity(int IncldPlan, long BatchId, Guid MoldTypeId, long MetalId, Guid CastingId);
        Task<IEnumerable<SetCastingDetailFromMaster>> FetchCastingFromCastingMaster(Guid CastingId, string CastingName, long EntityId);
        /// <summary>
        /// Casting and pattern ids arrive as strings rather than the Guids used by FetchMoldCavity,
        /// so callers must format them in whatever way the implementation parses.
        /// </summary>
        Task<IEnumerable<SetCoreByCastingId>> FetchCoreByCastingIdByPouring(string CastingIdString, string PatternIdString, long BatchId);
        Task<IEnumerable<dynamic>> GetCastingNameFromMetal(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetCastingCodeFromMetal(PouringRequestContext obj);
        Task<int> GetPlantIdByType(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetBatchWisePorductionDetail(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetFurnaceCapacityForProduction(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternWiseMold(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetMoldCavity(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetCoreStockDetails(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetBOQStockDetails(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> SetCalculation(PouringRequestContext obj);
        /// <summary>
        /// InsertPouringEntry and UpdateProductionSandPouringForMeltingAsync both return an int
        /// rather than rows.
        /// </summary>
        Task<int> InsertPouringEntry(PouringRequestContext obj);
        /// <summary>
        /// CheckHeatCode and ValidateHeatCodeAsync both answer with a bool and take the same
        /// context type, unlike the int-returning CheckPatternIsLooseOrNotAsync.
        /// </summary>
        Task<bool> CheckHeatCode(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetMoldProductionEntryList(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetChargeNameRecord(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetDataForRREditQtyMeltingPouring(PouringRequestContext obj);
        /// <summary>
        /// This is the only member that takes an extra flag beside the context: PrintOrderNo is
        /// passed separately, not carried inside the request.
        /// </summary>
        Task<IEnumerable<dynamic>> GetCustomerOrderdetailsPouringForMelting(PouringRequestContext obj, bool PrintOrderNo);
        Task<IEnumerable<dynamic>> GetIsTestBarByCastingId(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchRRValueForMeltingPouringAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchProductionEditDataSandPouringForMeltingAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchHeatCodeHistoryEditAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchPourQtyLaddlePouringForMeltingAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchPourQtyLaddleMappingAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchAllMoldTypeDetailForEditByBatchIdPouringForMeltingAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchBOQDetailAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchCoreDetailPouringForMeltingAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchPouringPlanReasonAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchDataForRREditQtyAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchConsumptionBatchDetailAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetDataForConsumptionEditqty(PouringRequestContext obj);
        /// <summary>
        /// Returns an int rather than a bool, so callers compare the number themselves.
        /// </summary>
        Task<int> CastingFurtherProcessDone(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchBOQByCastingIDAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchMoldCavityForEditAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchPlanningRecordPouringAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchKnockoutMoldTypeIdAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchProductionBatchNoAll(PouringRequestContext obj);
        Task<int> CheckPatternIsLooseOrNotAsync(PouringRequestContext obj);
        Task<int> UpdateProductionSandPouringForMeltingAsync(PouringRequestContext obj);
        /// <summary>
        /// Unlike GetEntryNo, it takes no production date and returns rows instead of a string.
        /// p_EditId again defaults to 0.
        /// </summary>
        Task<IEnumerable<dynamic>> GetNewEntryNo(long entityId, int financialMonth, int p_EditId = 0);
        Task<IEnumerable<dynamic>> GetCavityRecordPlnAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FillUpPlanningRecordAsync(PouringRequestContext obj);
        /// <summary>
        /// Returns a bool, whereas CheckPlanningDifferences in the planning contract returns rows.
        /// </summary>
        Task<bool> Check_Diff(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> CheckForCasting_Plan(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> AddColumnInDtReasonMasterAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> ResetReasonMasterAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> BindMoldDataAsPlanning(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> ManagePlanningWiseReason(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> ManagePourQuantityAsPerPlan(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> AddPlanningWisePouringData(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetCastingWiseOrderTableAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetAddedCastingsDataAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetSetOrderDetails(PouringRequestContext obj);
        /// <summary>
        /// Takes no arguments, so nothing from a request shapes its result.
        /// </summary>
        Task<IEnumerable<dynamic>> CreateCastingWiseOrderDT();
        Task<IEnumerable<dynamic>> GetSetMappedOrderDataAsync(PouringRequestContext obj);
        Task<bool> ValidateHeatCodeAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> GetSetOrderDataAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> TotalCastingsForBOQAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> AssignBatchQtyAsync(PouringRequestContext obj);
        Task<IEnumerable<dynamic>> FetchProductionCastingData(PouringRequestContext obj);
    }
}
