/*
 * Exposes quotation register operations as HTTP POST endpoints. Each endpoint passes its request
 * body to an injected asynchronous service and wraps the service result in a success response.
 * Most actions send the result through SerializeToJsonDefaultHeaderName and then parse that text
 * back with Json.NET into an untyped token tree, so the client receives whatever shape that JSON
 * has. The total-count action and the three actions that take a QuotationRegister body hand the
 * service result straight to GetHttpResponse. No action handles a failure itself, and the
 * controller holds no state beyond the service reference it receives at construction.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} placeholder means each endpoint answers at api/&lt;any
    /// segment&gt;/QuotationRegister/&lt;route name&gt;. The authorization filter attribute sits on
    /// the class, so it applies to every action below and runs before each of them.
    /// </summary>
    [RoutePrefix("api/{namespace}/QuotationRegister")]
    [CustomAuthorizationFilter]
    public class QuotationRegisterController : ControllerBase
    {
        /// <summary>
        /// This field is assigned once in the constructor and only read afterwards. Every action
        /// calls through it, so a null service would fail at the first request.
        /// </summary>
        private IQuotationRegisterServiceAsync _IQuotationRegisterServiceAsync;

        /// <summary>
        /// Because the service comes in through the constructor, whatever creates this controller
        /// must be able to supply an IQuotationRegisterServiceAsync.
        /// </summary>
        public QuotationRegisterController(IQuotationRegisterServiceAsync quotationRegisterServiceAsync)
        {
            _IQuotationRegisterServiceAsync = quotationRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetQuotationNo")]
        public async Task<HttpResponseMessage> GetQuotationNo([FromBody] QuotationRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the captured
                // request context. Code after the await should therefore not rely on context-bound
                // state such as HttpContext.Current.
                var response = await _IQuotationRegisterServiceAsync.GetQuotationNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<object> turns the text into a JObject or JArray, or a plain
                // value for a JSON scalar. This replaces the typed result with a JSON tree, so the
                // client gets exactly what the helper wrote rather than the model's default
                // serialization.
                var result = JsonConvert.DeserializeObject<object>(jsonResponse);
                // Success is reported whenever the service returns without throwing, even if the
                // result is empty or null.
                return GetHttpResponse(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                // The caught exception goes on to the caller. No error response is built here, so
                // the framework decides the HTTP status the client sees.
                throw ex;
            }
        }
        /// <summary>
        /// This action uses the same request model and the same serialize-then-parse path as
        /// GetQuotationNo. Only the service method it calls is different.
        /// </summary>
        [HttpPost]
        [Route("GetQuotationRecord")]
        public async Task<HttpResponseMessage> GetQuotationRecord([FromBody] QuotationRegisterRequestContext obj)
        {
            try
            {
                var response = await _IQuotationRegisterServiceAsync.GetQuotationRecord(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var result = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetQuotationTotalNumberRecord")]
        public async Task<HttpResponseMessage> GetQuotationTotalNumberRecord([FromBody] QuotationRegisterRequestContext obj)
        {
            try
            {
                // The count skips the JSON round trip. How it appears in the response depends only
                // on GetHttpResponse's own serialization.
                var response = await _IQuotationRegisterServiceAsync.GetQuotationTotalNumberRecord(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetQuotationItemWise")]
        public async Task<HttpResponseMessage> GetQuotationItemWise([FromBody] QuotationRegisterRequestContext obj)
        {
            try
            {
                var response = await _IQuotationRegisterServiceAsync.GetQuotationItemWise(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var result = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Despite the name, the download result comes back as JSON through the usual path. No file
        /// content or download headers are set here.
        /// </summary>
        [HttpPost]
        [Route("GetQuotationRecordDownload")]
        public async Task<HttpResponseMessage> GetQuotationRecordDownload([FromBody] QuotationRegisterRequestContext obj)
        {
            try
            {
                var response = await _IQuotationRegisterServiceAsync.GetQuotationRecordDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var result = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This action follows the same pattern: the body is passed unchanged to the service, and
        /// the result is reshaped through the helper's JSON before it is wrapped.
        /// </summary>
        [HttpPost]
        [Route("GetQuotationProcessItemDetails")]
        public async Task<HttpResponseMessage> GetQuotationProcessItemDetails([FromBody] QuotationRegisterRequestContext obj)
        {
            try
            {
                var response = await _IQuotationRegisterServiceAsync.GetQuotationProcessItemDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var result = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetQuotationItemParameterDetails")]
        public async Task<HttpResponseMessage> GetQuotationItemParameterDetails([FromBody] QuotationRegisterRequestContext obj)
        {
            try
            {
                var response = await _IQuotationRegisterServiceAsync.GetQuotationItemParameterDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var result = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetQuotationReports")]
        public async Task<HttpResponseMessage> GetQuotationReports([FromBody] QuotationRegisterRequestContext obj)
        {
            try
            {
                var response = await _IQuotationRegisterServiceAsync.GetQuotationReports(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var result = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The route has no Get prefix, but it is still a POST that takes the same request context
        /// model as the other lookups.
        /// </summary>
        [HttpPost]
        [Route("CustomLabelTextDetails")]
        public async Task<HttpResponseMessage> CustomLabelTextDetails([FromBody] QuotationRegisterRequestContext obj)
        {
            try
            {
                var response = await _IQuotationRegisterServiceAsync.CustomLabelTextDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var result = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetAllQuotationProcessNotesDetails")]
        public async Task<HttpResponseMessage> GetAllQuotationProcessNotesDetails([FromBody] QuotationRegisterRequestContext obj)
        {
            try
            {
                var response = await _IQuotationRegisterServiceAsync.GetAllQuotationProcessNotesDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var result = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This action and the two after it take a QuotationRegister body instead of the request
        /// context type. They pass the raw service result to GetHttpResponse&lt;object&gt; with no
        /// JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("IsAnyQuotationCompare")]
        public async Task<HttpResponseMessage> IsAnyQuotationCompare([FromBody] QuotationRegister obj)
        {
            try
            {
                var response = await _IQuotationRegisterServiceAsync.IsAnyQuotationCompare(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception)
            {
                // A bare throw; rethrows the original exception with its stack trace unchanged.
                throw;
            }
        }
        [HttpPost]
        [Route("IsAnyPOPreparedAgainstQuotation")]
        public async Task<HttpResponseMessage> IsAnyPOPreparedAgainstQuotation([FromBody] QuotationRegister obj)
        {
            try
            {
                var response = await _IQuotationRegisterServiceAsync.IsAnyPOPreparedAgainstQuotation(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The controller does not inspect what the delete returns. A call that removes nothing
        /// still answers Success unless the service throws.
        /// </summary>
        [HttpPost]
        [Route("DeleteQuotationRegister")]
        public async Task<HttpResponseMessage> DeleteQuotationRegister([FromBody] QuotationRegister obj)
        {
            try
            {
                // Any checks before deletion, such as the comparison or purchase-order lookups
                // exposed above, are not called from here. The caller or the service must apply
                // them.
                var response = await _IQuotationRegisterServiceAsync.DeleteQuotationRegister(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
