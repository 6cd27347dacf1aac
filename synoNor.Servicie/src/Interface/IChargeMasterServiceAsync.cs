/*
 * Declares an asynchronous charge-master service. Every member except FetchGradeForFilterAsync
 * takes a ChargeMasterRequestContext, the lookups return untyped rows, and the insert, update,
 * delete and unblock members return an int.
 */
using DAL.Models.Request;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IChargeMasterServiceAsync
    {
        Task<System.Collections.Generic.IEnumerable<object>> FetchChargingMaterialAsync(ChargeMasterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> FetchItemQualityPeraMappingAsync(ChargeMasterRequestContext obj);
        /// <summary>
        /// Insert and update share the same request type and int result, so only the member chosen
        /// decides which operation runs.
        /// </summary>
        Task<int> InsertChargeingAsync(ChargeMasterRequestContext obj);
        Task<int> UpdateChargeingAsync(ChargeMasterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> FetchIsDefaultAsync(ChargeMasterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> FetchAllDataAsync(ChargeMasterRequestContext obj);
        /// <summary>
        /// Returns rows rather than a bool, so the caller must read the outcome from the returned
        /// sequence instead of a flag.
        /// </summary>
        Task<System.Collections.Generic.IEnumerable<object>> CheckChargeNameAsync(ChargeMasterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> FetchRRTypeAsync(ChargeMasterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> FetchDataForChargeEditAsync(ChargeMasterRequestContext obj);
        /// <summary>
        /// Delete and unblock take the same request type and both return an int.
        /// </summary>
        Task<int> DeleteChargeAsync(ChargeMasterRequestContext obj);
        Task<int> UnBlockChargeAsync(ChargeMasterRequestContext obj);
        /// <summary>
        /// The only parameterless member, so its result cannot depend on request filters.
        /// </summary>
        Task<System.Collections.Generic.IEnumerable<object>> FetchGradeForFilterAsync();
        Task<System.Collections.Generic.IEnumerable<object>> FetchAllItemByChargeNameAsync(ChargeMasterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> FetchAllRRItemByChargeNameAsync(ChargeMasterRequestContext obj);
        /// <summary>
        /// These two filter lookups lack the Async suffix used by the rest of the interface, yet
        /// they still return Task and must be awaited.
        /// </summary>
        Task<System.Collections.Generic.IEnumerable<object>> FetchChargeNameForFilter(ChargeMasterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> FetchItemForFilter(ChargeMasterRequestContext obj);
    }
}
