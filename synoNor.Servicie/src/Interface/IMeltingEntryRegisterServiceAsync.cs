/*
 * Declares twelve asynchronous operations that all take MeltingRegisterRequestContext. Seven
 * return untyped object sequences. Five return a single int: GetTotalRecords, three check methods
 * and DeleteProductionSandAsync. Since every member shares the request type, one context can be
 * reused for reads, checks and the delete.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMeltingEntryRegisterServiceAsync
    {

        Task<IEnumerable<object>> GetDataForRegisterMelting(MeltingRegisterRequestContext obj);
        Task<int> GetTotalRecords(MeltingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetImageByIntId(MeltingRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchConsumptionDataProductionMeltingForPouring(MeltingRegisterRequestContext obj);
        Task<IEnumerable<object>> MeltingDetailDownload(MeltingRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchPatternCodeAsync(MeltingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetProductionDetailsSandExcelAsync(MeltingRegisterRequestContext obj);
        Task<IEnumerable<object>> GeteditlogMeltingEntryAsync(MeltingRegisterRequestContext obj);
        /// <summary>
        /// This and the following three members return only an int, so each reports its outcome
        /// through that number and not through rows.
        /// </summary>
        Task<int> CheckPhysicalStockUpdateAsync(MeltingRegisterRequestContext obj);
        Task<int> DeleteProductionSandAsync(MeltingRegisterRequestContext obj);
        Task<int> CheckStockAsync(MeltingRegisterRequestContext obj);
        Task<int> CheckMakePouringForMeltingAsync(MeltingRegisterRequestContext obj);
    }
}
