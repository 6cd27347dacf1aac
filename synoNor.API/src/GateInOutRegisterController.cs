/*
 * Serves the gate in and out register as HTTP POST endpoints, each forwarding a
 * GateInOutRegisterRequestContext unchanged to one method of the injected
 * IGateInOutRegisterServiceAsync. The only state is that service reference, so the actions are
 * independent of one another. Results other than the total count are serialized by the base-class
 * helper and parsed back into a JSON tree before being wrapped as an Ok response. Exceptions are
 * rethrown unchanged.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using AutoMapper;
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter, and the authorization filter covers every
    /// action declared in this class.
    /// </summary>
    [RoutePrefix("api/{namespace}/GateInOutRegister")]
    [CustomAuthorizationFilter]
    public class GateInOutRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and shared by all actions for the controller's lifetime.
        /// </summary>
        private IGateInOutRegisterServiceAsync _IGateInOutRegisterServiceAsync;

        /// <summary>
        /// Receives the service from the configured dependency resolver with no null check.
        /// </summary>
        public GateInOutRegisterController(
            IGateInOutRegisterServiceAsync gateInOutRegisterServiceAsync)
        {
            _IGateInOutRegisterServiceAsync = gateInOutRegisterServiceAsync;
        }
        #region

        /// <Summary>
        /// For : get data for dropdown in register screen load
        /// </Summary>
        [HttpPost]
        [Route("GetPartyNames")]
        public async Task<HttpResponseMessage> GetPartyNames([FromBody] GateInOutRegisterRequestContext obj)
        {
            try
            {
                // Party names for the screen-load dropdown come back from the service and are
                // handled by the two conversion steps below.
                var response = await _IGateInOutRegisterServiceAsync.GetPartyNames(obj).ConfigureAwait(false);
                // The base-class helper decides the property names that appear in the JSON string.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                // Parsing without a target type yields an untyped JSON tree, which is what the Ok
                // response carries.
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : search and download based on input
        /// </Summary>
        [HttpPost]
        [Route("GetInAllDetails")]
        public async Task<HttpResponseMessage> GetInAllDetails([FromBody] GateInOutRegisterRequestContext obj)
        {
            try
            {
                // The search result takes the same serialize-then-parse route as the dropdown
                // data.
                var response = await _IGateInOutRegisterServiceAsync.GetInAllDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : get count total records
        /// </Summary>
        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords(GateInOutRegisterRequestContext obj)
        {
            try
            {
                // The count skips the JSON round trip; Web API binds the context from the body
                // even without [FromBody] because it is a complex type.
                var response = await _IGateInOutRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : download data
        /// </Summary>
        [HttpPost]
        [Route("GateInOutDownload")]
        public async Task<HttpResponseMessage> GateInOutDownload([FromBody] GateInOutRegisterRequestContext obj)
        {
            try
            {
                // Download rows are converted the same way as the search results.
                var response = await _IGateInOutRegisterServiceAsync.GateInOutDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : get inward id wise details txns
        /// </Summary>
        [HttpPost]
        [Route("GetInIDWiseDetails")]
        public async Task<HttpResponseMessage> GetInIDWiseDetails([FromBody] GateInOutRegisterRequestContext obj)
        {
            try
            {
                // Details for one inward entry are selected by the service from the identifier
                // inside the request context.
                var response = await _IGateInOutRegisterServiceAsync.GetInIDWiseDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : get inward challan report data
        /// </Summary>
        [HttpPost]
        [Route("GetInRegisterChallanReport")]
        public async Task<HttpResponseMessage> GetInRegisterChallanReport([FromBody] GateInOutRegisterRequestContext obj)
        {
            try
            {
                // Challan report data goes through the same JSON round trip before being wrapped.
                var response = await _IGateInOutRegisterServiceAsync.GetInRegisterChallanReport(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : get inward challan txns
        /// </Summary>
        [HttpPost]
        [Route("GetInRegisterChallanTrans")]
        public async Task<HttpResponseMessage> GetInRegisterChallanTrans([FromBody] GateInOutRegisterRequestContext obj)
        {
            try
            {
                // Challan transactions follow the same path, through a separate service method
                // from the report data.
                var response = await _IGateInOutRegisterServiceAsync.GetInRegisterChallanTrans(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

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
