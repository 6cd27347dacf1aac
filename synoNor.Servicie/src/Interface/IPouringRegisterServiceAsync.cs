/*
 * Asynchronous contract for the pouring register, where nearly every member takes one
 * PouringRegisterRequestContext. Checks such as CheckMoldingHeatCodeExistsAsync and
 * CheckStockAsync return an int rather than a bool, so callers compare the number.
 * GetCastingNameByCustomerID is the exception: it takes and returns typed models instead of the
 * shared context and dynamic rows.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPouringRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> FetchProductionDetailsSandAsync(PouringRegisterRequestContext obj);
        Task<int> FetchTotalProductionRecordsSandAsync(PouringRegisterRequestContext obj);
        Task<int> CheckMoldingHeatCodeExistsAsync(PouringRegisterRequestContext obj);
        Task<int> CheckStockAsync(PouringRegisterRequestContext obj);
        Task<int> CheckOnFloorStockDeleteAsync(PouringRegisterRequestContext obj);
        Task<int> DeleteProductionSandAsync(PouringRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> FetchEditLogPouringEntryAsync(PouringRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> FetchProductionCastingDetailsSandAsync(PouringRegisterRequestContext obj);
        /// <summary>
        /// Returns dynamic rows rather than a count, so the caller receives data back from this
        /// call.
        /// </summary>
        Task<IEnumerable<dynamic>> UpdateCustomerCodeAsync(PouringRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> FetchHelperListAsync(PouringRegisterRequestContext obj);
        Task<IEnumerable<SetCastingNameWIthCustomerID>> GetCastingNameByCustomerID(GetCastingNameWIthCustomerID getCastingNameWIthCustomerID);
        Task<IEnumerable<dynamic>> GetHeatCodePouringRegister(PouringRegisterRequestContext obj);
    }
}
