/*
 * Exposes purchase-order register queries as HTTP POST actions. Each action forwards its request
 * context to the injected IPatternPORegisterServiceAsync and wraps the result with the base
 * class's GetHttpResponse under ResponseStatus.Success. Most actions pass the service result
 * through SerializeToJsonDefaultHeaderName and then JsonConvert.DeserializeObject<object>, so what
 * is handed on is a Newtonsoft token tree in the shape that helper produced, not the service's own
 * object. GetPurchaseOrderDetailsTotalRecords skips that round trip, and
 * PurchaseOrderRegisterExport returns a file built from a path the service gives back. The only
 * shared state is the service reference set in the constructor, and no action relies on another
 * being called first.
 */
using DAL.Models;
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route placeholder, so every action is reached at
    /// api/&lt;value&gt;/PatternPORegister/&lt;route name&gt;. The authorization filter declared
    /// here applies to every action in the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/PatternPORegister")]
    [CustomAuthorizationFilter]
    public class PatternPORegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned only by the constructor and used by every action. It is not checked for null,
        /// so a null service surfaces as an exception on the first action call.
        /// </summary>
        private synoNor.Servicie.Interface.IPatternPORegisterServiceAsync _IPatternPORegisterServiceAsync;

        public PatternPORegisterController(synoNor.Servicie.Interface.IPatternPORegisterServiceAsync patternPORegisterServiceAsync)
        {
            _IPatternPORegisterServiceAsync = patternPORegisterServiceAsync;
        }

        /// <summary>
        /// GetPurchaseOrderDetails
        /// Param name = "PatternPORegisterRequestContext"
        /// ThrowException = yes
        /// Created Date = 22/01/2019
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [HttpPost]
        [Route("GetPurchaseOrderDetails")]
        public async Task<HttpResponseMessage> GetPurchaseOrderDetails(PatternPORegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method continue without the captured
                // ASP.NET request context, so code added after this await should not depend on
                // that context. As a complex type, obj is bound from the request body even without
                // [FromBody], and it reaches the service unchecked.
                var response = await _IPatternPORegisterServiceAsync.GetPurchaseOrderDetails(obj).ConfigureAwait(false);
                // Serializing with the base-class helper first makes the response carry that
                // helper's property naming. For example, a service object becomes a JSON string
                // here and then a JObject or JArray on the next line.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<object> parses the string back into a token tree.
                // GetHttpResponse therefore receives names already fixed by the helper rather than
                // the service's CLR object.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Exceptions are not handled in this action. Any failure from the service call or
                // from serialization leaves through this rethrow and is left to the Web API
                // pipeline.
                throw ex;
            }
        }

        /// <summary>
        /// GetPurchaseOrderDetailsTotalRecords
        /// Param name = "PatternPORegisterRequestContext"
        /// ThrowException = yes
        /// Created Date = 22/01/2019
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [HttpPost]
        [Route("GetPurchaseOrderDetailsTotalRecords")]
        public async Task<HttpResponseMessage> GetPurchaseOrderDetailsTotalRecords([FromBody] PatternPORegisterRequestContext obj)
        {
            try
            {
                // The count is handed to GetHttpResponse exactly as the service returns it,
                // without the serialize-and-parse round trip the other actions use. Its output
                // shape is therefore decided by GetHttpResponse alone.
                var response = await _IPatternPORegisterServiceAsync.GetPurchaseOrderDetailsTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetReason
        /// Param name = "PatternPORegisterRequestContext"
        /// ThrowException = yes
        /// Created Date = 22/01/2019
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [HttpPost]
        [Route("GetReason")]
        public async Task<HttpResponseMessage> GetReason(PatternPORegisterRequestContext obj)
        {
            try
            {
                // Follows the same sequence as GetPurchaseOrderDetails: service call, helper
                // serialization, parse back to a token tree, then the success response.
                var response = await _IPatternPORegisterServiceAsync.GetReason(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetImage
        /// Param name = "PatternPORegisterRequestContext"
        /// ThrowException = yes
        /// Created Date = 22/01/2019
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [HttpPost]
        [Route("GetImage")]
        public async Task<HttpResponseMessage> GetImage(PatternPORegisterRequestContext obj)
        {
            try
            {
                // The service result goes through the same JSON round trip before being wrapped,
                // so any change to the helper's naming also changes this payload.
                var response = await _IPatternPORegisterServiceAsync.GetImage(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetAmendLetterDetail
        /// Param name = "PatternPORegisterRequestContext"
        /// ThrowException = yes
        /// Created Date = 22/01/2019
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [HttpPost]
        [Route("GetAmendLetterDetail")]
        public async Task<HttpResponseMessage> GetAmendLetterDetail(PatternPORegisterRequestContext obj)
        {
            try
            {
                // Same flow as the other detail actions; the request context is forwarded
                // unchanged and the result is reshaped by the helper before wrapping.
                var response = await _IPatternPORegisterServiceAsync.GetAmendLetterDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetPurchaseOrderDetailsDownload
        /// Param name = "PatternPORegisterRequestContext"
        /// ThrowException = yes
        /// Created Date = 22/01/2019
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [HttpPost]
        [Route("GetPurchaseOrderDetailsDownload")]
        public async Task<HttpResponseMessage> GetPurchaseOrderDetailsDownload(PatternPORegisterRequestContext obj)
        {
            try
            {
                // Returns the download data as a JSON body through the success wrapper. It does
                // not produce a file response, unlike PurchaseOrderRegisterExport.
                var response = await _IPatternPORegisterServiceAsync.GetPurchaseOrderDetailsDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// PurchaseOrderRegisterExport
        /// Param name = "PatternPORegisterRequestContext"
        /// ThrowException = yes
        /// Created Date = 13/05/2019
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PurchaseOrderRegisterExport")]
        public async Task<HttpResponseMessage> PurchaseOrderRegisterExport([FromBody] PatternPORegisterRequestContext obj)
        {
            try
            {
                // obj must not be null, because EntityId is read from it here before the service
                // runs; a request without a body throws at this line. EntityId is passed as a
                // separate second argument although it is also inside obj.
                var filePath = await _IPatternPORegisterServiceAsync.PurchaseOrderRegisterExport(obj, obj.EntityId).ConfigureAwait(false);

                // The service returns a file path rather than content. ExportFile on the base
                // class builds the HTTP response from that path, so this action does not use
                // GetHttpResponse or the Success status.
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetItem_PORegister
        /// Param name = "PatternPORegisterRequestContext"
        /// ThrowException = yes
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [HttpPost]  
        [Route("GetItem_PORegister")]
        public async Task<HttpResponseMessage> GetItem_PORegister(PatternPORegisterRequestContext obj)
        {
            try
            {
                // Same service call, JSON round trip and success wrapping as the other register
                // lookups.
                var response = await _IPatternPORegisterServiceAsync.GetItem_PORegister(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetPONo
        /// Param name = "PODetailsRequestContext"
        /// ThrowException = yes
        /// Created Date = 17/06/2019
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [HttpPost]
        [Route("GetPONo")]
        public async Task<HttpResponseMessage> GetPONo(PODetailsRequestContext obj)
        {
            try
            {
                // GetPONo and GetItemDetails take PODetailsRequestContext rather than
                // PatternPORegisterRequestContext but follow the same call, round trip and
                // wrapping.
                var response = await _IPatternPORegisterServiceAsync.GetPONo(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetItemDetails
        /// Param name = "PODetailsRequestContext"
        /// ThrowException = yes
        /// Created Date = 17/06/2019
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [HttpPost]
        [Route("GetItemDetails")]
        public async Task<HttpResponseMessage> GetItemDetails(PODetailsRequestContext obj)
        {
            try
            {
                // The item details result is reshaped through the helper's naming before being
                // returned, like GetPONo above.
                var response = await _IPatternPORegisterServiceAsync.GetItemDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // As in the other actions, the exception is rethrown without any response being
                // built here.
                throw ex;
            }
        }
    }
}
