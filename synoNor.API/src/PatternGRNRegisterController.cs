/*
 * Exposes a set of register lookups and reports as POST endpoints, each a thin pass-through to the
 * injected register service. Every action takes the same request context, awaits one service
 * method and wraps the result in a success response through the base class's GetHttpResponse. All
 * actions except GetTotalRecords first serialize the result with the base helper and parse it back
 * into a dynamic JSON tree. GetTotalRecords hands its result over unchanged. The controller keeps
 * no state besides the service, so the actions can be called in any order, and exceptions are not
 * turned into error responses here.
 */
using synoNor.API.Controllers;
using synoNor.API.CustomAuthorization;
using System.Net.Http;
using System.Threading.Tasks;

using System.Web.Http;
using System;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The segment after api is a route placeholder, not a fixed word, so every URL here must carry
    /// a value for it. The class-level filter attribute applies to every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/PatternGRNRegister")]
    [CustomAuthorizationFilter]
    public class PatternGRNRegisterController : ControllerBase
    {
        /// <summary>
        /// Set only in the constructor and shared by all actions. The constructor does not check it
        /// for null, so a missing service would only fail when an action calls it.
        /// </summary>
        IPatternGRNRegisterServiceAsync _IPatternGRNRegisterServiceAsync;

        public PatternGRNRegisterController(IPatternGRNRegisterServiceAsync IPatternGRNRegisterServiceAsync)
        {
            _IPatternGRNRegisterServiceAsync = IPatternGRNRegisterServiceAsync;
        }

        /// <summary>
        /// Clients call this through the route InwardRegisterComboFill, not the method name
        /// GetALLPatternCode. With no binding attribute, Web API still reads a complex parameter
        /// like this one from the request body.
        /// </summary>
        [HttpPost]
        [Route("InwardRegisterComboFill")]
        public async Task<HttpResponseMessage> GetALLPatternCode(PatternGRNRegisterRequestContext obj)
        {
            
            try
            {
                // ConfigureAwait(false) lets the rest of the action resume without the request's
                // synchronization context, so code after the await must not depend on it.
                var o = await _IPatternGRNRegisterServiceAsync.InwardRegisterComboFill(obj).ConfigureAwait(false);

                var response = o;
                // The round trip through a JSON string and Json.NET turns the typed result into a
                // dynamic token tree. For example, a list becomes a JArray and an object becomes a
                // JObject. The tree follows whatever shape the base helper wrote.
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                // The status is always Success here. The result is not inspected, so an empty
                // result is still reported as success.
                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                // Any failure from the service leaves the action as an exception, so error
                // handling happens outside this method.
                throw ex;
            }
        }

        /// <summary>
        /// Same forward, round-trip and wrap sequence as the combo fill action, against a different
        /// service method.
        /// </summary>
        [HttpPost]
        [Route("GetAllData")]
        public async Task<HttpResponseMessage> GetAllData(PatternGRNRegisterRequestContext obj)
        {
            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetAllData(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// [FromBody] matches the default binding for this complex type, so requests bind the same
        /// way as in the other actions.
        /// </summary>
        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] PatternGRNRegisterRequestContext obj)
        {
            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);

                var response = o;

                // Unlike the other actions, the service result goes to GetHttpResponse as is,
                // without the JSON round trip, so its serialized shape depends only on the
                // response writer.
                return GetHttpResponse(
                            ResponseStatus.Success
                            , response
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The request context is passed unchanged, so any filtering by the context's fields is
        /// left to the service.
        /// </summary>
        [HttpPost]
        [Route("GetPONo")]
        public async Task<HttpResponseMessage> GetPONo(PatternGRNRegisterRequestContext obj)
        {
            
            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetPONo(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route keeps the spelling GetInwadNo, and clients must match it exactly.
        /// </summary>
        [HttpPost]
        [Route("GetInwadNo")]
        public async Task<HttpResponseMessage> GetInwadNo(PatternGRNRegisterRequestContext obj)
        {
            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetInwadNo(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the service's reference-number list through the same round trip as the other
        /// lookups.
        /// </summary>
        [HttpPost]
        [Route("GetAgainstRefNo")]
        public async Task<HttpResponseMessage> GetAgainstRefNo(PatternGRNRegisterRequestContext obj)
        {
            
            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetAgainstRefNo(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Pairs with GetAgainstRefNo on the client side but calls its own service method, so the
        /// two results are produced independently.
        /// </summary>
        [HttpPost]
        [Route("GetAgainstRefRate")]
        public async Task<HttpResponseMessage> GetAgainstRefRate(PatternGRNRegisterRequestContext obj)
        {
            
            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetAgainstRefRate(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The report is built entirely by the service, and this action only reshapes it into a
        /// dynamic tree before responding.
        /// </summary>
        [HttpPost]
        [Route("GetRawMaterialInwardRegisterReport")]
        public async Task<HttpResponseMessage> GetRawMaterialInwardRegisterReport(PatternGRNRegisterRequestContext obj)
        {
            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetRawMaterialInwardRegisterReport(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pass-through shape. A large report is serialized twice, once by the helper and once
        /// by the response writer.
        /// </summary>
        [HttpPost]
        [Route("GetGRNReports")]
        public async Task<HttpResponseMessage> GetGRNReports(PatternGRNRegisterRequestContext obj)
        {

            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetGRNReports(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The flag value comes back in the same success wrapper as the list endpoints, so clients
        /// read it from the same response field.
        /// </summary>
        [HttpPost]
        [Route("GetCustomerFlag")]
        public async Task<HttpResponseMessage> GetCustomerFlag(PatternGRNRegisterRequestContext obj)
        {

            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetCustomerFlag(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The purchase-return variants call separate service methods from GetAgainstRefNo and
        /// GetAgainstRefRate, so changes to one pair do not carry over to the other.
        /// </summary>
        [HttpPost]
        [Route("GetAgainstRefNoPurchaseReturn")]
        public async Task<HttpResponseMessage> GetAgainstRefNoPurchaseReturn(PatternGRNRegisterRequestContext obj)
        {
           
            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetAgainstRefNoPurchaseReturn(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Last action. Like the rest, it reports success whenever the service call returns without
        /// throwing.
        /// </summary>
        [HttpPost]
        [Route("GetAgainstRefRatePurchaseReturn")]
        public async Task<HttpResponseMessage> GetAgainstRefRatePurchaseReturn(PatternGRNRegisterRequestContext obj)
        {
           
            try
            {
                var o = await _IPatternGRNRegisterServiceAsync.GetAgainstRefRatePurchaseReturn(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
