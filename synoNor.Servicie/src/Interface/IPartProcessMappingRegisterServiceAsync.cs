/*
 * Asynchronous contract for the part process mapping register that returns casting process master,
 * transaction, download and casting lookup rows plus an int total. The request type is written
 * fully qualified because the file imports no DAL namespace.
 */
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// ASYNC SIGNATURE
    /// </summary>
    public interface IPartProcessMappingRegisterServiceAsync
    {
        /// <summary>
        /// PartProcessMappingRegisterRepository
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        Task<IEnumerable<object>> GetCastingProcessMasterDetail(DAL.Models.Request.PartProcessMappingRegisterRequestContext obj);
        /// <summary>
        /// Takes the same context as GetCastingProcessMasterDetail, so one request object can drive
        /// both the rows and this int.
        /// </summary>
        Task<int> GetTotalCastingProcessMappingRecords(DAL.Models.Request.PartProcessMappingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCastingProcessTransactionDetail(DAL.Models.Request.PartProcessMappingRegisterRequestContext obj);

        Task<IEnumerable<object>> GetCastingProcessDetailForDownload(DAL.Models.Request.PartProcessMappingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCastingNameAllDetailsByCode(DAL.Models.Request.PartProcessMappingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCastingFromCastingMaster(DAL.Models.Request.PartProcessMappingRegisterRequestContext obj);
    }
}
