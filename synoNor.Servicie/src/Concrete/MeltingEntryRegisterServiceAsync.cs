/*
 * Serves the melting entry register by passing each MeltingRegisterRequestContext to
 * MeltingEntryRegisterProvider and reshaping the DataTables it returns into lists of string-keyed
 * dictionaries through GlobleFunctionsHelper. The int-returning methods hand back the provider's
 * number unchanged: the record count, the physical stock, stock and pouring checks, and the
 * delete. Whatever that number means is therefore set by the provider, not here.
 * MeltingDetailDownload alone goes to ProductionDataProvider, unpacking nine request fields as
 * separate arguments. Both providers are set in the constructor and shared by every call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using synoNor.Common.Helper;
using DAL;
using DAL.Models.Request;
using synoNor.Servicie.Interface;

namespace synoNor.Servicie.Concrete
{
    public class MeltingEntryRegisterServiceAsync : ServiceBase, IMeltingEntryRegisterServiceAsync
    {
        #region Declaration

        MeltingEntryRegisterProvider _meltingEntryRegisterProvider;
        ProductionDataProvider _productionDataProvider;
        #endregion

        #region Initializer
        /// <summary>
        /// The mapper is handed to ServiceBase only; the providers are kept as given, so a null one
        /// fails with NullReferenceException when first used.
        /// </summary>
        public MeltingEntryRegisterServiceAsync(IMapper mapper, MeltingEntryRegisterProvider meltingEntryRegisterProvider, ProductionDataProvider productionDataProvider) : base(mapper)
        {
            _meltingEntryRegisterProvider = meltingEntryRegisterProvider;
            _productionDataProvider = productionDataProvider;
        }
        #endregion


        #region others
        public async Task<IEnumerable<object>> GetDataForRegisterMelting(MeltingRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            // The await here is the only real asynchronous step; the list created above is
            // discarded once the helper's result is assigned.
            var dt = await this._meltingEntryRegisterProvider.GetDataForRegisterMelting(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> GetTotalRecords(MeltingRegisterRequestContext obj)
        {
            // The total is a separate provider query from GetDataForRegisterMelting, so the count
            // and the page of rows can disagree if data changes between calls.
            return await this._meltingEntryRegisterProvider.GetTotalRecords(obj);

        }

        public async Task<IEnumerable<object>> GetImageByIntId(MeltingRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            // Image rows go through the same dictionary conversion as every other table, so any
            // binary column reaches the caller as whatever object the helper puts in the
            // dictionary.
            var dt = await this._meltingEntryRegisterProvider.GetImageByIntId(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchConsumptionDataProductionMeltingForPouring(MeltingRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._meltingEntryRegisterProvider.FetchConsumptionDataProductionMeltingForPouring(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<object>> MeltingDetailDownload(MeltingRegisterRequestContext obj)
        {
            // The nine arguments are positional, so their order must follow the provider's
            // signature. If two that share a type were swapped, the compiler would not catch it.
            var dt = await this._productionDataProvider.MeltingDetailDownload(obj.DateFrom, obj.DateTo, obj.PlantIdString, obj.EntityID, obj.OperatorID, obj.Batch_Id, obj.Furnace, obj.Shift, obj.AssemblyNotFetch);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchPatternCodeAsync(MeltingRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._meltingEntryRegisterProvider.FetchPatternCodeAsync(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetProductionDetailsSandExcelAsync(MeltingRegisterRequestContext obj)
        {

            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._meltingEntryRegisterProvider.GetProductionDetailsSandExcelAsync(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GeteditlogMeltingEntryAsync(MeltingRegisterRequestContext obj)
        {

            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            // The service name differs from the provider method it calls,
            // Fetch_edit_log_MeltingEntry, so search for that name when tracing the query.
            var dt = await this._meltingEntryRegisterProvider.Fetch_edit_log_MeltingEntry(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<int> CheckPhysicalStockUpdateAsync(MeltingRegisterRequestContext obj)
        {

            // The int is returned as the provider gives it; callers decide what counts as passing
            // the check.
            return await this._meltingEntryRegisterProvider.CheckPhysicalStockUpdateAsync(obj);

        }

        public async Task<int> DeleteProductionSandAsync(MeltingRegisterRequestContext obj)
        {

            // The delete's int result is passed through untouched, so no check method is called
            // first here; any ordering between the checks and this delete is up to the caller.
            return await this._meltingEntryRegisterProvider.DeleteProductionSandAsync(obj);

        }

        public async Task<int> CheckStockAsync(MeltingRegisterRequestContext obj)
        {

            return await this._meltingEntryRegisterProvider.CheckStockAsync(obj);

        }

        public async Task<int> CheckMakePouringForMeltingAsync(MeltingRegisterRequestContext obj)
        {

            // As with the other checks, no conversion or validation happens in the service layer.
            return await this._meltingEntryRegisterProvider.CheckMakePouringForMeltingAsync(obj);

        }
        #endregion
    }
}
