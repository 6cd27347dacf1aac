/*
 * Declares an asynchronous register service whose request-taking members all share
 * BOQConsumptionRegisterRequestContext, returning rows as IEnumerable<object> or an int from
 * GetTotalRecords.
 */
using DAL.Models.Request;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IBOQConsumptionRegisterServiceAsync
    {
        Task<System.Collections.Generic.IEnumerable<object>> BOQConsumptionData(BOQConsumptionRegisterRequestContext obj);
        Task<int> GetTotalRecords(BOQConsumptionRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetItemNameItemCode(BOQConsumptionRegisterRequestContext obj);
        /// <summary>
        /// GetBatchNo and GetProcessName take no arguments, so their results cannot vary with the
        /// request filters the other members receive.
        /// </summary>
        Task<System.Collections.Generic.IEnumerable<object>> GetBatchNo();
        Task<System.Collections.Generic.IEnumerable<object>> GetProcessName();
        Task<System.Collections.Generic.IEnumerable<object>> BOQConsumptionDownload(BOQConsumptionRegisterRequestContext obj);
    }
}
