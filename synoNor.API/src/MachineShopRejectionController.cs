/*
 * Exposes machine-shop rejection lookups as POST endpoints, each passing the posted body to the
 * injected IMachineShopRejectionAsync service. Six of the seven actions send the service result
 * through SerializeToJsonDefaultHeaderName and parse that JSON text back with
 * JsonConvert.DeserializeObject<object>, so GetHttpResponse gets a generic JSON token tree shaped
 * by the helper rather than the typed result. GetTotalrecords hands its result over unchanged.
 * Every action rethrows what it catches, so failures reach the Web API pipeline instead of an OK
 * response.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using Newtonsoft.Json;
using synoNor.Servicie;
using synoNor.Repository;
using synoNor.Servicie.Interface;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter, so these actions answer under any value placed
    /// there; the class-level CustomAuthorizationFilter covers every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/MachineShopRejection")]
    [CustomAuthorizationFilter]
    public class MachineShopRejectionController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and shared by all actions; none of them check it for null.
        /// </summary>
        IMachineShopRejectionAsync _iMachineShopRejectionAsync;

        public MachineShopRejectionController(IMachineShopRejectionAsync _iMachineShopRejectionAsync)
        {
            this._iMachineShopRejectionAsync = _iMachineShopRejectionAsync;
        }

        [Route("GetCastingName")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> GetCastingName([FromBody]DAL.Models.Request.MachineShopRejectionRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the action resume off the captured
                // request context; the steps after it only serialize and build the response.
                var response = await (_iMachineShopRejectionAsync.GetCastingName(obj)).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);


                // Deserializing to object yields a Newtonsoft token (object, array or value), so
                // the body follows the JSON produced by the helper, not the service type's own
                // shape.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // No error status is built here; any exception, including a parse failure on the
                // JSON round trip, goes to the pipeline's exception handling.
                throw ex;
            }
        }

        /// <summary>
        /// The route GetCastingCode differs from the method name GetCastingCodeRejection; clients
        /// must call the route.
        /// </summary>
        [Route("GetCastingCode")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> GetCastingCodeRejection([FromBody]DAL.Models.Request.MachineShopRejectionRequestContext obj)
        {
            try
            {
                var response = await (_iMachineShopRejectionAsync.GetCastingCodeRejection(obj)).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);


                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [Route("HeatCodeData")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> HeatCodeData([FromBody]DAL.Models.Request.MachineShopRejectionRequestContext obj)
        {
            try
            {
                var response = await (_iMachineShopRejectionAsync.HeatCodeData(obj)).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);


                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [Route("GetRejectionDetails")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> GetRejectionDetails([FromBody]DAL.Models.Request.MachineShopRejectionRequestContext obj)
        {
            try
            {
                var response = await (_iMachineShopRejectionAsync.GetRejectionDetails(obj)).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [Route("GetTotalrecords")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> GetTotalrecords([FromBody]DAL.Models.Request.MachineShopRejectionRequestContext obj)
        {
            try
            {
                // This count result skips the serialize-and-parse round trip and goes to
                // GetHttpResponse as a plain object, so its shape is whatever that method makes of
                // the raw value.
                var response = await _iMachineShopRejectionAsync.GetTotalrecords(obj).ConfigureAwait(continueOnCapturedContext: false);
                return GetHttpResponse<object>(Common.Models.Response.ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [Route("GetRejectionHeatNo")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> GetRejectionHeatNo([FromBody]DAL.Models.Request.MachineShopRejectionRequestContext obj)
        {
            try
            {
                var response = await (_iMachineShopRejectionAsync.GetRejectionHeatNo(obj)).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);


                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This action binds MachineShopRequestContext instead of the
        /// MachineShopRejectionRequestContext used by the others, so its body must follow that
        /// model's fields.
        /// </summary>
        [Route("GetProcessPerformHeatRejDetail")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> GetProcessPerformHeatRejDetail([FromBody]DAL.Models.Request.MachineShopRequestContext obj)
        {
            try
            {
                var response = await (_iMachineShopRejectionAsync.GetProcessPerformHeatRejDetail(obj)).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);


                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
