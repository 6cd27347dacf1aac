/*
 * Serves the pouring register. Most methods pass a PouringRegisterRequestContext to
 * PouringRegisterProvider, then either return its int unchanged or convert its DataTable into
 * string-keyed dictionaries through GlobleFunctionsHelper. UpdateCustomerCodeAsync follows the
 * same read-and-convert path, so the caller receives whatever rows the provider returns for the
 * update. GetCastingNameByCustomerID differs: it builds a CastingRequestContext from fields of its
 * own argument, calls CastingDataProvider without awaiting, and turns the rows into typed
 * SetCastingNameWIthCustomerID objects. The providers are stored in the constructor and shared by
 * every call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using CommonUtilities;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Servicie.Interface;

namespace synoNor.Servicie.Concrete
{
    public class PouringRegisterServiceAsync : ServiceBase, IPouringRegisterServiceAsync
    {
        #region Declaration

        PouringRegisterProvider _pouringRegisterProvider;
        ProductionDataProvider _productionDataProvider;
        CastingDataProvider _CastingDataProvider;
        #endregion

        #region Initializer
        /// <summary>
        /// Providers are stored as given with no null checks, so a missing one only fails when a
        /// method first dereferences it.
        /// </summary>
        public PouringRegisterServiceAsync(IMapper mapper, PouringRegisterProvider pouringRegisterProvider, ProductionDataProvider productionDataProvider, CastingDataProvider castingDataProvider) : base(mapper)
        {
            _pouringRegisterProvider = pouringRegisterProvider;
            _productionDataProvider = productionDataProvider;
            _CastingDataProvider = castingDataProvider;
        }


        #endregion
        public async Task<IEnumerable<object>> FetchProductionDetailsSandAsync(PouringRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            // The awaited provider call is the only asynchronous step; the empty list created
            // above is replaced by the helper's result.
            var dt = await this._pouringRegisterProvider.FetchProductionDetailsSandAsync(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> FetchTotalProductionRecordsSandAsync(PouringRegisterRequestContext obj)
        {
            // The total comes from its own provider query, separate from
            // FetchProductionDetailsSandAsync, so rows and count can differ if data changes
            // between the two calls.
            return await this._pouringRegisterProvider.FetchTotalProductionRecordsSandAsync(obj);

        }

        public async Task<int> CheckMoldingHeatCodeExistsAsync(PouringRegisterRequestContext obj)
        {
            // The existence check, stock checks and delete all pass the provider's int straight
            // back, so what each value means is fixed by the provider, not here.
            return await this._pouringRegisterProvider.CheckMoldingHeatCodeExistsAsync(obj);
        }

        public async Task<int> CheckStockAsync(PouringRegisterRequestContext obj)
        {
            return await this._pouringRegisterProvider.CheckStockAsync(obj);
        }

        public async Task<int> CheckOnFloorStockDeleteAsync(PouringRegisterRequestContext obj)
        {
            return await this._pouringRegisterProvider.CheckOnFloorStockDeleteAsync(obj);
        }

        public async Task<int> DeleteProductionSandAsync(PouringRegisterRequestContext obj)
        {

            // Nothing here runs CheckStockAsync or CheckOnFloorStockDeleteAsync before deleting;
            // any such order has to come from the caller.
            return await this._pouringRegisterProvider.DeleteProductionSandAsync(obj);

        }

        public async Task<IEnumerable<object>> FetchEditLogPouringEntryAsync(PouringRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._pouringRegisterProvider.FetchEditLogPouringEntryAsync(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchProductionCastingDetailsSandAsync(PouringRegisterRequestContext obj)
        {

            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._pouringRegisterProvider.FetchProductionCastingDetailsSandAsync(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<object>> UpdateCustomerCodeAsync(PouringRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            // An update that yields a table: the rows the provider returns are converted like any
            // read, so an update returning no rows gives the caller whatever the helper makes of
            // an empty table.
            var dt = await this._pouringRegisterProvider.UpdateCustomerCodeAsync(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchHelperListAsync(PouringRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._pouringRegisterProvider.FetchHelperListAsync(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<SetCastingNameWIthCustomerID>> GetCastingNameByCustomerID(GetCastingNameWIthCustomerID getCastingNameWIthCustomerID)
        {
            // Only EntityId, PlantId and CustomerId are copied across, so every other property of
            // this context keeps its default value.
            CastingRequestContext castingRequestContext = new CastingRequestContext();
            castingRequestContext.EntityId = getCastingNameWIthCustomerID.entityId;
            castingRequestContext.PlantId = getCastingNameWIthCustomerID.plantId;
            castingRequestContext.CustomerId = getCastingNameWIthCustomerID.customerId;
            // This call returns a table directly and is not awaited; the three literal arguments
            // are fixed for every request and do not come from the caller.
            var dt = this._CastingDataProvider.GetCastingName(castingRequestContext, 0, 0, 1);
            // The generic ToList from the using directives maps rows into typed
            // SetCastingNameWIthCustomerID objects, unlike the dictionary lists the other methods
            // return.
            var response = dt.ToList<SetCastingNameWIthCustomerID>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetHeatCodePouringRegister(PouringRegisterRequestContext obj)
        {

            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            // Heat codes follow the standard path: provider table, then dictionary conversion,
            // then an already completed task.
            var dt = await this._pouringRegisterProvider.GetHeatCodePouringRegister(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

    }
}
