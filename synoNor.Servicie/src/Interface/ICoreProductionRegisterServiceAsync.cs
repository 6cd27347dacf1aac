/*
 * Declares the asynchronous core production operations. Some members share
 * CoreProductionRegisterRequestContext, while others each take a dedicated request model; the
 * static using lets nested types of CommonRequest be named without qualification. Most reads
 * resolve to untyped rows. Inserts, updates, merges, returns, batch assignment and a few fetches
 * resolve to CommonResponse, while GetTotalRecords, the delete and the plan master lookup resolve
 * to int.
 */
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common.Models.Request.CoreProduction;
using synoNor.Common.Models.Response;
using synoNor.Common.Models.Response.CoreProduction;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static synoNor.Common.Models.Request.CoreProduction.CommonRequest;

namespace synoNor.Servicie.Interface
{
    public interface ICoreProductionRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCoreEntryDetails(CoreProductionRegisterRequestContext obj);

        Task<int> GetTotalRecords(CoreProductionRegisterRequestContext obj);

        Task<IEnumerable<object>> GetPatternDieCode(CoreProductionRegisterRequestContext obj);

        Task<IEnumerable<object>> GetReason(CoreProductionRegisterRequestContext obj);

        Task<IEnumerable<object>> GetCoreHelper(CoreProductionRegisterRequestContext obj);

        Task<IEnumerable<object>> GetCastingAllDetailsById(CoreProductionRegisterRequestContext obj);

        Task<IEnumerable<object>> GetCoreProductionReport(CoreProductionRegisterRequestContext obj);

        Task<IEnumerable<object>> FetchCoreAvailableStock(CoreProductionRegisterRequestContext obj);

        /// <summary>
        /// Resolves to int rather than CommonResponse, unlike the insert and update members.
        /// </summary>
        Task<int> DeleteCoreProductionDetails(CoreProductionRegisterRequestContext obj);

        Task<IEnumerable<object>> FetchCoreEntryDetails(CoreProductionRegisterRequestContext obj);
        /// <summary>
        /// The parameter type shares the method's name; C# keeps them apart because one is a type
        /// and the other a method.
        /// </summary>
        Task<IEnumerable<object>> FetchSandConsumption(FetchSandConsumption requestModel);
        Task<IEnumerable<object>> FetchPlanningDetails(FetchPlanningDetail requestModel);
        Task<IEnumerable<object>> FetchCoreSandConsumptionMaster(FetchCoreSandConsumptionMaster requestModel);
        /// <summary>
        /// The parameter is written as DAL.Models.EntryNumber so it binds to that type whatever
        /// other namespaces are imported, and the result is a typed EntryNumberResponse.
        /// </summary>
        Task<EntryNumberResponse> FetchEntryNumber(DAL.Models.EntryNumber requestModel);
        /// <summary>
        /// Resolves to a single int instead of rows.
        /// </summary>
        Task<int> FetchPlanMasterIdByCoreProduction(CoreProductionRegisterRequestContext obj);

        Task<IEnumerable<object>> FetchCoreEntryDetailsByDate(FetchCoreEntryDetail requestModel);
        /// <summary>
        /// Takes a bare Guid instead of a request object.
        /// </summary>
        Task<IEnumerable<object>> FetchCoreBoxDetails(Guid coreMasterId);
        Task<IEnumerable<object>> GetAllCoreBox(CoreProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchPlanningRecord(FetchPlanningRecord requestModel);
        Task<IEnumerable<object>> FetchOnFloorStock(FetchOnFloorStock requestModel);
        /// <summary>
        /// Create and update use separate request types, so each can carry fields the other lacks.
        /// </summary>
        Task<CommonResponse> InsertCoreProduction(CoreProductionCreateRequest requestModel);
        Task<CommonResponse> UpdateCoreProduction(CoreProductionUpdateRequest requestModel);
        Task<IEnumerable<object>> FetchCoreDetails(CoreProductionRegisterRequestContext obj);
        Task<CommonResponse> MergeStockData(MergeStockDataRequest requestModel);
        Task<CommonResponse> MergeSandWastage(MergeSandWastageRequest requestModel);
        Task<CommonResponse> ReturnAllCoreSandConsumed(CoreSandConsumedRequest requestModel);
        Task<CommonResponse> ReturnSandDeduction(ReturnSandDeductionRequest requestModel);
        Task<CommonResponse> ReturnSandDeductionBatchWise(ReturnSandDeductionBatchWiseRequest requestModel);
        Task<CommonResponse> AssignBatchQty(AssignBatchQuantityRequest requestModel);
        /// <summary>
        /// Resolves to CommonResponse rather than rows, so results arrive inside that response
        /// object.
        /// </summary>
        Task<CommonResponse> FetchItemWiseBatchWiseStock(ItemWiseBatchWiseStockRequest requestModel);
        Task<IEnumerable<object>> FetchReasonByDepartment(ReasonByDepartmentRequest requestModel);
        /// <summary>
        /// Like FetchItemWiseBatchWiseStock, this fetch returns a CommonResponse.
        /// </summary>
        Task<CommonResponse> FetchSandMaterialConsumption(FetchSandMaterialConsumptionRequest requestModel);

    }
}
