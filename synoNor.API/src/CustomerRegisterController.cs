/*
 * Serves customer-register lookups, exports and a delete as POST endpoints under
 * api/{namespace}/CustomerRegister. Each action passes the posted CustomerRegisterRequestContext
 * unchanged to the injected ICustomerRegisterServiceAsync and wraps the outcome with
 * GetHttpResponse marked ResponseStatus.Success. Actions that get a sequence of rows serialize it
 * with SerializeToJsonDefaultHeaderName, then parse the JSON back into a Json.NET object graph, so
 * the response carries that serialized shape. The record count and the delete return the service's
 * integer directly. The service reference set in the constructor is the only state, and no action
 * depends on another having run first.
 */
using synoNor.Common.Models.Response;
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using synoNor.Servicie;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The filter attribute on the class covers every action. Actions here share names with
    /// CoreRegisterController (GetImage), but this prefix keeps their routes apart.
    /// </summary>
    [RoutePrefix("api/{namespace}/CustomerRegister")]
    [CustomAuthorizationFilter]
    public class CustomerRegisterController : ControllerBase
    {

        #region Get Services

        /// <summary>
        /// Set once by constructor injection and never reassigned; every action calls through it.
        /// </summary>
        private ICustomerRegisterServiceAsync _ICustomerRegisterServiceAsync;

        #endregion

        #region Public Methods

        public CustomerRegisterController(ICustomerRegisterServiceAsync ICustomerRegisterServiceAsync)
        {
            _ICustomerRegisterServiceAsync = ICustomerRegisterServiceAsync;
        }
        #endregion

        [HttpPost]
        [Route("GetCustomerDetail")]
        public async Task<HttpResponseMessage> GetCustomerDetail([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the captured
                // synchronization context.
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.GetCustomerDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Deserializing to Object yields a JToken tree (a JArray when the rows form a
                // list), so clients receive whatever names and values the base-class serializer
                // wrote.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                // No handling or translation is done here; the exception is thrown again and left
                // to the Web API pipeline.
                throw ex;
            }
        }
        /// <summary>
        /// Unlike most actions here, this parameter has no [FromBody], so Web API's default binding
        /// rules for its type decide where it is read from.
        /// </summary>
        [HttpPost]
        [Route("GetTotalCustomerRecords")]
        public async Task<HttpResponseMessage> GetTotalCustomerRecords(CustomerRegisterRequestContext obj)
        {
            try
            {
                // The integer is returned as the payload with no JSON round trip; what it counts
                // is decided by the service.
                int response = await _ICustomerRegisterServiceAsync.GetTotalCustomerRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The Fetch and Get variants of address, contact and bank detail call separate service
        /// methods with the same request type; any difference between them lives in the service,
        /// not here.
        /// </summary>
        [HttpPost]
        [Route("FetchCustomerAddressDetail")]
        public async Task<HttpResponseMessage> FetchCustomerAddressDetail([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.FetchCustomerAddressDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("FetchCustomerContactDetail")]
        public async Task<HttpResponseMessage> FetchCustomerContactDetail([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.FetchCustomerContactDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCustomerAddressDetail")]
        public async Task<HttpResponseMessage> GetCustomerAddressDetail([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.GetCustomerAddressDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCustomerContactDetail")]
        public async Task<HttpResponseMessage> GetCustomerContactDetail([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.GetCustomerContactDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCustomerBankDetail")]
        public async Task<HttpResponseMessage> GetCustomerBankDetail([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.GetCustomerBankDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetTestingChargeDetail")]
        public async Task<HttpResponseMessage> GetTestingChargeDetail([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.GetTestingChargeDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetTDDetail")]
        public async Task<HttpResponseMessage> GetTDDetail([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.GetTDDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Despite the route name, this action builds no spreadsheet; it returns the rows as the
        /// same wrapped JSON as the other list actions.
        /// </summary>
        [HttpPost]
        [Route("CustomerDetailExcel")]
        public async Task<HttpResponseMessage> CustomerDetailExcel([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.CustomerDetailExcel(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("FetchCustomerBankDetail")]
        public async Task<HttpResponseMessage> FetchCustomerBankDetail([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.FetchCustomerBankDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The route name matches CoreRegisterController's GetImage, but this action calls the
        /// customer service under the CustomerRegister prefix.
        /// </summary>
        [HttpPost]
        [Route("GetImage")]
        public async Task<HttpResponseMessage> GetImage([FromBody] CustomerRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICustomerRegisterServiceAsync.GetImage(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Like GetTotalCustomerRecords, this parameter has no [FromBody] and is bound by Web API's
        /// default rules.
        /// </summary>
        [HttpPost]
        [Route("DeleteCustomerMaster")]
        public async Task<HttpResponseMessage> DeleteCustomerMaster(CustomerRegisterRequestContext obj)
        {
            try
            {
                // The service's integer result is returned as is, and the status is Success
                // whatever its value.
                int response = await _ICustomerRegisterServiceAsync.DeleteCustomerMaster(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
