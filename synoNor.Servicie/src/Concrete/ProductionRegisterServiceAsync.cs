/*
 * Serves the production register by forwarding each ProductionRegisterRequestContext unchanged to
 * ProductionRegisterDataProvider. Every list method awaits a DataTable, converts it with
 * GlobleFunctionsHelper into string-keyed dictionaries, and returns that list wrapped in an
 * already completed task. GetTotalProductionRecordsAsync and DeleteProductionAsync return the
 * provider's int as it is. No request fields are read or checked in this layer, so filtering,
 * paging and validation depend on the provider. The constructor stores the providers it receives,
 * and the class keeps no other state.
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
    public class ProductionRegisterServiceAsync : ServiceBase, IProductionRegisterServiceAsync
    {
        #region Declaration

        ProductionRegisterDataProvider _productionRegisterProvider;
        ProductionDataProvider _productionDataProvider;
        CastingDataProvider _CastingDataProvider;
        #endregion

        #region Initializer
        /// <summary>
        /// The mapper goes to ServiceBase; the three providers are kept as passed, so a null one
        /// only fails when a method uses it.
        /// </summary>
        public ProductionRegisterServiceAsync(IMapper mapper, ProductionRegisterDataProvider productionRegisterDataProvider, ProductionDataProvider productionDataProvider, CastingDataProvider castingDataProvider) : base(mapper)
        {
            _productionRegisterProvider = productionRegisterDataProvider;
            _productionDataProvider = productionDataProvider;
            _CastingDataProvider = castingDataProvider;
        }


        #endregion
        public async Task<IEnumerable<object>> GetDieCodeProductionAsync(ProductionRegisterRequestContext request)
        {
            var dt = await this._productionRegisterProvider.GetDieCodeProductionAsync(request);   // For Register Content
            // The conversion is done inline with no intermediate list, so the result type the
            // caller sees is whatever the helper returns, exposed as IEnumerable<object>.
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }
        public async Task<IEnumerable<object>> GetDieNameProductionAsync(ProductionRegisterRequestContext request)
        {
            var dt = await this._productionRegisterProvider.GetDieNameProductionAsync(request);   // For Register Content
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }
        public async Task<IEnumerable<object>> GetCastingCodeAsync(ProductionRegisterRequestContext request)
        {
            var dt = await this._productionRegisterProvider.GetCastingCodeAsync(request);   // For Register Content
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }

        public async Task<IEnumerable<object>> GetBatchNoDataAsync(ProductionRegisterRequestContext request)
        {
            // From here on each list method repeats the same two steps, so a change to the
            // conversion would need to be made in every method or in the helper.
            var dt = await this._productionRegisterProvider.GetBatchNoDataAsync(request);
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }
        public async Task<IEnumerable<object>> GetProductionCastingDetailsAsync(ProductionRegisterRequestContext request)
        {
            var dt = await this._productionRegisterProvider.GetProductionCastingDetailsAsync(request);
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }
        public async Task<IEnumerable<object>> GetProductionDetailsAsync(ProductionRegisterRequestContext request)
        {
            var dt = await this._productionRegisterProvider.GetProductionDetailsAsync(request);
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }
        public async Task<int> GetTotalProductionRecordsAsync(ProductionRegisterRequestContext request)
        {
            // The total is a separate provider query from GetProductionDetailsAsync, so a count
            // and a page fetched in two calls can disagree if rows change in between.
            return await this._productionRegisterProvider.GetTotalProductionRecordsAsync(request);
        }
        public async Task<IEnumerable<object>> GetProductionDetailsDieExcelAsync(ProductionRegisterRequestContext request)
        {
            // Goes to its own provider query rather than reusing GetProductionDetailsAsync, so
            // changing one does not change the other.
            var dt = await this._productionRegisterProvider.GetProductionDetailsDieExcelAsync(request);
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }

        public async Task<int> DeleteProductionAsync(ProductionRegisterRequestContext request)
        {
            // No check runs before the delete here, and the provider's int is passed back
            // unchanged for the caller to interpret.
            return await this._productionRegisterProvider.DeleteProductionAsync(request);
        }
        public async Task<IEnumerable<object>> GetEditLogProductionEntryAsync(ProductionRegisterRequestContext request)
        {
            var dt = await this._productionRegisterProvider.GetEditLogProductionEntryAsync(request);
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }
        public async Task<IEnumerable<object>> GetProductionCavityDetailsAsync(ProductionRegisterRequestContext request)
        {
            var dt = await this._productionRegisterProvider.GetProductionCavityDetailsAsync(request);
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }
        public async Task<IEnumerable<object>> FetchDieCodeFromMetalAsync(ProductionRegisterRequestContext request)
        {
            // Same read-and-convert path as GetDieCodeProductionAsync, but through a separate
            // provider query; which rows come back is decided entirely by that query.
            var dt = await this._productionRegisterProvider.FetchDieCodeFromMetalAsync(request);
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }

        public async Task<IEnumerable<object>> FetchDieNameFromMetalAsync(ProductionRegisterRequestContext request)
        {
            // Pairs with FetchDieCodeFromMetalAsync just as GetDieNameProductionAsync pairs with
            // GetDieCodeProductionAsync, each through its own provider call.
            var dt = await this._productionRegisterProvider.FetchDieNameFromMetalAsync(request);
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }
    }
}
