/*
 * Serves three authorized POST lookups for job returns from other processes, each passing the
 * bound JobReturnForOtherRRequestContext body to one IJobReturnForOtherProRegAsync method. Every
 * action turns the returned rows into a JSON string with the base helper, parses that back into a
 * plain Json.NET object and returns it in an Ok response, while exceptions propagate out
 * unhandled.
 */
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using DAL.Models.Request;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using System;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment in the prefix accepts any value, and the class-level filter runs
    /// before each of the three actions.
    /// </summary>
    [RoutePrefix("api/{namespace}/JobReturnForOtherProcess")]
    [CustomAuthorizationFilter]
    public class JobReturnForOtherProRegController : ControllerBase
    {

        /// <summary>
        /// Set once by the constructor from dependency injection and used by every action.
        /// </summary>
        IJobReturnForOtherProRegAsync _IJobReturnForOtherProRegAsync;

        public JobReturnForOtherProRegController(IJobReturnForOtherProRegAsync _iJobReturnForOtherProRegAsync)
        {
            _IJobReturnForOtherProRegAsync = _iJobReturnForOtherProRegAsync;
        }

        [HttpPost]
        [Route("GetCompanyDetail")]
        public async Task<HttpResponseMessage> GetCompanyDetail([FromBody] JobReturnForOtherRRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _IJobReturnForOtherProRegAsync.GetCompanyDetail(obj).ConfigureAwait(false);
                // The string round trip fixes the response to the JSON layout the helper produces,
                // not the shape of the service's objects.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetCustomerFlag")]
        public async Task<HttpResponseMessage> GetCustomerFlag([FromBody] JobReturnForOtherRRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _IJobReturnForOtherProRegAsync.GetCustomerFlag(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// There is no null check on obj here either, so a body that fails to bind reaches the
        /// service as null.
        /// </summary>
        [HttpPost]
        [Route("GetSRNReports")]
        public async Task<HttpResponseMessage> GetSRNReports([FromBody] JobReturnForOtherRRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _IJobReturnForOtherProRegAsync.GetSRNReports(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
