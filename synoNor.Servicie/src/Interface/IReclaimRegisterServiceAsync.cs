/*
 * Declares asynchronous reclaim register reads: two take BOQConsumptionRegisterRequestContext and
 * two take no arguments.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace synoNor.Servicie.Interface
{
    public interface IReclaimRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetReclaimData (BOQConsumptionRegisterRequestContext obj);
        Task<int> GetTotalRecords(BOQConsumptionRegisterRequestContext obj);

        /// <summary>
        /// Because it has no parameters, this member, like GetBatchNo, takes no filter, entity or
        /// plant from the caller.
        /// </summary>
        Task<IEnumerable<dynamic>> GetItemNameItemCode();

        Task<IEnumerable<dynamic>> GetBatchNo();
    }
}
