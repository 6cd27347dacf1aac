/*
 * Publishes supplier bill booking and purchase invoice register operations as POST endpoints under
 * api/{namespace}/SupplierBillBookingRegister. Each action takes a
 * SupplierBillBookingRegisterRequestContext body and forwards it unchanged to the injected
 * ISupplierBillBookingRegisterServiceAsync. Results take one of three paths. Object results are
 * serialized with SerializeToJsonDefaultHeaderName and reparsed into a Newtonsoft dynamic before
 * GetHttpResponse wraps them with ResponseStatus.OK. Int results from the record count,
 * CheckAccountPayble and DeleteDispatch go to GetHttpResponse<int> directly, and the export
 * returns a file path that ExportFile turns into the response. CustomAuthorizationFilter on the
 * class covers every action, and the controller keeps no state besides the service reference.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie;
using synoNor.Servicie.Interface;
using DAL.Models.Request;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/SupplierBillBookingRegister")]
    [CustomAuthorizationFilter]
    public class SupplierBillBookingRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and read by every action; nothing reassigns it, so a
        /// controller instance always calls the same service instance.
        /// </summary>
        ISupplierBillBookingRegisterServiceAsync _IsupplierBillBookingRegisterServiceAsync;
        public SupplierBillBookingRegisterController(ISupplierBillBookingRegisterServiceAsync IsupplierBillBookingRegisterServiceAsync)
        {
            _IsupplierBillBookingRegisterServiceAsync = IsupplierBillBookingRegisterServiceAsync;
        }

        /// <summary>
        /// With the class prefix this becomes POST
        /// api/{namespace}/SupplierBillBookingRegister/GetCastingNameCodeSupplierInvoiceNo. The
        /// JSON body binds to obj, which is null when the body is empty or does not parse, and that
        /// null still reaches the service.
        /// </summary>
        [HttpPost]
        [Route("GetCastingNameCodeSupplierInvoiceNo")]
        public async Task<HttpResponseMessage> GetCastingNameCodeSupplierInvoiceNo([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) means the continuation may run on a thread pool thread
                // without the ASP.NET request context, so the lines after it should not touch
                // HttpContext.Current.
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetCastingNameCodeSupplierInvoiceNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                // Round-tripping through text turns the service result into a Newtonsoft JToken
                // tree, so the payload given to GetHttpResponse is the JSON exactly as
                // SerializeToJsonDefaultHeaderName produced it, in parsed form.
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                // throw ex rethrows the caught exception to the Web API pipeline with its stack
                // trace restarted here; no action in this controller turns an exception into a
                // ResponseStatus value itself.
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPurchaseInvoiceRegister")]
        public async Task<HttpResponseMessage> GetPurchaseInvoiceRegister([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetPurchaseInvoiceRegister(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalPurchaseInvoiceRegister")]
        public async Task<HttpResponseMessage> GetTotalPurchaseInvoiceRegister([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                // The route says GetTotalPurchaseInvoiceRegister, but the service call is
                // GetPurchaseInvoiceRegisterTotalRecords; the int count it returns skips the JSON
                // round trip and goes straight to GetHttpResponse<int>.
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetPurchaseInvoiceRegisterTotalRecords(obj).ConfigureAwait(false);

                return GetHttpResponse<int>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetSeriesType")]
        public async Task<HttpResponseMessage> GetSeriesType([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetSeriesType(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The download and the register listing share the same request type and response path;
        /// they differ only in the service method called.
        /// </summary>
        [HttpPost]
        [Route("GetPurchaseInvoiceRegisterDownload")]
        public async Task<HttpResponseMessage> GetPurchaseInvoiceRegisterDownload([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetPurchaseInvoiceRegisterDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetDispatchItemDetails")]
        public async Task<HttpResponseMessage> GetDispatchItemDetails([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetDispatchItemDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCustomLabel")]
        public async Task<HttpResponseMessage> GetCustomLabel([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetCustomLabel(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetDispatchDetailsPrint")]
        public async Task<HttpResponseMessage> GetDispatchDetailsPrint([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetDispatchDetailsPrint(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetPurchaseInvoiceReportTitle")]
        public async Task<HttpResponseMessage> GetPurchaseInvoiceReportTitle([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetPurchaseInvoiceReportTitle(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetPageSetting")]
        public async Task<HttpResponseMessage> GetPageSetting([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetPageSetting(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetEditLog")]
        public async Task<HttpResponseMessage> GetEditLog([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IsupplierBillBookingRegisterServiceAsync.GetEditLog(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This action carries CustomAuthorizationFilter itself as well as through the class
        /// attribute, and unlike the others it returns a file rather than JSON.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PurchaseInvoiceRegisterExport")]
        public async Task<HttpResponseMessage> PurchaseInvoiceRegisterExport([FromBody] SupplierBillBookingRegisterRequestContext requestContext)
        {
            try
            {
                // There is no ConfigureAwait(false) here, so the method resumes on the request
                // context before ExportFile builds the response from the returned path.
                var filePath = await _IsupplierBillBookingRegisterServiceAsync.PurchaseInvoiceRegisterExport(requestContext);
                // ExportFile in the base class receives only the path string; what that path
                // points to is decided entirely by the service's PurchaseInvoiceRegisterExport.
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("CheckAccountPayble")]
        public async Task<HttpResponseMessage> CheckAccountPayble([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                // The int from CheckAccountPayble is returned as is with ResponseStatus.OK; the
                // controller gives its value no meaning, so callers interpret it from the service
                // contract.
                var response = await _IsupplierBillBookingRegisterServiceAsync.CheckAccountPayble(obj).ConfigureAwait(false);

                return GetHttpResponse<int>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("DeleteDispatch")]
        public async Task<HttpResponseMessage> DeleteDispatch([FromBody] SupplierBillBookingRegisterRequestContext obj)
        {
            try
            {
                // Its int result is passed through unchanged, so a zero or negative value from the
                // service still comes back with ResponseStatus.OK.
                var response = await _IsupplierBillBookingRegisterServiceAsync.DeleteDispatch(obj).ConfigureAwait(false);

                return GetHttpResponse<int>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
