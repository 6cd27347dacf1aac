/*
 * Exposes the customer return register as HTTP POST endpoints, each taking a
 * CustomerReturnRegisterRequestContext and handing it unchanged to the matching method of the
 * injected ICustomerReturnRegisterServiceAsync. The controller keeps no state beyond that service
 * reference, so its endpoints can be called in any order and any sequencing between them is up to
 * the caller and the service. Most endpoints pass the service result through the base class's
 * SerializeToJsonDefaultHeaderName and then parse the string back into a JSON tree before wrapping
 * it as an Ok response. GetTotalRecords, CheckForMakeInvoice and GetDynamicRdlcName skip that
 * round trip and wrap the result directly. Exceptions are rethrown rather than turned into error
 * responses here.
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
    /// {namespace} is a route parameter filled from the URL segment after api/, so every action
    /// here answers under whatever value the client puts there; the authorization filter applies to
    /// all actions of this class.
    /// </summary>
    [RoutePrefix("api/{namespace}/CustomerReturnRegister")]
    [CustomAuthorizationFilter]
    public class CustomerReturnRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor; every action reaches the data layer through this
        /// single reference.
        /// </summary>
        private ICustomerReturnRegisterServiceAsync _ICustomerReturnRegisterServiceAsync;

        /// <summary>
        /// The service arrives from the configured dependency resolver; nothing here checks it, so
        /// a null service would only surface as an exception on the first action call.
        /// </summary>
        public CustomerReturnRegisterController(
            ICustomerReturnRegisterServiceAsync customerReturnRegisterServiceAsync)
        {
            _ICustomerReturnRegisterServiceAsync = customerReturnRegisterServiceAsync;
        }
        #region

        /// <Summary>
        /// For : get casting code for displaying in a casting code list dropdown
        /// </Summary>
        [HttpPost]
        [Route("GetCastingCodeCusreturn")]
        public async Task<HttpResponseMessage> GetCastingCodeCusreturn([FromBody] CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the remainder of the action resume without the
                // original request context.
                var response = await _ICustomerReturnRegisterServiceAsync.GetCastingCodeCusreturn(obj).ConfigureAwait(false);
                // The result is written to a JSON string by the base-class helper, whose naming
                // rules decide the property names the client sees.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                // JsonConvert.DeserializeObject without a type gives back an untyped JSON tree, so
                // the Ok payload carries exactly the names and values of that string rather than
                // the service's model type.
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // A failure in the service call, serialization or parsing leaves the action as an
                // exception; no error status code is produced in this method.
                throw ex;
            }
        }

        /// <Summary>
        /// For : get casting names for displaying in a casting name list dropdown
        /// </Summary>
        [HttpPost]
        [Route("GetCastingNameCusreturn")]
        public async Task<HttpResponseMessage> GetCastingNameCusreturn([FromBody] CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // Same serialize-then-parse route as the casting code lookup, so both dropdowns
                // receive JSON shaped by the same helper.
                var response = await _ICustomerReturnRegisterServiceAsync.GetCastingNameCusreturn(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : get document no. for displaying in a cusreturnno dropdown
        /// </Summary>
        [HttpPost]
        [Route("GetCusreturnno")]
        public async Task<HttpResponseMessage> GetCusreturnno([FromBody] CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // The document numbers for the dropdown come back through the same two-step JSON
                // conversion.
                var response = await _ICustomerReturnRegisterServiceAsync.GetCusreturnno(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : search and download record details
        /// </Summary>
        [HttpPost]
        [Route("SearchingAllRecords")]
        public async Task<HttpResponseMessage> SearchingAllRecords([FromBody] CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // The matching records are converted the same way before being returned; paging or
                // filtering, if any, is applied by the service from fields in the request context.
                var response = await _ICustomerReturnRegisterServiceAsync.SearchingAllRecords(obj).ConfigureAwait(false);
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
        public async Task<HttpResponseMessage> GetTotalRecords(CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // The count goes straight to GetHttpResponse with no JSON round trip; the
                // parameter has no [FromBody], yet Web API still binds a complex type like this
                // from the request body by default.
                var response = await _ICustomerReturnRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : check inwrd taken for customer return and show pop up to allow for continue or cancel make invoice
        /// </Summary>
        [HttpPost]
        [Route("CheckInwardtakenForcusreturn")]
        public async Task<HttpResponseMessage> CheckInwardtakenForcusreturn([FromBody] CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // The answer is serialized and parsed like the lookups; the client uses it to
                // decide whether to show the continue-or-cancel prompt.
                var response = await _ICustomerReturnRegisterServiceAsync.CheckInwardtakenForcusreturn(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : check make invoice will allow or not always pass value 1 when new records insert in screen
        /// </Summary>
        [HttpPost]
        [Route("CheckForMakeInvoice")]
        public async Task<HttpResponseMessage> CheckForMakeInvoice(CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // The service result is wrapped as is; like GetTotalRecords, the context is bound
                // from the body by Web API's default rule for complex types.
                var response = await _ICustomerReturnRegisterServiceAsync.CheckForMakeInvoice(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : geting customer return entry data
        /// </Summary>
        [HttpPost]
        [Route("GetingCustomerReturnEntry")]
        public async Task<HttpResponseMessage> GetingCustomerReturnEntry([FromBody] CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // The entry data for one customer return follows the serialize-then-parse route
                // before being sent.
                var response = await _ICustomerReturnRegisterServiceAsync.GetingCustomerReturnEntry(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : get dynamic rdlc name
        /// </Summary>
        [HttpPost]
        [Route("GetDynamicRdlcName")]
        public async Task<HttpResponseMessage> GetDynamicRdlcName([FromBody] CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // The report name is wrapped directly, without being re-parsed as JSON.
                var response = await _ICustomerReturnRegisterServiceAsync.GetDynamicRdlcName(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : download all records
        /// </Summary>
        [HttpPost]
        [Route("DownloadAllRecords")]
        public async Task<HttpResponseMessage> DownloadAllRecords([FromBody] CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // Download data takes the same JSON round trip as the search, so both results go
                // out with names set by the same helper.
                var response = await _ICustomerReturnRegisterServiceAsync.DownloadAllRecords(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : get heat no. for displaying in a auto suggestion textbox
        /// </Summary>
        [HttpPost]
        [Route("GetHeatNoCustomerReturnRegister")]
        public async Task<HttpResponseMessage> GetHeatNoCustomerReturnRegister([FromBody] CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // Heat numbers for the auto-suggest box are converted the same way; the typed
                // prefix, if used, travels inside the request context.
                var response = await _ICustomerReturnRegisterServiceAsync.GetHeatNoCustomerReturnRegister(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <Summary>
        /// For : get heatcode for displaying in a auto suggestion textbox
        /// </Summary>
        [HttpPost]
        [Route("GetHeatCodeCustomerReturnRegister")]
        public async Task<HttpResponseMessage> GetHeatCodeCustomerReturnRegister([FromBody] CustomerReturnRegisterRequestContext obj)
        {
            try
            {
                // Heat codes follow the same path as the heat numbers above, through a separate
                // service method.
                var response = await _ICustomerReturnRegisterServiceAsync.GetHeatCodeCustomerReturnRegister(obj).ConfigureAwait(false);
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
