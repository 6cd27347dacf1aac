/*
 * Exposes invoice series operations over HTTP, with each action taking a
 * SeriesMasterRequestContext from the body and forwarding it to the injected series service.
 * Results are wrapped as Success by the base GetHttpResponse in one of two ways. Fetch and
 * plant-mapping results go through a serialize-then-parse round trip into a generic JSON object,
 * while insert, delete and check results are passed as returned. Every action rethrows whatever
 * the service throws, so this controller never produces an Error response itself.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// All routes here are POST under this prefix and pass through the custom authorization filter
    /// first.
    /// </summary>
    [RoutePrefix("api/{namespace}/SeriesMaster")]
    [CustomAuthorizationFilter]
    public class SeriesMasterController : ControllerBase
    {
        /// <summary>
        /// Object of ISeriesMasterServiceAsync
        /// </summary>
        ISeriesMasterServiceAsync SeriesMasterServiceAsync;

        /// <summary>
        /// The series service is injected once and read by every action; nothing replaces it later.
        /// </summary>
        public SeriesMasterController(ISeriesMasterServiceAsync _ISeriesMasterServiceAsync)
        {
            SeriesMasterServiceAsync = _ISeriesMasterServiceAsync;
        }

        /// <summary>
        /// FetchInvoiceSeriesAllDetails
        /// Purpose : Fetch Invoice Series All Details
        /// </summary>
        [HttpPost]
        [Route("FetchInvoiceSeriesAllDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchInvoiceSeriesAllDetailsAsync([FromBody] SeriesMasterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run off the request context, and
                // nothing after the await reads HttpContext.
                var response = await SeriesMasterServiceAsync.FetchInvoiceSeriesAllDetailsAsync(obj).ConfigureAwait(false);
                // The result is serialized by the base helper and parsed back into an untyped JSON
                // object, so what is wrapped as Success is that parsed tree, not the service's
                // typed result.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // A null body that the service cannot handle, or any other service failure, lands
                // here and is rethrown, so the action builds no response.
                throw ex;
            }
        }

        /// <summary>
        /// FetchInvoiceSeriesIdWiseDetails
        /// Purpose : Fetch Invoice Series Id Wise Details
        /// </summary>
        [HttpPost]
        [Route("FetchInvoiceSeriesIdWiseDetails")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchInvoiceSeriesIdWiseDetailsAsync([FromBody] SeriesMasterRequestContext obj)
        {
            try
            {
                // Takes the same request type as the all-details fetch; the service decides which
                // fields narrow the result to one series.
                var response = await SeriesMasterServiceAsync.FetchInvoiceSeriesIdWiseDetailsAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertInvoiceSeries
        /// Purpose : Insert Invoice Series
        /// </summary>
        [HttpPost]
        [Route("InsertInvoiceSeries")]
        public async Task<System.Net.Http.HttpResponseMessage> InsertInvoiceSeriesAsync([FromBody] SeriesMasterRequestContext obj)
        {
            try
            {
                var response = await SeriesMasterServiceAsync.InsertInvoiceSeriesAsync(obj).ConfigureAwait(false);
                // The insert result goes to GetHttpResponse as returned, without the JSON round
                // trip the fetch actions use.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DeleteInvoiceSeries
        /// Purpose : Delete Invoice Series
        /// </summary>
        [HttpPost]
        [Route("DeleteInvoiceSeries")]
        public async Task<System.Net.Http.HttpResponseMessage> DeleteInvoiceSeriesAsync([FromBody] SeriesMasterRequestContext obj)
        {
            try
            {
                // Delete is also a POST and takes the whole request object rather than an id in
                // the route.
                var response = await SeriesMasterServiceAsync.DeleteInvoiceSeriesAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckDomesticSeriesExists
        /// Purpose : Check Domestic Series Exists
        /// </summary>
        [HttpPost]
        [Route("CheckDomesticSeriesExists")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckDomesticSeriesExistsAsync([FromBody] SeriesMasterRequestContext obj)
        {
            try
            {
                // Only SeriesID is read from the body; if the body is missing, obj is null,
                // reading SeriesID throws, and the catch rethrows that exception.
                var response = await SeriesMasterServiceAsync.CheckDomesticSeriesExistsAsync(obj.SeriesID).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Check Is Plant Mapped ANd Already Used
        /// </summary>
        [HttpPost]
        [Route("CheckIsPlantMappedANdAlreadyUsed")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckIsPlantMappedANdAlreadyUsed([FromBody] SeriesMasterRequestContext obj)
        {
            try
            {
                // Unlike the other check actions, this result takes the serialize-and-parse round
                // trip before wrapping.
                var response = await SeriesMasterServiceAsync.CheckIsPlantMappedANdAlreadyUsed(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckSeriesName
        /// Purpose : Check Series Name
        /// </summary>
        [HttpPost]
        [Route("CheckSeriesName")]
        public async Task<System.Net.Http.HttpResponseMessage> CheckSeriesNameAsync([FromBody] SeriesMasterRequestContext obj)
        {
            try
            {
                // The name check result is wrapped directly, the same as the insert and delete
                // results.
                var response = await SeriesMasterServiceAsync.CheckSeriesNameAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// IsAutoGRNExists
        /// </summary>
        [HttpPost]
        [Route("IsAutoGRNExists")]
        public async Task<System.Net.Http.HttpResponseMessage> IsAutoGRNExistsAsync([FromBody] SeriesMasterRequestContext obj)
        {
            try
            {
                // The whole request object goes to the service, and its result is wrapped directly
                // as Success data.
                var response = await SeriesMasterServiceAsync.IsAutoGRNExistsAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                // Rethrown, like the exceptions in every other action of this controller.
                throw ex;
            }
        }
    }
}
