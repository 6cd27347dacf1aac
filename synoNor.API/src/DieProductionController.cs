/*
 * Exposes die production operations as POST endpoints under one route prefix, each guarded by the
 * custom authorization filter. Every action passes its JSON body to the injected production
 * service, awaits the result and wraps it in an Ok response built by the base class. Some actions
 * return the service result as it is. Others first turn it into a string with the base-class JSON
 * helper and parse that back into a dynamic JSON tree, so the body follows that helper's naming.
 * Exceptions are rethrown, so a failed call never produces an Ok response.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using DAL.Models;
using DAL.Models.Request;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
	/// <summary>
	/// Production Controller
	/// </summary>
	[RoutePrefix("api/{namespace}/DieProduction")]
    [CustomAuthorizationFilter]
    public class DieProductionController : ControllerBase
    {
        /// <summary>
        /// Service that performs all the work; it is set once in the constructor and shared by
        /// every action on this controller instance.
        /// </summary>
        IDieProductionServiceAsync _IDieProductionServiceAsync;
        
		  /// <summary>
		  /// The argument is stored without a null check, so a null service fails only when an
		  /// action first calls it.
		  /// </summary>
		  public DieProductionController(IDieProductionServiceAsync _iDieProductionServiceAsync)
        {
            #region "Dependency Injection of Service Layer Methods"
            _IDieProductionServiceAsync = _iDieProductionServiceAsync;
            #endregion
        }

		/// <summary>
		/// The {namespace} segment of the route prefix is a route parameter, so clients reach this
		/// action with a POST to api/&lt;value&gt;/DieProduction/GetCastingCavityDetailsfromDieID.
		/// </summary>
		[HttpPost]
		[Route("GetCastingCavityDetailsfromDieID")]
		public async Task<HttpResponseMessage> GetCastingCavityDetailsfromDieID([FromBody] DieProductionRequestContext obj)
		{
			try
			{
				// ConfigureAwait(false) lets the rest of the method run without the captured
				// synchronization context, so nothing after the await may depend on that context.
				var response = await _IDieProductionServiceAsync.GetCastingCavityDetailsfromDieID(obj).ConfigureAwait(false);
				// Serializing and then parsing with Newtonsoft yields a JToken tree. The response
				// therefore carries the property names and formatting chosen by
				// SerializeToJsonDefaultHeaderName rather than those of the response formatter.
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
			}
			catch (Exception ex)
			{
				// Rethrowing lets the exception reach the Web API pipeline, which decides the
				// error response; no Ok status is sent.
				throw  ex;
			}
		}

		[HttpPost]
		[Route("SaveProduction")]
		public async Task<HttpResponseMessage> SaveProduction([FromBody] DieProductionRequestContext obj)
		{
			try
			{
				var response = await _IDieProductionServiceAsync.SaveProduction(obj).ConfigureAwait(false);
				// The service result goes straight to GetHttpResponse without the
				// serialize-and-parse step, so the base-class helper does not reshape its JSON.
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, response);
			}
			catch (Exception)
			{
				throw ;
			}
		}

		[HttpPost]
		[Route("EditProduction")]
		public async Task<HttpResponseMessage> EditProduction([FromBody] DieProductionRequestContext obj)
		{
			try
			{
				var response = await _IDieProductionServiceAsync.EditProduction(obj).ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
			}
			catch (Exception ex)
			{
				throw  ex;
			}
		}

        /// <summary>
        /// Clients call this action by its route name, ProductionAddUpdate, not by the method name.
        /// It binds a PouringRequestContext rather than the DieProductionRequestContext used by
        /// most other actions.
        /// </summary>
        [HttpPost]
        [Route("ProductionAddUpdate")]
        public async Task<HttpResponseMessage> AddOrUpdateBatchAsync([FromBody] PouringRequestContext obj)
        {
			try
			{
				var response = await _IDieProductionServiceAsync.ProductionAddUpdate(obj).ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        [HttpPost]
        [Route("FetchBatchNoAsync")]
        public async Task<HttpResponseMessage> FetchBatchNoAsync([FromBody] DieProductionRequestContext obj)
        {
            try
            {
                // The batch number lookup result is returned unchanged inside an Ok response.
                var response = await _IDieProductionServiceAsync.FetchBatchNoAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<dynamic>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
		}
		[HttpPost]
        [Route("CheckStockByCastingId")]
        public async Task<HttpResponseMessage> CheckStockByCastingId([FromBody] DieProductionRequestContext obj)
        {
            try
            {
                // An Ok status is returned whatever the stock check finds, so callers must read
                // the outcome from the response body.
                var response = await _IDieProductionServiceAsync.CheckStockByCastingId(obj).ConfigureAwait(false);
                return GetHttpResponse<dynamic>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
		}

		[HttpPost]
		[Route("FetchDiecodeFromMachineIdAsync")]
		public async Task<HttpResponseMessage> FetchDiecodeFromMachineIdAsync([FromBody] DieProductionRequestContext obj)
		{
			try
			{
				// Same round trip as the other JSON-tree actions: the service result is serialized
				// by the base-class helper and parsed back before it is wrapped.
				var response = await _IDieProductionServiceAsync.FetchDiecodeFromMachineIdAsync(obj).ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
			}
			catch (Exception ex)
			{
				throw  ex;
			}
		}
		[HttpPost]
		[Route("ProductionEditData")]
		public async Task<HttpResponseMessage> ProductionEditData([FromBody] DieProductionRequestContext obj)
		{
			try
			{
				// This action loads data for editing, whereas EditProduction and
				// UpdateProductionEntry carry out changes.
				var response = await _IDieProductionServiceAsync.ProductionEditData(obj).ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
			}
			catch (Exception ex)
			{
				throw  ex;
			}
		}

		[HttpPost]
		[Route("FetchCoreDetailAsync")]
		public async Task<HttpResponseMessage> FetchCoreDetailAsync([FromBody] DieProductionRequestContext obj)
		{
			try
			{
				var response = await _IDieProductionServiceAsync.FetchCoreDetailAsync(obj).ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
			}
			catch (Exception ex)
			{
				throw  ex;
			}
		}
        [HttpPost]
		[Route("HeatCodeHistory")]
		public async Task<HttpResponseMessage> HeatCodeHistory([FromBody] DieProductionRequestContext obj)
		{
			try
			{
				// The request body is passed whole to the service, which decides which of its
				// fields select the history.
				var response = await _IDieProductionServiceAsync.HeatCodeHistory(obj).ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
			}
			catch (Exception ex)
			{
				throw  ex;
			}
        }

        [HttpPost]
		[Route("CheckStockEditProductionAsync")]
		public async Task<HttpResponseMessage> CheckStockEditProductionAsync([FromBody] DieProductionRequestContext obj)
		{
			try
			{
				var response = await _IDieProductionServiceAsync.CheckStockEditProductionAsync(obj).ConfigureAwait(false);
				// As with CheckStockByCastingId, the result passes through unchanged and the
				// status stays Ok whatever it contains.
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, response);
			}
			catch (Exception ex)
			{
				throw  ex;
			}
		}

        [HttpPost]
		[Route("FetchCoreByCastingID")]
		public async Task<HttpResponseMessage> FetchCoreByCastingID([FromBody] DieProductionRequestContext obj)
		{
			try
			{
				var response = await _IDieProductionServiceAsync.FetchCoreByCastingID(obj).ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
			}
			catch (Exception ex)
			{
				throw  ex;
			}
		}
		
		[HttpPost]
		[Route("GetNewEntryNo")]
		public async Task<HttpResponseMessage> GetNewEntryNo([FromBody] GetEntryNo getEntryNo)
		{
			try
			{
				// The three values are taken from the bound body. A null or missing body throws a
				// NullReferenceException here, which the catch block rethrows.
				var response = await _IDieProductionServiceAsync.GetNewEntryNo(getEntryNo.EntityId, getEntryNo.FinancialMonth, getEntryNo.EditId).ConfigureAwait(false);
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, response);
			}
			catch (Exception ex)
			{
				throw  ex;
			}
		}


		[HttpPost]
		[Route("FetchPouringRecord")]
		public async Task<HttpResponseMessage> FetchPouringRecord([FromBody] DieProductionRequestContext obj)
		{
			try
			{
				// Only batchid is forwarded, cast to long. If batchid is a nullable value with no
				// value, the cast throws an InvalidOperationException before the service is
				// called.
				var response = await _IDieProductionServiceAsync.FetchPouringRecord((long)obj.batchid).ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse<dynamic>(ResponseStatus.Ok, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
			}
			catch (Exception ex)
			{
				throw  ex;
			}
        }

        [HttpPost]
        [Route("InsertProductionEntry")]
        public async Task<HttpResponseMessage> InsertProductionEntry([FromBody] PouringRequestContext obj)
        {
            try
            {
                // This action and UpdateProductionEntry both take a PouringRequestContext, like
                // ProductionAddUpdate, and return the service result without reshaping it.
                var response = await _IDieProductionServiceAsync.InsertProductionEntry(obj).ConfigureAwait(false);
                return GetHttpResponse<dynamic>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("UpdateProductionEntry")]
        public async Task<HttpResponseMessage> UpdateProductionEntry([FromBody] PouringRequestContext obj)
        {
            try
            {
                var response = await _IDieProductionServiceAsync.UpdateProductionEntry(obj).ConfigureAwait(false);
                return GetHttpResponse<dynamic>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                // Failures from the update propagate to the pipeline just as in every other
                // action.
                throw ex;
            }
        }
    }
}
