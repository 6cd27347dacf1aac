/*
 * Serves charge master data to callers as an async service over one ChargeMasterDataProvider.
 * Lookups and filter lists await a DataTable from the provider and convert it with
 * GlobleFunctionsHelper into a list of string-keyed dictionaries. Inserts, updates, deletes and
 * unblocks return the provider's int unchanged. The provider is set once in the constructor and
 * shared by every call, and the methods need no particular call order.
 */
using AutoMapper;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// ServiceBase receives the injected IMapper; no method in this class uses the mapper itself.
    /// </summary>
    public class ChargeMasterServiceAsync : ServiceBase, IChargeMasterServiceAsync
    {
        /// <summary>
        /// The only data source for every method here, assigned once in the constructor.
        /// </summary>
        DAL.ChargeMasterDataProvider ChargeMasterDataProvider;
        //Constructor Injection
        public ChargeMasterServiceAsync(IMapper mapper, DAL.ChargeMasterDataProvider _ChargeMasterDataProvider) : base(mapper)
        {
            // Stored as given, with no null check.
            ChargeMasterDataProvider = _ChargeMasterDataProvider;
        }
        /// <summary>
        /// Uses the fetch-then-convert pattern shared by the list lookups below, so the caller gets
        /// rows as dictionaries without a typed model.
        /// </summary>
        public async Task<IEnumerable<dynamic>> FetchChargingMaterialAsync(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.FetchChargingMaterialAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            // Task.FromResult wraps the list that is already built, so this await completes at
            // once and yields the same list.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchItemQualityPeraMappingAsync(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.FetchItemQualityPeraMappingAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's int as is. This layer does not call CheckChargeNameAsync first,
        /// so a caller that needs a name check must run it before inserting.
        /// </summary>
        public async Task<int> InsertChargeingAsync(ChargeMasterRequestContext obj)
        {
            return await ChargeMasterDataProvider.InsertChargeingAsync(obj);
        }

        /// <summary>
        /// Passes the request context straight through with no checks in this layer.
        /// </summary>
        public async Task<int> UpdateChargeingAsync(ChargeMasterRequestContext obj)
        {
            return await ChargeMasterDataProvider.UpdateChargeingAsync(obj);
        }

        public async Task<IEnumerable<dynamic>> FetchIsDefaultAsync(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.FetchIsDefaultAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchAllDataAsync(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.FetchAllDataAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns matching rows rather than a bool, so a caller deciding whether the name is taken
        /// must inspect the list, for instance whether it has any rows.
        /// </summary>
        public async Task<IEnumerable<dynamic>> CheckChargeNameAsync(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.CheckChargeNameAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchRRTypeAsync(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.FetchRRTypeAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchDataForChargeEditAsync(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.FetchDataForChargeEditAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's int unchanged; this layer does no checks before the delete.
        /// </summary>
        public async Task<int> DeleteChargeAsync(ChargeMasterRequestContext obj)
        {
            return await ChargeMasterDataProvider.DeleteChargeAsync(obj);
        }

        /// <summary>
        /// Counterpart of DeleteChargeAsync, and it likewise passes obj straight to the provider.
        /// </summary>
        public async Task<int> UnBlockChargeAsync(ChargeMasterRequestContext obj)
        {
            return await ChargeMasterDataProvider.UnBlockChargeAsync(obj);
        }

        /// <summary>
        /// Takes no request context, so the caller passes no filter to the provider.
        /// </summary>
        public async Task<IEnumerable<dynamic>> FetchGradeForFilterAsync()
        {
            DataTable dt = await ChargeMasterDataProvider.FetchGradeForFilterAsync();

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchAllItemByChargeNameAsync(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.FetchAllItemByChargeNameAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchAllRRItemByChargeNameAsync(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.FetchAllRRItemByChargeNameAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Awaited and converted like the Async-suffixed lookups, despite its name lacking the
        /// suffix.
        /// </summary>
        public async Task<IEnumerable<dynamic>> FetchChargeNameForFilter(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.FetchChargeNameForFilter(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Follows the same fetch-then-convert steps as FetchChargeNameForFilter, against the
        /// provider's item query.
        /// </summary>
        public async Task<IEnumerable<dynamic>> FetchItemForFilter(ChargeMasterRequestContext obj)
        {
            DataTable dt = await ChargeMasterDataProvider.FetchItemForFilter(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
    }

}
