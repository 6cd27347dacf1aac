/*
 * Asynchronous contract for the mold production register, covering casting, mold box, heat code,
 * inspection, edit log, deletion, rejection reason and shift lookups. Every member takes one
 * MoldProductionRegisterRequestContext, so a caller fills that one object with whatever fields
 * each call reads. Row queries return IEnumerable<object>, and the rest return a single int. None
 * of the members carries the Async suffix, yet all return tasks that must be awaited.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Request;
using DAL.Models;
namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// ASYNC SIGNATURE
    /// </summary>
    public interface IMoldProductionRegisterServiceAsync
    {
        /// <summary>
        /// MoldProductionRegisterRepository
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        Task<IEnumerable<object>> FetchCastingNameAllDistinct(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchMethodNo(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchMoldboxName(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> HeatCodeByMoldingCastingHeatCode(MoldProductionRegisterRequestContext obj);
        /// <summary>
        /// Returns an int instead of rows, so the caller reads the value directly rather than
        /// iterating.
        /// </summary>
        Task<int> LostFoamMoldLastProcess(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchInspectionEntryReport(MoldProductionRegisterRequestContext obj);
        Task<int> EditTimeCheckMoldingCastingHeatCodeEntry(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchMoldType(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchMoldProductionEntryDeleteList(MoldProductionRegisterRequestContext obj);
        /// <summary>
        /// The only delete in this contract, and like the other int members it yields a single
        /// scalar from the shared context.
        /// </summary>
        Task<int> DeleteMoldingEntryDetails(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchMoldingHelperDetails(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetcheditlogMoldingEntry(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchMoldingEntryTrans(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchCastingCodeAllDistinct(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchMoldingEntryDetailsForRegister(MoldProductionRegisterRequestContext obj);
        /// <summary>
        /// This member and FetchPlanMasterIdByMolding below each return one int value rather than a
        /// row set.
        /// </summary>
        Task<int> FetchMoldQty(MoldProductionRegisterRequestContext obj);
        Task<int> FetchPlanMasterIdByMolding(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchCastingAllDetailsById(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchRejectionReasonForMolding(MoldProductionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetShiftForMold(MoldProductionRegisterRequestContext obj);
    }
}
