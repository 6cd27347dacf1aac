/*
 * Exposes the quotation comparison register under api/{namespace}/QuotationCompareRegister, where
 * every action is a POST that passes the whole QuotationCompareRegisterRequestContest body to the
 * injected IQuotationCompareRegisterServiceAsync. The lookups for FRQ numbers, suppliers, the
 * comparison, images and the report go through a JSON string round trip before being wrapped as a
 * Success response. The purchase-order check and the delete return the service result as it is.
 * The export action gets a file path from the service and hands it to ExportFile, and exceptions
 * are rethrown to the Web API pipeline.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix(prefix: "api/{namespace}/QuotationCompareRegister")]
    [API.CustomAuthorization.CustomAuthorizationFilter]
    public class QuotationCompareRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once through the constructor and used by every action.
        /// </summary>
        private IQuotationCompareRegisterServiceAsync _IQuotationCompareRegisterServiceAsync;
        public QuotationCompareRegisterController(IQuotationCompareRegisterServiceAsync IquotationCompareRegisterServiceAsync)
        {
            _IQuotationCompareRegisterServiceAsync = IquotationCompareRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetAllFRQNo")]
        public async Task<HttpResponseMessage> GetAllFRQNo([FromBody] QuotationCompareRegisterRequestContest obj)
        {
            try
            {
                var response = await _IQuotationCompareRegisterServiceAsync.GetAllFRQNo(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                // Parsing the serialized text back gives an untyped Newtonsoft object, so the
                // response body follows that JSON rather than the service's return type.
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrown so the pipeline handles the failure; no Success response is produced.
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetSupplierName")]
        public async Task<HttpResponseMessage> GetSupplierName([FromBody] QuotationCompareRegisterRequestContest obj)
        {
            try
            {
                var response = await _IQuotationCompareRegisterServiceAsync.GetSupplierName(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        [HttpPost]
        [Route("GetQuotationCompare")]
        public async Task<HttpResponseMessage> GetQuotationCompare([FromBody] QuotationCompareRegisterRequestContest obj)
        {
            try
            {
                var response = await _IQuotationCompareRegisterServiceAsync.GetQuotationCompare(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Whatever the service returns for the image travels inside the JSON body, not as a file
        /// response like the export below.
        /// </summary>
        [HttpPost]
        [Route("GetImage")]
        public async Task<HttpResponseMessage> GetImage([FromBody] QuotationCompareRegisterRequestContest obj)
        {
            try
            {
                var response = await _IQuotationCompareRegisterServiceAsync.GetImage(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetQuotationCompareReport")]
        public async Task<HttpResponseMessage> GetQuotationCompareReport([FromBody] QuotationCompareRegisterRequestContest obj)
        {
            try
            {
                var response = await _IQuotationCompareRegisterServiceAsync.GetQuotationCompareReport(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("IsAnyPOPreparedAgainstQuotationCompare")]
        public async Task<HttpResponseMessage> IsAnyPOPreparedAgainstQuotationCompare([FromBody] QuotationCompareRegisterRequestContest obj)
        {
            try
            {
                // The service's answer is returned unchanged as object; DeleteQuotationCompare
                // below takes the same request type.
                var response = await _IQuotationCompareRegisterServiceAsync.IsAnyPOPreparedAgainstQuotationCompare(obj).ConfigureAwait(false);

                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception)
            {
                throw;
            }
        }

        [HttpPost]
        [Route("DeleteQuotationCompare")]
        public async Task<HttpResponseMessage> DeleteQuotationCompare([FromBody] QuotationCompareRegisterRequestContest obj)
        {
            try
            {
                var response = await _IQuotationCompareRegisterServiceAsync.DeleteQuotationCompare(obj).ConfigureAwait(false);

                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception)
            {
                throw;
            }
        }

        [HttpPost]
        [Route("ExportQuotationCompareReport")]
        public async Task<HttpResponseMessage> ExportQuotationCompareReport([FromBody] QuotationCompareRegisterRequestContest obj)
        {
            try
            {
                // The service method is QuotationCompareReportExport while the route is
                // ExportQuotationCompareReport. EntityId is passed separately as well as inside
                // obj, and the returned path becomes the file response.
                var filePath = await _IQuotationCompareRegisterServiceAsync.QuotationCompareReportExport(obj, obj.EntityId).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
