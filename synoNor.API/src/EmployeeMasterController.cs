/*
 * Exposes employee and employee-group operations as POST endpoints, all behind the class-level
 * authorization filter. Each action passes its bound request body straight to the injected service
 * and wraps the result in a Success response through GetHttpResponse. Insert, update, delete and
 * existence-check actions return the service value unchanged. List-style fetches instead send the
 * service's IEnumerable through SerializeToJsonDefaultHeaderName and parse it back into a
 * Newtonsoft object tree before wrapping it. No action validates input or turns an error into a
 * response, so any service exception reaches the framework.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is part of every route here, so a call looks like api/{any
    /// value}/EmployeeMaster/InsertEmployeeDetails.
    /// </summary>
    [RoutePrefix("api/{namespace}/EmployeeMaster")]
    [CustomAuthorizationFilter]
    public class EmployeeMasterController : ControllerBase
    {
        /// <summary>
        /// This is the only dependency. The constructor sets it once and every action uses it, and
        /// the controller holds no other state.
        /// </summary>
        private IEmployeeMasterServiceAsync IEmployeeMasterServiceAsync;
        public EmployeeMasterController(IEmployeeMasterServiceAsync _IEmployeeMasterServiceAsync)
        {
            this.IEmployeeMasterServiceAsync = _IEmployeeMasterServiceAsync;
        }

        [HttpPost]
        [Route("InsertEmployeeDetails")]
        public async Task<HttpResponseMessage> InsertEmployeeDetailsAsync([FromBody] EmployeeMasterRequestContext obj)
        {
            // A missing or unbindable JSON body binds to null and is handed to the service
            // unchanged, because nothing in this controller checks it.
            try
            {
                // ConfigureAwait(false) lets the continuation run off the request context. That is
                // harmless here, since nothing after the await reads HttpContext.
                var response = await IEmployeeMasterServiceAsync.InsertEmployeeDetailsAsync(obj).ConfigureAwait(false);
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                // Rethrowing means this method never builds an error response. The framework's
                // exception handling decides what the client receives.
                throw ex;
            }
        }
        [HttpPost]
        [Route("UpdateEmployeeDetails")]
        public async Task<HttpResponseMessage> UpdateEmployeeDetailsAsync([FromBody] EmployeeMasterRequestContext obj)
        {
            try
            {
                var response = await IEmployeeMasterServiceAsync.UpdateEmployeeDetailsAsync(obj).ConfigureAwait(false);
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("FetchEmployeeDataSearch")]
        public async Task<HttpResponseMessage> FetchEmployeeDataSearchAsync([FromBody] EmployeeMasterRequestContext obj)
        {
            try
            {
                // The rows are typed only as object, so the controller knows nothing of their
                // shape and relies on serialization to produce it.
                IEnumerable<object> response = await IEmployeeMasterServiceAsync.FetchEmployeeDataSearchAsync(obj).ConfigureAwait(false);
                // The base-class helper produces the JSON text that defines what the client sees
                // for this list.
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<object> turns the text into a Newtonsoft token tree, a JArray
                // when the text is an array. GetHttpResponse therefore serializes that tree rather
                // than the service's original objects, so the helper's output shape carries
                // through to the client.
                return this.GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This follows the same serialize-then-parse path as FetchEmployeeDataSearchAsync; only
        /// the service call differs.
        /// </summary>
        [HttpPost]
        [Route("FetchFilterCardNo")]
        public async Task<HttpResponseMessage> FetchFilterCardNoAsync([FromBody] EmployeeMasterRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await IEmployeeMasterServiceAsync.FetchFilterCardNoAsync(obj).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This also uses the serialize-then-parse path, even though the name suggests a single
        /// record; the service still returns a sequence.
        /// </summary>
        [HttpPost]
        [Route("FetchEmployeeDetails")]
        public async Task<HttpResponseMessage> FetchEmployeeDetailsAsync([FromBody] EmployeeMasterRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await IEmployeeMasterServiceAsync.FetchEmployeeDetailsAsync(obj).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("DeleteEmployeeDetails")]
        public async Task<HttpResponseMessage> DeleteEmployeeDetailsAsync([FromBody] EmployeeMasterRequestContext obj)
        {
            try
            {
                // Whatever the service returns, such as a count or flag, is passed back as-is
                // under a Success status.
                var response = await IEmployeeMasterServiceAsync.DeleteEmployeeDetailsAsync(obj).ConfigureAwait(false);
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The group actions bind EmployeeGroupRequestContext instead of the employee context, but
        /// they follow the same patterns as the employee actions.
        /// </summary>
        [HttpPost]
        [Route("InsertEmployeeGroup")]
        public async Task<HttpResponseMessage> InsertEmployeeGroupAsync([FromBody] EmployeeGroupRequestContext obj)
        {
            try
            {
                var response = await IEmployeeMasterServiceAsync.InsertEmployeeGroupAsync(obj).ConfigureAwait(false);
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("UpdateEmployeeGroup")]
        public async Task<HttpResponseMessage> UpdateEmployeeGroupAsync([FromBody] EmployeeGroupRequestContext obj)
        {
            try
            {
                var response = await IEmployeeMasterServiceAsync.UpdateEmployeeGroupAsync(obj).ConfigureAwait(false);
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("DeleteEmployeeGroup")]
        public async Task<HttpResponseMessage> DeleteEmployeeGroupAsync([FromBody] EmployeeGroupRequestContext obj)
        {
            try
            {
                var response = await IEmployeeMasterServiceAsync.DeleteEmployeeGroupAsync(obj).ConfigureAwait(false);
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("FetchEmployeeGroupById")]
        public async Task<HttpResponseMessage> FetchEmployeeGroupByIdAsync([FromBody] EmployeeGroupRequestContext obj)
        {
            try
            {
                // A by-id lookup still comes back as a sequence and goes through the same JSON
                // round trip as the list fetches.
                IEnumerable<object> response = await IEmployeeMasterServiceAsync.FetchEmployeeGroupByIdAsync(obj).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("FetchEmployeeGroupList")]
        public async Task<HttpResponseMessage> FetchEmployeeGroupListAsync([FromBody] EmployeeGroupRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await IEmployeeMasterServiceAsync.FetchEmployeeGroupListAsync(obj).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("CheckEmployeeGroupExists")]
        public async Task<HttpResponseMessage> CheckEmployeeGroupExistsAsync([FromBody] EmployeeGroupRequestContext obj)
        {
            try
            {
                // The status is Success whether or not the group exists. The caller must read the
                // returned value to learn the answer.
                var response = await IEmployeeMasterServiceAsync.CheckEmployeeGroupExistsAsync(obj).ConfigureAwait(false);
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This reuses the employee request context for department lookup and shares the list-fetch
        /// JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("FetchDepartment")]
        public async Task<HttpResponseMessage> FetchDepartment([FromBody] EmployeeMasterRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await IEmployeeMasterServiceAsync.FetchDepartment(obj).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
