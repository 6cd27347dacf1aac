/*
 * Exposes casting purchase inward operations as POST endpoints. Each action is a thin
 * pass-through: it binds the request body to a CastingPurchaseInwadRequestContext, hands it
 * unchanged to the matching method of the injected ICastingPurchaseInwardServiceAsync, and wraps
 * the awaited result with GetHttpResponse and ResponseStatus.Ok. Replies take one of two shapes.
 * Most actions serialize the result with SerializeToJsonDefaultHeaderName and parse it back with
 * JsonConvert.DeserializeObject. GetTotalRecordsforCastingPurchase, CheckForSeriesSalesReturorNot
 * and CheckForChallanNoDoneReturnToCustomer pass the service result straight through. The
 * controller keeps no state beyond the service reference, so the actions impose no call order, and
 * exceptions are rethrown rather than turned into error replies.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common;
using DAL.Models.Request;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using synoNor.Common.Models.Response;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// A request must carry some value in the {namespace} segment to match, but no action here
    /// takes it as a parameter. The class-level authorization attribute covers every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/CastingPurchaseInward")]
    [CustomAuthorizationFilter]
    public class CastingPurchaseInwardController : ControllerBase
    {
        #region Private Fileds Region.

        /// <summary>
        /// This field is assigned only in the constructor and only read afterwards. If a null
        /// service were injected, every action would fail at its first call and rethrow from its
        /// catch block.
        /// </summary>
        private readonly ICastingPurchaseInwardServiceAsync _ICastingPurchaseInwardServiceAsync;
        #endregion

        /// <summary>
        /// The service arrives by constructor injection and is stored without a null check.
        /// </summary>
        public CastingPurchaseInwardController(ICastingPurchaseInwardServiceAsync castingPurchaseInwardServiceAsync)
        {
            this._ICastingPurchaseInwardServiceAsync = castingPurchaseInwardServiceAsync;
        }

        #region GetSeries
        [HttpPost]
        [Route("GetSeries")]
        public async Task<HttpResponseMessage> GetSeries([FromBody] CastingPurchaseInwadRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the action resume without the captured
                // ASP.NET request context, so code added after this await should not depend on
                // HttpContext.Current.
                var response = await _ICastingPurchaseInwardServiceAsync.GetSeries(obj).ConfigureAwait(false);
                // The typed result becomes a JSON string here, and the next line parses it back
                // into an untyped Newtonsoft token tree (JObject, JArray or JValue).
                // GetHttpResponse therefore receives the JSON shape this helper produced, not the
                // service's own type.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
          
        }
        #endregion

        #region SearchingAllDataforCastingPurchase
        [HttpPost]
        [Route("SearchingAllDataforCastingPurchase")]
        public async Task<HttpResponseMessage> SearchingAllDataforCastingPurchase([FromBody] CastingPurchaseInwadRequestContext obj)
        {
            try
            {
                var response = await _ICastingPurchaseInwardServiceAsync.SearchingAllDataforCastingPurchase(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        #endregion

        #region GetTotalRecordsforCastingPurchase
        [HttpPost]
        [Route("GetTotalRecordsforCastingPurchase")]
        public async Task<HttpResponseMessage> GetTotalRecordsforCastingPurchase(CastingPurchaseInwadRequestContext obj)
        {
            try
            {
                var response = await _ICastingPurchaseInwardServiceAsync.GetTotalRecordsforCastingPurchase(obj).ConfigureAwait(false);
                // This result goes to GetHttpResponse exactly as returned, with no
                // serialize-and-parse step.
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        #endregion

        #region DownloadCastingPurchaseInward
        [HttpPost]
        [Route("DownloadCastingPurchaseInward")]
        public async Task<HttpResponseMessage> DownloadCastingPurchaseInward([FromBody] CastingPurchaseInwadRequestContext obj)
        {
            try
            {
                // This action uses the same serialize-then-parse path as GetSeries, so the client
                // gets whatever JSON SerializeToJsonDefaultHeaderName emits for this result.
                var response = await _ICastingPurchaseInwardServiceAsync.DownloadCastingPurchaseInward(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region CheckForSeriesSalesReturorNot
        [HttpPost]
        [Route("CheckForSeriesSalesReturorNot")]
        public async Task<HttpResponseMessage> CheckForSeriesSalesReturorNot(CastingPurchaseInwadRequestContext obj)
        {
            try
            {
                // As in GetTotalRecordsforCastingPurchase, the check result is returned directly.
                var response = await _ICastingPurchaseInwardServiceAsync.CheckForSeriesSalesReturorNot(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        #endregion

        #region CheckForChallanNoDoneReturnToCustomer
        [HttpPost]
        [Route("CheckForChallanNoDoneReturnToCustomer")]
        public async Task<HttpResponseMessage> CheckForChallanNoDoneReturnToCustomer(CastingPurchaseInwadRequestContext obj)
        {
            try
            {
                // This action also skips the round trip. The status is Ok whatever value comes
                // back, so callers must read the value itself to learn the outcome.
                var response = await _ICastingPurchaseInwardServiceAsync.CheckForChallanNoDoneReturnToCustomer(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        #endregion

        #region CheckPurchaseInvoiceForInward
        [HttpPost]
        [Route("CheckPurchaseInvoiceForInward")]
        public async Task<HttpResponseMessage> CheckPurchaseInvoiceForInward([FromBody] CastingPurchaseInwadRequestContext obj)
        {
            try
            {
                // Unlike the other Check actions in this controller, this one goes through the
                // JSON round trip.
                var response = await _ICastingPurchaseInwardServiceAsync.CheckPurchaseInvoiceForInward(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        #endregion

        #region FillCombo
        [HttpPost]
        [Route("FillCombo")]
        public async Task<HttpResponseMessage> FillCombo([FromBody] CastingPurchaseInwadRequestContext obj)
        {
            try
            {
                var response = await _ICastingPurchaseInwardServiceAsync.FillCombo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        #endregion

        #region GetCastingInwardHeatDetails
        [HttpPost]
        [Route("GetCastingInwardHeatDetails")]
        public async Task<HttpResponseMessage> GetCastingInwardHeatDetails([FromBody] CastingPurchaseInwadRequestContext obj)
        {
            try
            {
                // A failure in the service call or in serialization lands in the catch below and
                // is rethrown.
                var response = await _ICastingPurchaseInwardServiceAsync.GetCastingInwardHeatDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion



    }
}
