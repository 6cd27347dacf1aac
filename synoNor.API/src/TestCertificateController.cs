/*
 * Exposes test-certificate operations as POST endpoints under a route prefix that contains a
 * namespace segment, and passes each one to an injected asynchronous service. Every action takes
 * the same request body type and hands it on unchanged. The controller does no validation of its
 * own. The read actions serialize the service result with the base class helper, parse that JSON
 * back into a dynamic object, and wrap it in a success response. The save, update and delete
 * actions wrap the service result directly. Exceptions are rethrown rather than turned into error
 * responses.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Filters;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} placeholder is a route parameter, so the same actions answer under any value
    /// in that segment. The authorization filter is declared on the class, so it applies to every
    /// action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/TestCertificate")]
    [CustomAuthorizationFilter]

    public class TestCertificateController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor and shared by all actions. This controller keeps no
        /// other state, so requests do not depend on each other through it.
        /// </summary>
        private ITestCertificateServiceAsync _testCertificateService;

        /// <summary>
        /// The service comes in through constructor injection, so whatever resolver the host
        /// configures must be able to supply an ITestCertificateServiceAsync, or the controller
        /// cannot be created.
        /// </summary>
        public TestCertificateController(ITestCertificateServiceAsync testCertificateService)
        {
            _testCertificateService = testCertificateService;
        }

        #region Create Test Certificate
        /// <summary>
        /// The read actions in this controller follow this shape. They await the matching service
        /// method, turn the result into JSON with the header-naming helper, parse it back, and
        /// return it with a success status.
        /// </summary>
        [HttpPost]
        [Route("TCDispatchDetails")]
        public async Task<HttpResponseMessage> Fetch_TCDispatchDetailsAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {                
                
                // ConfigureAwait(false) lets the rest of the method run without the captured
                // request context. Code after the await should not rely on that context being
                // present.
                var response = await _testCertificateService.Fetch_TCDispatchDetailsAsync(obj).ConfigureAwait(false);
                // Serializing through the base class helper lets that helper, not the Web API
                // formatter, decide the names and shape of the JSON fields.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // JsonConvert.DeserializeObject<object> turns the JSON string into Newtonsoft JSON
                // tokens. GetHttpResponse then carries the already-shaped structure, and the
                // default formatter does not re-map it from the original types.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {

                // Any failure, whether from the service or from serialization, leaves the action
                // as an exception. No failure status is produced in this method.
                throw ex;
            }
        }
        /// <summary>
        /// Same read pattern as above, but it calls the service's invoice-number lookup with the
        /// shared request object.
        /// </summary>
        [HttpPost]
        [Route("FetchInvoiceNo")]
        public async Task<HttpResponseMessage> FetchInvoiceNoAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {

                var response = await _testCertificateService.FetchInvoiceNoAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Read action that forwards to FetchMetalNameAsync. The result goes through the same
        /// serialize-and-parse step before it is returned.
        /// </summary>
        [HttpPost]
        [Route("FetchMetalName")]
        public async Task<HttpResponseMessage> FetchMetalNameAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {

                var response = await _testCertificateService.FetchMetalNameAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Returns template details from the service. It uses the same JSON round trip, so the
        /// field names follow the header-naming helper.
        /// </summary>
        [HttpPost]
        [Route("TemplateDetails")]
        public async Task<HttpResponseMessage> Fetch_TemplateDetailsAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_TemplateDetailsAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Forwards to the dispatch-slip-number lookup. The route name and the method name differ,
        /// so clients must call "DispatchSlipno".
        /// </summary>
        [HttpPost]
        [Route("DispatchSlipno")]
        public async Task<HttpResponseMessage> Fetch_dispatchslipno_forTCAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_dispatchslipno_forTCAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)

            {
                throw ex;
            }
        }

        /// <summary>
        /// Read action for the grade lookup, exposed at route "GradeForTC".
        /// </summary>
        [HttpPost]
        [Route("GradeForTC")]
        public async Task<HttpResponseMessage> Fetch_Grade_ForTCAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_Grade_ForTCAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Read action for the dispatch-date lookup, exposed at route "FetchdispatchDateforTC".
        /// </summary>
        [HttpPost]
        [Route("FetchdispatchDateforTC")]
        public async Task<HttpResponseMessage> Fetch_dispatchDate_forTCAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_dispatchDate_forTCAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Tab Fetch Heat Number and TC Reading 

        /// <summary>
        /// The first of three read actions grouped for heat number and reading data. This one
        /// forwards to FetchHeatPropertyByHeatNoAsync.
        /// </summary>
        [HttpPost]
        [Route("FetchHeatPropertyByHeatNo")]
        public async Task<HttpResponseMessage> FetchHeatPropertyByHeatNoAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.FetchHeatPropertyByHeatNoAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards to FetchTCReadingAsync and returns its result through the JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("FetchTCReading")]
        public async Task<HttpResponseMessage> FetchTCReadingAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.FetchTCReadingAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards to FetchCastingWisePropertyAsync. Its response handling is the same as the
        /// other read actions.
        /// </summary>
        [HttpPost]
        [Route("FetchCastingWiseProperty")]
        public async Task<HttpResponseMessage> FetchCastingWisePropertyAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.FetchCastingWisePropertyAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Fetch Cycle Name
        /// <summary>
        /// Read action for the cycle name lookup. The route keeps the underscores of the method
        /// name.
        /// </summary>
        [HttpPost]
        [Route("Fetch_CycleName_ID")]
        public async Task<HttpResponseMessage> Fetch_CycleName_IDAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_CycleName_IDAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Fetch_DispatchDetails

        /// <summary>
        /// Forwards to Fetch_DispatchDetailsAsync. This is a separate endpoint from
        /// "TCDispatchDetails" above, and each calls a different service method.
        /// </summary>
        [HttpPost]
        [Route("DispatchDetails")]
        public async Task<HttpResponseMessage> Fetch_DispatchDetailsAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_DispatchDetailsAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region SaveTestCertificate
        /// <summary>
        /// Write action. Unlike the read actions, it skips the serialize-and-parse step.
        /// </summary>
        [HttpPost]
        [Route("SaveTestCertificate")]
        public async Task<HttpResponseMessage> Save_Test_CertificateAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                // The service result is used as returned. Its type is inferred from the service
                // signature.
                var response = await _testCertificateService.Save_Test_CertificateAsync(obj).ConfigureAwait(false);

                // The explicit <object> type argument boxes the result, so GetHttpResponse
                // receives it as a plain object. That is the same kind the read actions pass after
                // parsing.
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region UpdateTestCertificate
        /// <summary>
        /// Update action. The service returns an int, and the controller returns that int as the
        /// response payload.
        /// </summary>
        [HttpPost]
        [Route("UpdateTestCertificate")]
        public async Task<HttpResponseMessage> Update_Test_CertificateAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                // The int is passed to the client unchanged. This method does not check it, so any
                // meaning of zero or negative values is left to the caller.
                int response = await _testCertificateService.Update_Test_CertificateAsync(obj).ConfigureAwait(false);
                // The value type int is boxed to object for the generic response helper.
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Tab Fetch Production details  
        /// <summary>
        /// Read action for production details. It uses the same JSON round trip as the other
        /// fetches.
        /// </summary>
        [HttpPost]
        [Route("Fetch_ProductionDetails")]
        public async Task<HttpResponseMessage> Fetch_ProductionDetailsAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_ProductionDetailsAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Forwards to Fetch_SeriesAsync and returns the parsed JSON of its result.
        /// </summary>
        [HttpPost]
        [Route("FetchSeries")]
        public async Task<HttpResponseMessage> Fetch_SeriesAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_SeriesAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The service method is still awaited, even though its name has no Async suffix.
        /// </summary>
        [HttpPost]
        [Route("FetchTCNo")]
        public async Task<HttpResponseMessage> Fetch_TCNo([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_TCNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #region FetchTemplateDetailsFormTemplateId
        /// <summary>
        /// Looks up template details using the template identifier carried in the shared request
        /// type. The response handling matches the other reads.
        /// </summary>
        [HttpPost]
        [Route("FetchTemplateDetailsFormTemplateId")]
        public async Task<HttpResponseMessage> Fetch_TemplateDetailsFormTemplateIdAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_TemplateDetailsFormTemplateIdAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Forwards to Fetch_JoulesTemp_LastDetailAsync and returns its result through the
        /// serialize-and-parse step.
        /// </summary>
        [HttpPost]
        [Route("FetchJoulesTempLastDetail")]
        public async Task<HttpResponseMessage> Fetch_JoulesTemp_LastDetailAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_JoulesTemp_LastDetailAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #region Tab Fetch Heat Treatment Details 

        /// <summary>
        /// The first of two heat-treatment reads. The second, below, serves the edit-time variant
        /// on its own route.
        /// </summary>
        [HttpPost]
        [Route("FetchTCHeatTreatmentDetails")]
        public async Task<HttpResponseMessage> Fetch_TC_HeatTreatment_DetailsAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_TC_HeatTreatment_DetailsAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Forwards to the edit-time heat-treatment lookup. Its response handling is the same as
        /// the read above.
        /// </summary>
        [HttpPost]
        [Route("FetchTCHeatTreatmentDetailsEditTime")]
        public async Task<HttpResponseMessage> Fetch_TC_HeatTreatment_Details_EditTimeAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Fetch_TC_HeatTreatment_Details_EditTimeAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Delete action. Like save and update, it returns the service result without the JSON
        /// round trip.
        /// </summary>
        [HttpPost]
        [Route("DeleteTCPropertyDetails")]
        public async Task<HttpResponseMessage> Delete_TCPropertyDetailsAsync([FromBody] TestCertificateRequestContext obj)
        {
            try
            {
                var response = await _testCertificateService.Delete_TCPropertyDetailsAsync(obj).ConfigureAwait(false);
                // Here GetHttpResponse's generic argument is inferred from the service result's
                // type instead of being fixed to object.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
