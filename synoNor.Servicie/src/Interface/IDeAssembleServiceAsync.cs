/*
 * Declares asynchronous de-assemble operations, each taking a DeAssembleRequestContext. Queries
 * return IEnumerable<object> rows, while insert, update, delete and the register total return an
 * int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IDeAssembleServiceAsync
    {
        Task<IEnumerable<object>> GetRejectionDataForDeAssemble(DeAssembleRequestContext obj);
        Task<IEnumerable<object>> GetItemDataForDeAssemble(DeAssembleRequestContext obj);
        Task<int> InsertDeAssemble(DeAssembleRequestContext obj);
        Task<IEnumerable<object>> GetItemRate(DeAssembleRequestContext obj);
        Task<IEnumerable<object>> GetDeAssembleNo(DeAssembleRequestContext obj);
        Task<IEnumerable<object>> GetDeAssembleRegisterData(DeAssembleRequestContext obj);
        Task<IEnumerable<object>> GetDeAssembleDownload(DeAssembleRequestContext obj);
        /// <summary>
        /// Shares its context type with GetDeAssembleRegisterData and GetDeAssembleDownload, so one
        /// filter object can feed the rows and this int count.
        /// </summary>
        Task<int> GetDeAssembleRegisterTotalRecords(DeAssembleRequestContext obj);
        Task<IEnumerable<object>> GetDeAssembleItemInfo(DeAssembleRequestContext obj);
        /// <summary>
        /// GetDeAssembleDataForEdit and UpdateDeAssemble take the same context type, so one context
        /// object can be used for both the load and the update.
        /// </summary>
        Task<IEnumerable<object>> GetDeAssembleDataForEdit(DeAssembleRequestContext obj);
        Task<int> UpdateDeAssemble(DeAssembleRequestContext obj);
        Task<int> DeleteDeAssemble(DeAssembleRequestContext obj);
        Task<IEnumerable<object>> EditLogDeAssemble(DeAssembleRequestContext obj);
        Task<IEnumerable<object>> GetItemStockForBatchwiseOff(DeAssembleRequestContext obj);
    }
}
