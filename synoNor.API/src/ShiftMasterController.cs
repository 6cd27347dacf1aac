/*
 * Exposes shift-master operations over HTTP, each delegating to the injected shift service. Fetch,
 * process and planning lookups return rows, which are serialized to JSON by the base-class helper,
 * parsed back into a token tree and sent as an OK response. Insert, update, delete and the
 * short-code check return a single integer, which is sent as is without the JSON round trip. Every
 * action except the planning lookup is a POST that reads a ShiftMasterRequestContext from the
 * body.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Servicie.Interface;
using DAL.Models.Request;
using System.Collections.Generic;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;


namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The authorization filter on the class covers every action, and the {namespace} route segment
    /// is not bound to any action parameter here.
    /// </summary>
    [RoutePrefix("api/{namespace}/ShiftMaster")]
    [CustomAuthorizationFilter]
    public class ShiftMasterController : ControllerBase
    {
        /// <summary>
        /// Set only in the constructor; every action reads it and none replaces it.
        /// </summary>
        private IShiftMasterServiceAsync IShiftMasterServiceAsync;
        public ShiftMasterController(IShiftMasterServiceAsync _IShiftMasterServiceAsync)
        {
            this.IShiftMasterServiceAsync = _IShiftMasterServiceAsync;
        }

        /// <summary>
        /// Created Date  : July-19-2024
        /// Description   : To Fetch Shift Details
        /// </summary>
        /// <param name="obj">ShiftMasterRequestContext</param>
        /// <returns></returns>
        [HttpPost]
        [Route("FetchShift")]
        public async Task<HttpResponseMessage> FetchShift([FromBody] ShiftMasterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) means the code after the await may run off the request
                // context. The serialize-then-parse pair turns the rows into Newtonsoft JToken
                // values, so the body mirrors the helper's JSON shape.
                IEnumerable<object> response = await IShiftMasterServiceAsync.FetchShift(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // The exception is rethrown and nothing here turns a failure into a different
                // status.
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  : July-19-2024
        /// Description   : To Insert Shift Details
        /// </summary>
        /// <param name="obj">ShiftMasterRequestContext</param>
        /// <returns></returns>
        [HttpPost]
        [Route("InsertShiftDetails")]
        public async Task<HttpResponseMessage> InsertShiftDetails([FromBody] ShiftMasterRequestContext obj)
        {
            try
            {
                // The integer result goes straight to GetHttpResponse. The JSON round trip is used
                // only for row results.
                int response = await IShiftMasterServiceAsync.InsertShiftDetails(obj).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  : July-19-2024
        /// Description   : To Update Shift Details
        /// </summary>
        /// <param name="obj">ShiftMasterRequestContext</param>
        /// <returns></returns>
        [HttpPost]
        [Route("UpdateShiftDetails")]
        public async Task<HttpResponseMessage> UpdateShiftDetails([FromBody] ShiftMasterRequestContext obj)
        {
            try
            {
                // Same request type as insert; the service method alone decides what changes.
                int response = await IShiftMasterServiceAsync.UpdateShiftDetails(obj).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  : July-19-2024
        /// Description   : To Process Shift Details
        /// </summary>
        /// <param name="obj">ShiftMasterRequestContext</param>
        /// <returns></returns>
        [HttpPost]
        [Route("ShiftProcess")]
        public async Task<HttpResponseMessage> ShiftProcess([FromBody] ShiftMasterRequestContext obj)
        {
            try
            {
                // Shares the fetch endpoint's response path, so both return whatever JSON shape
                // the helper writes.
                IEnumerable<object> response = await IShiftMasterServiceAsync.ShiftProcess(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  :   Sep-26-2024
        /// Description   :   To Delete Shift In Shift Master
        /// </summary>
        /// <param name="obj">ShiftMasterRequestContext</param>
        /// <returns></returns>
        [HttpPost]
        [Route("DeleteShift")]
        public async Task<HttpResponseMessage> DeleteShift([FromBody] ShiftMasterRequestContext obj)
        {
            try
            {
                // Delete is exposed as a POST with a body rather than as an HTTP DELETE, so
                // clients must post the request context.
                int response = await IShiftMasterServiceAsync.DeleteShift(obj).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  :   Sep-27-2024
        /// Description   :   To Fetch Process NameFor ShiftPlanning
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("ProcessNameForShiftPlanning")]
        public async Task<HttpResponseMessage> ProcessNameForShiftPlanning()
        {
            // The only GET here; it takes no input, so its result cannot vary by request body.
            try
            {
                // The service call has no arguments, and the rows are shaped the same way as the
                // other list results.
                IEnumerable<object> response = await IShiftMasterServiceAsync.ProcessNameForShiftPlanning().ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  :   Oct-08-2024
        /// Description   :   To Checking If Shift Short Code Already Exists 
        /// </summary>
        /// <param name="obj">ShiftMasterRequestContext</param>
        /// <returns></returns>
        [HttpPost]
        [Route("CheckShortCode")]
        public async Task<HttpResponseMessage> CheckShortCode([FromBody] ShiftMasterRequestContext obj)
        {
            try
            {
                // The integer from the short-code check is returned unchanged, so the client must
                // interpret its value.
                int response = await IShiftMasterServiceAsync.CheckShortCode(obj).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
