/*
 * Asynchronous contract for the molding rejection register. It covers casting, pattern and sand
 * lookups and rejection, heat code, assembly and cavity details. Totals, an assembly insert and a
 * cavity delete return int results. Every member except GetSandType takes a
 * MoldingRegisterRegisterRequestContext.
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
    public interface IMoldingRejectionRegisterServiceAsync
    {
        /// <summary>
        /// MoldingRejectionRegisterRepository
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        Task<IEnumerable<object>> GetCastingName(MoldingRegisterRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCastingCode(MoldingRegisterRegisterRequestContext obj);
        Task<IEnumerable<object>> GetPatternCode(MoldingRegisterRegisterRequestContext obj);
        /// <summary>
        /// Takes no argument, so the request context cannot filter its rows.
        /// </summary>
        Task<IEnumerable<object>> GetSandType();
        Task<IEnumerable<object>> GetMoldingRejectionDetails(MoldingRegisterRegisterRequestContext obj);
        Task<int> GetTotalRecords(MoldingRegisterRegisterRequestContext obj);
        Task<IEnumerable<object>> GetHeatCodeRejectionDetails(MoldingRegisterRegisterRequestContext obj);
        Task<IEnumerable<object>> GetAssemblyDetail(MoldingRegisterRegisterRequestContext obj);
        Task<IEnumerable<object>> GetAssemblyDetailforPopup(MoldingRegisterRegisterRequestContext obj);
        Task<int> InsertAssemblyDetail(MoldingRegisterRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCavityDetails(MoldingRegisterRegisterRequestContext obj);
        /// <summary>
        /// Takes the same context as GetCavityDetails, so one request object can drive both the row
        /// query and this int result.
        /// </summary>
        Task<int> GetTotalCavityDetails(MoldingRegisterRegisterRequestContext obj);
        Task<int> DeleteCavityDetails(MoldingRegisterRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCavityDetailsDownLoad(MoldingRegisterRegisterRequestContext obj);
    }
}
