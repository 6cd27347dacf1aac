/*
 * Serves a heat treatment register by passing each HeatPropertiesRegisterRequestContext to
 * HeatTratmentRegisterDataProvider and turning the DataTable it returns into a list of
 * string-keyed dictionaries through GlobleFunctionsHelper. Callers get loosely typed rows rather
 * than mapped models. GetTotalRecords returns the provider's count as it is. GetHeatNo is the
 * exception: it reads from ProductionDataProvider with a call that is not awaited, and it unpacks
 * single fields from the request instead of passing the whole context. Both providers are set once
 * in the constructor and shared by every call, and the class keeps no other state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Servicie.Interface;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Each call uses only the two provider references stored here, so calls share those providers
    /// and nothing else.
    /// </summary>
    public class HeatTratmentRegisterServiceAsync : ServiceBase, IHeatTratmentRegisterServiceAsync
    {
        #region Declaration

        HeatTratmentRegisterDataProvider _heatTratmentRegisterDataProvider;
        ProductionDataProvider _productionDataProvider;

        #endregion

        #region Initializer
        /// <summary>
        /// The mapper goes only to ServiceBase, and nothing in this class uses it directly; the
        /// providers are stored as given, so a null provider shows up as a NullReferenceException
        /// on its first use.
        /// </summary>
        public HeatTratmentRegisterServiceAsync(AutoMapper.IMapper mapper, HeatTratmentRegisterDataProvider heatTratmentRegisterDataProvider, ProductionDataProvider productionDataProvider) : base(mapper)
        {
            _heatTratmentRegisterDataProvider = heatTratmentRegisterDataProvider;
            _productionDataProvider = productionDataProvider;
        }

        #endregion
        public async Task<IEnumerable<object>> GetDataForRegister(HeatPropertiesRegisterRequestContext obj)
        {
            // This empty list is replaced when the helper's result is assigned below, so it only
            // fixes the variable's type.
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._heatTratmentRegisterDataProvider.GetDataForRegister(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps the finished list in a completed task, so this await returns
            // at once; the real asynchronous wait is the provider call above.
            return await Task.FromResult(response);
        }

        public async Task<int> GetTotalRecords(HeatPropertiesRegisterRequestContext obj)
        {
            // The count comes from a separate provider call from GetDataForRegister, so the two
            // can disagree if rows change between the calls.
            return await this._heatTratmentRegisterDataProvider.GetTotalRecords(obj);

        }
        public async Task<IEnumerable<object>> GetCycleType(HeatPropertiesRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._heatTratmentRegisterDataProvider.GetCycleType(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Unlike its neighbours this takes no request context, and the provider call has no
        /// arguments, so nothing from the caller narrows the cycle number list.
        /// </summary>
        public async Task<IEnumerable<object>> GetCycleNo()
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._heatTratmentRegisterDataProvider.GetCycleNo();
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCastingHTDetail(HeatPropertiesRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._heatTratmentRegisterDataProvider.GetCastingHTDetail(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetHeatTreatmentLogSheet(HeatPropertiesRegisterRequestContext obj)
        {
            // The log sheet comes back as a DataSet rather than a single table, so the data set
            // converter is used; its List<object> result is returned as is, unlike the dictionary
            // lists elsewhere.
            var ds = await this._heatTratmentRegisterDataProvider.GetHeatTreatmentLogSheet(obj);
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetTimeDetails(HeatPropertiesRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._heatTratmentRegisterDataProvider.GetTimeDetails(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetEditLogHeatTreatment(HeatPropertiesRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._heatTratmentRegisterDataProvider.GetEditLogHeatTreatment(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetDataForDownload(HeatPropertiesRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();

            var dt = await this._heatTratmentRegisterDataProvider.GetDataForDownload(obj);
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetHeatNo(HeatPropertiesRegisterRequestContext obj)
        {
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();


            // This provider call returns its table directly and is not awaited, so the method runs
            // synchronously until the return. Convert.ToInt16 turns Before15Days into a short, and
            // a numeric value outside -32768..32767 throws OverflowException before any query
            // runs.
            var dt = this._productionDataProvider.GetHeatNo_HeatTreatment_Register(obj.EntityId, obj.DateFrom, obj.DateTo, Convert.ToInt16(obj.Before15Days));
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Awaiting the completed task adds no waiting, so the caller gets its result as soon
            // as the synchronous call above finishes.
            return await Task.FromResult(response);
        }
    }
}
