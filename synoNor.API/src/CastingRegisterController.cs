/*
 * Exposes casting-register reads, deletes and unblocks as POST endpoints under one route prefix.
 * Each action forwards its request body to the injected casting register service and wraps the
 * result in a Success response. Listing and detail actions first serialize the result with the
 * base-class helper and parse that JSON back into untyped Newtonsoft tokens. The count, delete and
 * unblock actions instead hand the service result over unchanged. The only state is the service
 * reference set in the constructor, and any exception from the service leaves the action rather
 * than becoming a response.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route template parameter that no action signature takes, so it
    /// is matched but never read here. The authorization attribute below applies to every action in
    /// the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/CastingRegister")]
    [CustomAuthorizationFilter]
    public class CastingRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned once in the constructor and read by every action, so each request depends only
        /// on its body and this service.
        /// </summary>
        private readonly ICastingRegisterServiceAsync _ICastingRegisterServiceAsync;
        /// <summary>
        /// The controller can only be built where an implementation of the service interface is
        /// supplied through constructor injection.
        /// </summary>
        public CastingRegisterController(ICastingRegisterServiceAsync ICastingRegisterServiceAsync)
        {
            _ICastingRegisterServiceAsync = ICastingRegisterServiceAsync;
        }

        #region Commen methods for Details

        /// <summary>
        /// Searches across all records using the filters carried in the request context and returns
        /// the rows as JSON tokens.
        /// </summary>
        [HttpPost]
        [Route("SearchingCastingRegister_ALL")]
        public async Task<HttpResponseMessage> SearchingCastingRegister_ALL([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run without the ASP.NET request
                // context, so code after this await should not rely on HttpContext.Current.
                var response = await _ICastingRegisterServiceAsync.SearchingCastingRegister_ALL(obj).ConfigureAwait(false);
                // The helper yields a JSON string. DeserializeObject with no target type turns it
                // into a JObject, JArray or JValue, so GetHttpResponse receives tokens named the
                // way the helper wrote them rather than the typed service object.
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing passes the failure to the Web API pipeline, so the Success status
                // above is reached only when the service call and both JSON steps complete.
                throw ex;
            }
        }

        /// <summary>
        /// Takes the same request context as the search above but returns the service result
        /// directly, with no JSON round trip, so its shape is left to GetHttpResponse.
        /// </summary>
        [HttpPost]
        [Route("GetTotalCastingRecords_ALL")]
        public async Task<HttpResponseMessage> GetTotalCastingRecords_ALL([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetTotalCastingRecords_ALL(obj).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Import Details

        /// <summary>
        /// Import-section counterpart of the all-records search. It uses the same request type and
        /// the same serialize-then-parse path, but a separate service method.
        /// </summary>
        [HttpPost]
        [Route("GetSearchingCastingRegister")]
        public async Task<HttpResponseMessage> GetSearchingCastingRegister([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetSearchingCastingRegister(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Import-section record count, passed to the response unchanged like the other count
        /// actions.
        /// </summary>
        [HttpPost]
        [Route("GetTotalCastingRecords")]
        public async Task<HttpResponseMessage> GetTotalCastingRecords([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetTotalCastingRecords(obj).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Sand Details

        /// <summary>
        /// Sand-section search that follows the same pattern as the import and all-records
        /// searches.
        /// </summary>
        [HttpPost]
        [Route("SearchingCastingRegisterSand")]
        public async Task<HttpResponseMessage> SearchingCastingRegisterSand([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.SearchingCastingRegisterSand(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sand-section count. Its result goes to GetHttpResponse as returned by the service.
        /// </summary>
        [HttpPost]
        [Route("GetTotalCastingRecordsSand")]
        public async Task<HttpResponseMessage> GetTotalCastingRecordsSand([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetTotalCastingRecordsSand(obj).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Reads access details from the casting master across all records. The result is re-parsed
        /// into JSON tokens before wrapping, like the searches.
        /// </summary>
        [HttpPost]
        [Route("GetCastingAccessDetailsFromCastingMaster_All")]
        public async Task<HttpResponseMessage> GetCastingAccessDetailsFromCastingMaster_All([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetCastingAccessDetailsFromCastingMaster_All(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same lookup as the _All action but through a separate service method, with an identical
        /// request type and response path.
        /// </summary>
        [HttpPost]
        [Route("GetCastingAccessDetailsFromCastingMaster")]
        public async Task<HttpResponseMessage> GetCastingAccessDetailsFromCastingMaster([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetCastingAccessDetailsFromCastingMaster(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sand variant of the access-detail lookup, again differing from its siblings only in the
        /// service method it calls.
        /// </summary>
        [HttpPost]
        [Route("GetCastingAccessDetailsFromCastingMasterSand")]
        public async Task<HttpResponseMessage> GetCastingAccessDetailsFromCastingMasterSand([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetCastingAccessDetailsFromCastingMasterSand(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The casting ID travels inside the request context. This action does not check that it is
        /// set and leaves any validation to the service.
        /// </summary>
        [HttpPost]
        [Route("SelectCastingMetalDetailsByCastingID")]
        public async Task<HttpResponseMessage> SelectCastingMetalDetailsByCastingID([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.SelectCastingMetalDetailsByCastingID(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the Excel detail data as JSON tokens. No file content or download headers are
        /// set on the response here.
        /// </summary>
        [HttpPost]
        [Route("GetCastingDetailExcel")]
        public async Task<HttpResponseMessage> GetCastingDetailExcel([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetCastingDetailExcel(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Detail lookup that goes through the same string round trip as the other detail actions.
        /// </summary>
        [HttpPost]
        [Route("GetCastingDetailWithCore")]
        public async Task<HttpResponseMessage> GetCastingDetailWithCore([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetCastingDetailWithCore(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Whatever the service returns is carried as the JSON the helper produces. This action
        /// writes no binary content or media type of its own.
        /// </summary>
        [HttpPost]
        [Route("GetImage")]
        public async Task<HttpResponseMessage> GetImage([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetImage(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Report parts lookup. The result is serialized and re-parsed before wrapping, like the
        /// other detail actions.
        /// </summary>
        [HttpPost]
        [Route("GetPartsDetailsForReports")]
        public async Task<HttpResponseMessage> GetPartsDetailsForReports([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetPartsDetailsForReports(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);

                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Remark lookup with the same request type and the same serialize-then-parse path.
        /// </summary>
        [HttpPost]
        [Route("GetCastingRemark")]
        public async Task<HttpResponseMessage> GetCastingRemark([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.GetCastingRemark(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route segment differs from the method name, so clients call
        /// CastingCodeFromPatternID, while the code and service use
        /// Fetch_CastingCode_From_PatternID.
        /// </summary>
        [HttpPost]
        [Route("CastingCodeFromPatternID")]
        public async Task<HttpResponseMessage> Fetch_CastingCode_From_PatternID([FromBody] CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.Fetch_CastingCode_From_PatternID(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This action has no [FromBody], but Web API binds complex parameter types from the body
        /// by default, so it reads the same JSON body as the others.
        /// </summary>
        [HttpPost]
        [Route("DeleteCastingMaster")]
        public async Task<HttpResponseMessage> Delete_From_CastingMaster(CastingRegisterRequestContext obj)
        {
            try
            {
                // The service result is wrapped as Success without inspection, so whether a row
                // was actually deleted is visible only in that result.
                var response = await _ICastingRegisterServiceAsync.Delete_From_CastingMaster(obj).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region UnBlockData

        /// <summary>
        /// Binds its complex parameter from the body by default, as the delete action does, and
        /// also reports Success whenever the service call returns without throwing.
        /// </summary>
        [HttpPost]
        [Route("UnBlockCastingMaster")]
        public async Task<HttpResponseMessage> UnBlock_From_CastingMaster(CastingRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingRegisterServiceAsync.UnBlock_From_CastingMaster(obj).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
