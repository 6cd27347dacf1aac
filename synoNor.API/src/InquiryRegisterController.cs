/*
 * Exposes inquiry-register queries as authorized HTTP POST endpoints under
 * api/{namespace}/InquiryRegister. Every action reads one InquiryRegisterRequestContex from the
 * request body and passes it unchanged to the same-named method of the injected
 * IInquiryRegisterServiceAsync; the controller does no validation or filtering of its own. Most
 * results are serialized by a ControllerBase helper and parsed back by Json.NET before
 * GetHttpResponse wraps them with ResponseStatus.Success. The two total-count results and the
 * regret-or-quote check are handed to GetHttpResponse as returned. Exceptions are not turned into
 * error responses here and propagate to the Web API pipeline.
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
    /// No action takes a parameter for the {namespace} segment, so it only affects which URLs
    /// match. CustomAuthorizationFilter is applied to the whole controller and runs before any
    /// action body.
    /// </summary>
    [RoutePrefix("api/{namespace}/InquiryRegister")]
    [CustomAuthorizationFilter]
    public class InquiryRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor; every action on this controller instance uses this one
        /// service reference.
        /// </summary>
        private IInquiryRegisterServiceAsync _IInquiryRegisterServiceAsync;

        /// <summary>
        /// The default Web API activator needs a parameterless constructor, so this controller can
        /// only be created when a registered dependency resolver supplies the service.
        /// </summary>
        public InquiryRegisterController(IInquiryRegisterServiceAsync inquiryRegisterServiceAsync)
        {
            _IInquiryRegisterServiceAsync = inquiryRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetClosedInquiryRecords")]
        public async Task<HttpResponseMessage> GetClosedInquiryRecords([FromBody]InquiryRegisterRequestContex obj)
        {
            try
            {
                // ConfigureAwait(false) resumes without the request's synchronization context, so
                // code after the await should not rely on HttpContext.Current.
                var response = await _IInquiryRegisterServiceAsync.GetClosedInquiryRecords(obj).ConfigureAwait(false);
                // The typed result goes through the base-class serializer and is parsed back into
                // an untyped JToken. The client therefore receives whatever property names and
                // shape that helper writes, not a direct serialization of the result type.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // The exception is rethrown rather than mapped to a failure status, so
                // ResponseStatus.Success is only reached when the service call completes.
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetClosedInquiryTotalNumberOfRecords")]
        public async Task<HttpResponseMessage> GetClosedInquiryTotalNumberOfRecords([FromBody]InquiryRegisterRequestContex obj)
        {
            try
            {
                var response = await _IInquiryRegisterServiceAsync.GetClosedInquiryTotalNumberOfRecords(obj).ConfigureAwait(false);
                // The count skips the JSON round trip used by GetClosedInquiryRecords and is
                // passed to GetHttpResponse as the service returned it.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetAllInquiries")]
        public async Task<HttpResponseMessage> GetAllInquiries([FromBody]InquiryRegisterRequestContex obj)
        {
            try
            {
                // This takes the same request type as the closed-records endpoint; any difference
                // in which rows come back is decided by the service.
                var response = await _IInquiryRegisterServiceAsync.GetAllInquiries(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetAllInquiriesTotalNumberOfRecords")]
        public async Task<HttpResponseMessage> GetAllInquiriesTotalNumberOfRecords([FromBody]InquiryRegisterRequestContex obj)
        {
            try
            {
                // This pairs with GetAllInquiries in the same way
                // GetClosedInquiryTotalNumberOfRecords pairs with GetClosedInquiryRecords, and it
                // is likewise sent without re-serialization.
                var response = await _IInquiryRegisterServiceAsync.GetAllInquiriesTotalNumberOfRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetInquiryItemWiseQuatationDetails")]
        public async Task<HttpResponseMessage> GetInquiryItemWiseQuatationDetails([FromBody]InquiryRegisterRequestContex obj)
        {
            try
            {
                // The request context is forwarded unchanged, so any identifiers the service needs
                // must already be set in the posted body.
                var response = await _IInquiryRegisterServiceAsync.GetInquiryItemWiseQuatationDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetInquiryProcessDetails")]
        public async Task<HttpResponseMessage> GetInquiryProcessDetails([FromBody]InquiryRegisterRequestContex obj)
        {
            try
            {
                var response = await _IInquiryRegisterServiceAsync.GetInquiryProcessDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetInquiryNotesForEdit")]
        public async Task<HttpResponseMessage> GetInquiryNotesForEdit([FromBody]InquiryRegisterRequestContex obj)
        {
            try
            {
                var response = await _IInquiryRegisterServiceAsync.GetInquiryNotesForEdit(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetItemDetails")]
        public async Task<HttpResponseMessage> GetItemDetails([FromBody]InquiryRegisterRequestContex obj)
        {
            try
            {
                var response = await _IInquiryRegisterServiceAsync.GetItemDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("CheckInquiryRegretorQuote")]
        public async Task<HttpResponseMessage> CheckInquiryRegretorQuote([FromBody]InquiryRegisterRequestContex obj)
        {
            try
            {
                // Success is reported whenever the service returns, whatever the returned value
                // says about regret or quote; the caller must inspect that value itself.
                var response = await _IInquiryRegisterServiceAsync.CheckInquiryRegretorQuote(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetInquiryDetailsDownload")]
        public async Task<HttpResponseMessage> GetInquiryDetailsDownload([FromBody]InquiryRegisterRequestContex obj)
        {
            try
            {
                // The response uses the same serialize-and-parse path and GetHttpResponse call as
                // the other detail endpoints.
                var response = await _IInquiryRegisterServiceAsync.GetInquiryDetailsDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
