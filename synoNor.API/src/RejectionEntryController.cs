/*
 * Maps rejection entry operations to POST endpoints that take a RejectionEntryContext from the
 * request body, forward it to the injected IRejectionEntryServiceAsync, and wrap the awaited
 * result with ResponseStatus.Ok. The Fetch actions, ShowAllProcessNameAsync and
 * FetchCastCodeListOfBatchAsync send their result through SerializeToJsonDefaultHeaderName and
 * back through JsonConvert.DeserializeObject. IsPatternOrDie, InsertRejectionAsync,
 * CheckStageAsync, DeleteRejectionAsync and CheckOnHoldRejctionFromInhouse cast the result to
 * object and return it without that step. The only state is the service reference set in the
 * constructor, so the controller enforces no order between calls. Any exception is caught and
 * rethrown, never converted into a status code here.
 */
using DAL.Models.Request;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Full routes take the form api/&lt;value&gt;/RejectionEntry/&lt;route&gt;. The {namespace}
    /// value is captured by the template, but no action reads it. The class-level authorization
    /// attribute applies to every action.
    /// </summary>
    [RoutePrefix("api/{namespace}/RejectionEntry")]
    [CustomAuthorizationFilter]
    public class RejectionEntryController : ControllerBase
    {
        /// <summary>
        /// This is one readonly instance shared by all actions. Web API normally creates a
        /// controller per request, so in practice it is one service per request.
        /// </summary>
        private readonly IRejectionEntryServiceAsync _rejectionEntryService;
        /// <summary>
        /// The service is stored as given, with no null check.
        /// </summary>
        public RejectionEntryController(IRejectionEntryServiceAsync rejectionEntryService)
        {
            _rejectionEntryService = rejectionEntryService;
        }
        #region FetchRejection
        /// <summary>
        /// Routes here drop the Async suffix of the method names. InsertRejectionAsync,
        /// FetchCastCodeListOfBatchAsync, CheckStageAsync and DeleteRejectionAsync keep the suffix
        /// in their route strings, so clients must use each route exactly as written.
        /// </summary>
        [HttpPost]
        [Route("FetchRejection")]
        public async Task<HttpResponseMessage> FetchRejectionAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                // Because of ConfigureAwait(false), the continuation may run without the ASP.NET
                // request context. Any code added after this point should not rely on
                // HttpContext.Current.
                var response = await _rejectionEntryService.FetchRejectionAsync(context).ConfigureAwait(false);
                // Serializing and then calling DeserializeObject without a target type yields a
                // Newtonsoft token tree. The reply therefore carries the JSON shape chosen by
                // SerializeToJsonDefaultHeaderName, not the service's result type.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion
        #region FetchDieAllDetailsById
        [HttpPost]
        [Route("FetchDieAllDetailsById")]
        public async Task<HttpResponseMessage> FetchDieAllDetailsByIdAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                // This action follows the same pattern as FetchRejectionAsync; only the service
                // method differs. A change to reply shaping has to be repeated in every action
                // that uses it.
                var response = await _rejectionEntryService.FetchDieAllDetailsByIdAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #region FetchCastingRecord
        [HttpPost]
        [Route("FetchCastingRecord")]
        public async Task<HttpResponseMessage> FetchCastingRecordAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                // The context is forwarded unchecked and ModelState is never consulted. With
                // [FromBody], an empty or unreadable body typically binds to null, and that null
                // reaches the service as is.
                var response = await _rejectionEntryService.FetchCastingRecordAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region FetchCastingNameRejection
        [HttpPost]
        [Route("FetchCastingNameRejection")]
        public async Task<HttpResponseMessage> FetchCastingNameRejectionAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                var response = await _rejectionEntryService.FetchCastingNameRejectionAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region FetchDieDetail
        [HttpPost]
        [Route("FetchDieDetail")]
        public async Task<HttpResponseMessage> FetchDieDetailAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                // Any exception thrown by the service or by serialization is rethrown unchanged
                // from the catch block.
                var response = await _rejectionEntryService.FetchDieDetailAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region FetchCastingCodeRejection
        [HttpPost]
        [Route("FetchCastingCodeRejection")]
        public async Task<HttpResponseMessage> FetchCastingCodeRejectionAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                var response = await _rejectionEntryService.FetchCastingCodeRejectionAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region FetchMachineOperatorByProcess
        [HttpPost]
        [Route("FetchMachineOperatorByProcess")]
        public async Task<HttpResponseMessage> FetchMachineOperatorByProcessAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                // The body context is the only input. Route and query values, including
                // {namespace}, are not passed to the service.
                var response = await _rejectionEntryService.FetchMachineOperatorByProcessAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region FetchMachineRecordByProcess
        [HttpPost]
        [Route("FetchMachineRecordByProcess")]
        public async Task<HttpResponseMessage> FetchMachineRecordByProcessAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                var response = await _rejectionEntryService.FetchMachineRecordByProcessAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region FetchCastCode
        [HttpPost]
        [Route("FetchCastCode")]
        public async Task<HttpResponseMessage> FetchCastCodeAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                var response = await _rejectionEntryService.FetchCastCodeAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region ShowAllProcessName
        [HttpPost]
        [Route("ShowAllProcessName")]
        public async Task<HttpResponseMessage> ShowAllProcessNameAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                var response = await _rejectionEntryService.ShowAllProcessNameAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region IsPatternOrDie
        [HttpPost]
        [Route("IsPatternOrDie")]
        public async Task<HttpResponseMessage> IsPatternOrDie([FromBody] RejectionEntryContext obj)
        {
            try
            {
                var response = await _rejectionEntryService.IsPatternOrDie(obj).ConfigureAwait(false);
                // The (object) cast sets the argument's compile-time type to object, which decides
                // which GetHttpResponse overload or type argument the compiler picks. The value
                // goes out without the JSON round trip.
                return GetHttpResponse(ResponseStatus.Ok, (object)response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region InsertRejectionAsync
        [HttpPost]
        [Route("InsertRejectionAsync")]
        public async Task<HttpResponseMessage> InsertRejectionAsync([FromBody] RejectionEntryContext obj)
        {
            try
            {
                // Insert, delete and the check actions all return through this direct path. The
                // status is Ok for any returned value, so callers learn the outcome only from the
                // body.
                var response = await _rejectionEntryService.InsertRejectionAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, (object)response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region FetchCastCodeListOfBatchAsync
        [HttpPost]
        [Route("FetchCastCodeListOfBatchAsync")]
        public async Task<HttpResponseMessage> FetchCastCodeListOfBatchAsync([FromBody] RejectionEntryContext context)
        {
            try
            {
                // Despite the Async suffix in its route, this action uses the serialize-and-parse
                // path like the Fetch actions, not the direct path.
                var response = await _rejectionEntryService.FetchCastCodeListOfBatchAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region CheckStageAsync
        [HttpPost]
        [Route("CheckStageAsync")]
        public async Task<HttpResponseMessage> CheckStageAsync([FromBody] RejectionEntryContext obj)
        {
            try
            {
                // The stage check result is sent as returned. A service exception is rethrown
                // instead of producing an Ok reply.
                var response = await _rejectionEntryService.CheckStageAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, (object)response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region DeleteRejectionAsync
        [HttpPost]
        [Route("DeleteRejectionAsync")]
        public async Task<HttpResponseMessage> DeleteRejectionAsync([FromBody] RejectionEntryContext obj)
        {
            try
            {
                // Deletion uses POST like every other action here, and the service must find its
                // target from the body context alone.
                var response = await _rejectionEntryService.DeleteRejectionAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, (object)response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region Check On Hold Rejction From Inhouse
        [HttpPost]
        [Route("CheckOnHoldRejctionFromInhouse")]
        public async Task<HttpResponseMessage> CheckOnHoldRejctionFromInhouse([FromBody] RejectionEntryContext obj)
        {
            try
            {
                // This uses the same direct-return path as CheckStageAsync; only the service call
                // differs.
                var response = await _rejectionEntryService.CheckOnHoldRejctionFromInhouse(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, (object)response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion
        #endregion

    }
}
