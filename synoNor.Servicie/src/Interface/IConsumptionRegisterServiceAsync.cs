/*
 * Declares asynchronous consumption register queries that all take one
 * ConsumptionRegisterRequestContext, so a single filled request object can be passed to each call.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IConsumptionRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetItemNameItemCode(ConsumptionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetConsumptionData(ConsumptionRegisterRequestContext obj);
        /// <summary>
        /// This is the only member that resolves to an int count rather than untyped rows.
        /// </summary>
        Task<int> GetTotalRecords(ConsumptionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetConsumptionMatrixReport(ConsumptionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetConsumptionDetailReport(ConsumptionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetBatchNo(ConsumptionRegisterRequestContext obj);
    }
}
