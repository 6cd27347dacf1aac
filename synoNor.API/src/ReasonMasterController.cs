/*
 * Manages reason master records through seven authorized POST endpoints backed by one injected
 * IReasonMasterServiceAsync. Reads return rows through a JSON string round trip, the duplicate and
 * usage checks return the service's boolean, and insert, delete and restore return the service's
 * integer unchanged. The controller does not chain calls: the duplicate checks and the
 * production-usage check are separate routes that insert and delete do not call, so any required
 * ordering rests with the caller or the service. Exceptions are rethrown out of every action.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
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
    /// The class-level filter applies to every action, and the {namespace} prefix segment matches
    /// any value.
    /// </summary>
    [RoutePrefix("api/{namespace}/ReasonMaster")]
    [CustomAuthorizationFilter]
    public class ReasonMasterController : ControllerBase
    {
        /// <summary>
        /// Written only by the constructor; all seven actions call through this one instance.
        /// </summary>
        IReasonMasterServiceAsync _reasonMasterService;
        public ReasonMasterController(IReasonMasterServiceAsync reasonMasterService)
        {
            _reasonMasterService = reasonMasterService;
        }

        [HttpPost]
        [Route("FetchReasonMaster")]
        public async Task<HttpResponseMessage> FetchReasonMasterAsync([FromBody] ReasonMasterRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _reasonMasterService.FetchReasonMasterAsync(obj).ConfigureAwait(false);
                // The base helper writes the rows to JSON and Json.NET parses them back, so the
                // payload is that JSON shape rather than the service objects.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        // Reasonshortcodecheck

        [HttpPost]
        [Route("CheckReasonShortCodeDuplicate")]
        public async Task<HttpResponseMessage> CheckReasonShortCodeDuplicateAsync([FromBody] ReasonMasterRequestContext obj)
        {
            try
            {
                // The boolean goes out as the payload, and both true and false come back as an Ok
                // response, so the client has to read the value.
                bool response = await _reasonMasterService.CheckReasonShortCodeDuplicateAsync(obj).ConfigureAwait(false);
               
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok,response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("InsertReasonMaster")]
        public async Task<HttpResponseMessage> InsertReasonMasterAsync([FromBody] ReasonMasterRequestContext obj)
        {
            try
            {
                // Inserts without calling either duplicate check first, and returns whatever
                // integer the service reports without interpreting it.
                int response = await _reasonMasterService.InsertReasonMasterAsync( obj ).ConfigureAwait(false);

                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        // Check Reasonname duplicate

        [HttpPost]
        [Route("CheckReasonNameDuplicate")]
        public async Task<HttpResponseMessage> CheckReasonNameDuplicateAsync([FromBody] ReasonMasterRequestContext obj)
        {
            try
            {
                bool response = await _reasonMasterService.CheckReasonNameDuplicateAsync(obj).ConfigureAwait(false);

                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // DeleteReason

        [HttpPost]
        [Route("DeleteReasonMaster")]
        public async Task<HttpResponseMessage> DeleteReasonMasterAsync([FromBody] ReasonMasterRequestContext obj)
        {
            try
            {
                // Does not consult CheckReasonUsageInProduction before deleting; the integer from
                // the service is returned as is.
                int response = await _reasonMasterService.DeleteReasonMasterAsync(obj).ConfigureAwait(false);

                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // RestoreReason
        [HttpPost]
        [Route("RestoreReasonMaster")]
        public async Task<HttpResponseMessage> RestoreReasonMasterAsync([FromBody] ReasonMasterRequestContext obj)
        {
            try
            {
                // Takes the same request type as delete and returns the service's integer
                // unchanged in an Ok response.
                int response = await _reasonMasterService.RestoreReasonMasterAsync(obj).ConfigureAwait(false);

                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // CheckReasonUsageInProduction

        [HttpPost]
        [Route("CheckReasonUsageInProduction")]
        public async Task<HttpResponseMessage> CheckReasonUsageInProductionAsync([FromBody] ReasonMasterRequestContext obj)
        {
            try
            {
                bool response = await _reasonMasterService.CheckReasonUsageInProductionAsync(obj).ConfigureAwait(false);

                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
