/*
 * Serves pattern and die-code lookups by passing request values to the pattern data provider and
 * reshaping the DataTable it returns into an enumerable result. Each method calls the provider
 * synchronously and then wraps the finished result in an already completed task, so awaiting it
 * returns at once with no work left pending. The mapper goes to the base class, while the query
 * service and the pattern provider are held in fields that only the constructor sets.
 */
#region Library
using System.Collections.Generic;
using System.Data;
using synoNor.Servicie.Interface;
using AutoMapper;
using synoNor.Common.Models.Response;
using System.Threading.Tasks;
using System;
using synoNor.Common;
using synoNor.Common.Models.Request;
using CommonUtilities;
using DAL;
using DAL.Models;
using DAL.Models.Request;
#endregion
namespace synoNor.Servicie.Concrete
{
    public class PatternServiceAsync : ServiceBase, IPatternServiceAsync
    {
        #region  Local declaration
        private IGenericQueryServiceAsync _QueryService;
        private PatternDataProvider _patternDataProvider;
        #endregion

        #region constructor
        public PatternServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, PatternDataProvider PatternDataProvider) : base(mapper)
        {
            #region "Declarations"
            this._QueryService = QueryService;
            this._patternDataProvider = PatternDataProvider;
            #endregion
        }
        #endregion

        public async Task<IEnumerable<SetPatternCode>> GetPatternCode(GetPatternCode getPatternCode)
        {
            // Copies the five filter values from the incoming request into the provider's own
            // request type. A filter added to GetPatternCode reaches the provider only if it is
            // also copied here.
            PatternCodeRequestContext objPatternCodeRequestContext = new PatternCodeRequestContext();
            objPatternCodeRequestContext.EntityId = getPatternCode.EntityId;
            objPatternCodeRequestContext.PlantId = getPatternCode.PlantId;
            objPatternCodeRequestContext.CustomerId = getPatternCode.CustomerId;
            objPatternCodeRequestContext.CastingName = getPatternCode.CastingName;
            objPatternCodeRequestContext.CastingId = getPatternCode.CastingId;
            DataTable dt = _patternDataProvider.GetPatternCode(objPatternCodeRequestContext);
            // Rows come back typed as SetPatternCode, whereas the other methods in this class
            // return untyped objects built by the dynamic-list converter.
            var response = dt.ToList<SetPatternCode>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetPatternListWithPlantMapping(clsPattern pattern)
        {
            // Only these four values of the pattern are forwarded, and PlantIdString is passed on
            // as given.
            DataTable dt = _patternDataProvider.GetPatternListWithPlantMapping(pattern.EntityId, pattern.PageType, pattern.IsEdit, pattern.PlantIdString);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> Get_DieCode()
        {
            DataTable dt = _patternDataProvider.Get_DieCode();
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetPatternDieCode(CoreRegisterRequestContext obj)
        {
            // The request context is handed to the provider whole, unlike GetPatternCode, which
            // builds a new request.
            DataTable dt = _patternDataProvider.GetPatternDieCode(obj);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
