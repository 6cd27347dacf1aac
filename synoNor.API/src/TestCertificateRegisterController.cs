/*
 * Exposes test-certificate register endpoints that forward a TestCertificateRegisterRequestContext
 * to the injected service. Lookup and listing actions return rows, which are serialized to JSON by
 * the base-class helper and parsed back into a token tree for an OK response. The count and delete
 * actions return an integer as is. The export and print actions receive a file path from the
 * service and pass it to the base-class ExportFile to build the response. The heat-number action
 * alone unpacks individual request fields before calling the service.
 */
using DAL.Models.Request;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Servicie.Interface;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The class-level authorization filter applies to every action. The {namespace} segment is not
    /// bound to any parameter in these actions.
    /// </summary>
    [RoutePrefix("api/{namespace}/TestCertificateRegister")]
    [CustomAuthorizationFilter]
    public class TestCertificateRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor and used by every action.
        /// </summary>
        private ITestCertificateRegisterServiceAsync _ITestCertificateRegisterServiceAsync;
        public TestCertificateRegisterController(ITestCertificateRegisterServiceAsync _iTestCertificateRegisterServiceAsync)
        {
            this._ITestCertificateRegisterServiceAsync = _iTestCertificateRegisterServiceAsync;
        }

        /// <summary>
        /// Created Date  :   Oct/04/2024
        /// Description   :   To View AllInvoiceno in CastingStock
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("InvoicenoforTCRegister")]
        public async Task<HttpResponseMessage> Fetch_Invoiceno_forTCRegisterAsync([FromBody] TestCertificateRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run off the request context, and the
                // rows then take the serialize-then-parse path.
                IEnumerable<object> response = await _ITestCertificateRegisterServiceAsync.Fetch_Invoiceno_forTCRegisterAsync(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                // DeserializeObject with no target type yields Newtonsoft JToken values, so the
                // body reflects the helper's JSON shape.
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  :   Oct/04/2024
        /// Description   :   To View AllGrades in CastingStock
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GradeForTCRegister")]
        public async Task<HttpResponseMessage> Fetch_Grade_ForTCRegisterAsync([FromBody] TestCertificateRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _ITestCertificateRegisterServiceAsync.Fetch_Grade_ForTCRegisterAsync(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  :Oct/214/2024
        /// Description   :To View All In TestCertificateRegister gridview.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("FetchTCNo")]
        public async Task<HttpResponseMessage> FetchTCNoAsync([FromBody] TestCertificateRegisterRequestContext obj)
        {
            try
            {
                // Same row-returning flow; the route is FetchTCNo while the method carries an
                // Async suffix.
                IEnumerable<object> response = await _ITestCertificateRegisterServiceAsync.FetchTCNoAsync(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  :Oct/214/2024
        /// Description   :To View All the Records In TestCertificateRegister.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("AllRecord")]
        public async Task<HttpResponseMessage> Fetch_AllRecordAsync([FromBody] TestCertificateRegisterRequestContext obj)
        {
            try
            {
                // Uses the same request type as the count endpoint below, so a client can send
                // matching filters to both.
                IEnumerable<object> response = await _ITestCertificateRegisterServiceAsync.Fetch_AllRecordAsync(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  :   Oct/10/2024
        /// Description   :   To View Total record
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("TotalRecords")]
        public async Task<HttpResponseMessage> Fetch_TotalRecordsAsync([FromBody] DAL.Models.Request.TestCertificateRegisterRequestContext obj)
        {
            try
            {
                // The integer goes straight into the response with no JSON round trip.
                int response = await _ITestCertificateRegisterServiceAsync.Fetch_TotalRecordsAsync(obj).ConfigureAwait(false);


                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  :Oct/01/2024
        /// Description   :To Delete the selected record in TCNo
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("Delete")]
        public async Task<HttpResponseMessage> Delete_selectedTCNoAsync([FromBody] TestCertificateRegisterRequestContext obj)
        {
            try
            {
                // A POST with a body performs the delete, and the integer result is returned
                // unchanged.
                int response = await _ITestCertificateRegisterServiceAsync.Delete_selectedTCNoAsync(obj).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Created Date  :Oct/01/2024
        /// Description   :To View the Records based on HeatNo and Code.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("HeatnoAndCode")]
        public async Task<HttpResponseMessage> TestCertificate_HeatnoAndCode([FromBody] DAL.Models.Request.TestCertificateRegisterRequestContext obj)
        {
            try
            {
                // Five properties are read from obj before the call: parameter, DateFrom, DateTo,
                // EntityId and PlantIdString. A missing body therefore throws a
                // NullReferenceException here, before the service is reached. Other fields of the
                // request are not passed on.
                IEnumerable<object> response = await _ITestCertificateRegisterServiceAsync.TestCertificate_HeatnoAndCode(obj.parameter, obj.DateFrom, obj.DateTo, obj.EntityId, obj.PlantIdString).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Export and print differ from the other actions: the service returns a path, and the
        /// response is built from that file rather than from JSON rows.
        /// </summary>
        [HttpPost]
        [Route("TestCertificateExport")]
        public async Task<HttpResponseMessage> TestCertificateRegisterExportAsync([FromBody] TestCertificateRegisterRequestContext obj)
        {
            try
            {
                // The service chooses and returns the file path, and ExportFile builds the HTTP
                // response from it.
                string filePath = await _ITestCertificateRegisterServiceAsync.TestCertificateRegisterExportAsync(obj).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The print action shares the request type and the file-path flow with export; only the
        /// service method differs.
        /// </summary>
        [HttpPost]
        [Route("TestCertificatePrint")]
        public async Task<HttpResponseMessage> TestCertificatePrintAsync([FromBody]TestCertificateRegisterRequestContext obj)
        {
            try
            {
                // The path returned by the print service goes straight to ExportFile, just as in
                // export.
                string filePath = await _ITestCertificateRegisterServiceAsync.TestCertificatePrintAsync(obj).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
