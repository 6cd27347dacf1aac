/*
 * Serves gate-pass register lookups as POST endpoints, each delegating to the injected gate-pass
 * service and returning a success response built by the base class. Five actions serialize the
 * service result with SerializeToJsonDefaultHeaderName and parse it back into a dynamic Newtonsoft
 * token. GetTotalReturnDetails wraps its result directly. The only state is the service reference
 * assigned in the constructor.
 */
using Newtonsoft.Json;
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every action URL joins this prefix, including its {namespace} route value, with the action's
    /// Route. The class-level authorization filter covers each of these actions.
    /// </summary>
    [RoutePrefix("api/{namespace}/GetpassRegister")]
    [CustomAuthorizationFilter]
    public class GetpassRegisterController : ControllerBase
    {
        private IGetpassRegisterServiceAsync _IGetpassRegisterServiceAsync;

        public GetpassRegisterController(IGetpassRegisterServiceAsync IGetpassRegisterServiceAsync)
        {
            this._IGetpassRegisterServiceAsync = IGetpassRegisterServiceAsync;

        }

        [HttpPost]
        [Route("GetReturnDetails")]


        public async Task<HttpResponseMessage> GetReturnDetails(GetpassRegisterRequestContext obj)
        {
            try
            {

                // Because of ConfigureAwait(false), the serialization that follows may run on a
                // pool thread without the request context.
                var response = await _IGetpassRegisterServiceAsync.GetReturnDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }



        [HttpPost]
        [Route("GetTotalReturnDetails")]
        
        public async Task<System.Net.Http.HttpResponseMessage> GetTotalReturnDetails([FromBody]GetpassRegisterRequestContext obj)
        {
            try
            {
                var response = await _IGetpassRegisterServiceAsync.GetTotalReturnDetails(obj).ConfigureAwait(false);
                // The total is wrapped as returned. The list actions, by contrast, go through the
                // JSON round trip.
                return GetHttpResponse(ResponseStatus.SUCCESS, response);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }




        [HttpPost]
        [Route("GetAllGatePass")]

        public async Task<HttpResponseMessage> GetAllGatePass(GetpassRegisterRequestContext obj)
        {
            try
            {

                // Same pattern as above: the service result is turned into JSON text, then parsed
                // back into a dynamic token for the response body.
                var response = await _IGetpassRegisterServiceAsync.GetAllGatePass(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }




        [HttpPost]
        [Route("GetGatePassDetailsForDownload")]

        public async Task<HttpResponseMessage> GetGatePassDetailsForDownload(GetpassRegisterRequestContext obj)
        {
            try
            {

                var response = await _IGetpassRegisterServiceAsync.GetGatePassDetailsForDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }



        [HttpPost]
        [Route("GetSupplierName")]
        
        public async Task<HttpResponseMessage> GetSupplierName(CustomerRequestContext obj)
        {
            try
            {

                var response = await _IGetpassRegisterServiceAsync.GetSupplierName(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }



        /// <summary>
        /// The route name also appears in the CoreMaterialConsumption controller, but the differing
        /// prefixes keep the two URLs distinct.
        /// </summary>
        [HttpPost]
        [Route("GetItemNameItemCode")]

        public async Task<HttpResponseMessage> GetItemNameItemCode(GetpassRegisterRequestContext obj)
        {
            try
            {
                var response = await _IGetpassRegisterServiceAsync.GetItemNameItemCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                // Exceptions are rethrown, so this controller never builds an error response
                // itself.
                throw ex;
            }
        }


    }
}
