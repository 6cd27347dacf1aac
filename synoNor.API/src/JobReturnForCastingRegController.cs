/*
 * Exposes job-return-for-casting queries as authorized HTTP POST endpoints. Each endpoint forwards
 * the bound request body to one IJobReturnForCastingRegAsync method and wraps the result in an Ok
 * response. All seven actions share one injected service and take the same
 * JobReturnForCastingRRequestContext type, so one client payload shape serves every route. List
 * results go out to a JSON string and back to a plain object before being returned, while the
 * record count is returned as the service's integer. Exceptions are not handled here and leave
 * each action.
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
    /// The prefix holds a {namespace} segment, so each route matches any value there, and the
    /// class-level filter runs before every action in this controller.
    /// </summary>
    [RoutePrefix("api/{namespace}/JobReturnDetails")]
    [CustomAuthorizationFilter]
    public class JobReturnForCastingRegController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor and shared by all actions; every action reads it and
        /// none replaces it.
        /// </summary>
        IJobReturnForCastingRegAsync _iJobReturnForCastingRegAsync;

        public JobReturnForCastingRegController(IJobReturnForCastingRegAsync _IJobReturnForCastingRegAsync)
        {

            _iJobReturnForCastingRegAsync = _IJobReturnForCastingRegAsync;
        }

        /// <summary>
        /// Reads use POST so the filter criteria travel in the body; if the body is empty or cannot
        /// be bound, obj is null and is passed to the service without a check.
        /// </summary>
        [HttpPost]
        [Route("GetJobReturnDetails")]
        public async Task<HttpResponseMessage> GetJobReturnDetails([FromBody] JobReturnForCastingRRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _iJobReturnForCastingRegAsync.GetJobReturnDetails(obj).ConfigureAwait(false);
                // The service returns untyped rows, so the base helper turns them into a JSON
                // string and Json.NET then parses that into a JArray or JObject, making the
                // payload the shape that helper wrote rather than the original objects.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Takes the same request type as GetJobReturnDetails, but the service's integer is passed
        /// straight to GetHttpResponse with no JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("GetJobReturnDetailsTotalRecords")]
        public async Task<HttpResponseMessage> GetJobReturnDetailsTotalRecords([FromBody] JobReturnForCastingRRequestContext obj)
        {
            try
            {
                int response = await _iJobReturnForCastingRegAsync.GetJobReturnDetailsTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetJobReturnDetailsDownload")]
        public async Task<HttpResponseMessage> GetJobReturnDetailsDownload([FromBody] JobReturnForCastingRRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _iJobReturnForCastingRegAsync.GetJobReturnDetailsDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetJRNO_JobReturn_Register")]
        public async Task<HttpResponseMessage> GetJRNO_JobReturn_Register([FromBody] JobReturnForCastingRRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _iJobReturnForCastingRegAsync.GetJRNO_JobReturn_Register(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GeteditlogJobReturn")]
        public async Task<HttpResponseMessage> GeteditlogJobReturn([FromBody] JobReturnForCastingRRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _iJobReturnForCastingRegAsync.GeteditlogJobReturn(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetCastingDetailsOfJobReturn")]
        public async Task<HttpResponseMessage> GetCastingDetailsOfJobReturn([FromBody] JobReturnForCastingRRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _iJobReturnForCastingRegAsync.GetCastingDetailsOfJobReturn(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Like the other list actions, an empty sequence from the service still yields an Ok
        /// response carrying whatever JSON the helper writes for it.
        /// </summary>
        [HttpPost]
        [Route("GetJONO_JobReturn_Register")]
        public async Task<HttpResponseMessage> GetJONO_JobReturn_Register([FromBody] JobReturnForCastingRRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _iJobReturnForCastingRegAsync.GetJONO_JobReturn_Register(obj).ConfigureAwait(false);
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
