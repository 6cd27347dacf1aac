/*
 * Exposes supplier approval register lookups as POST endpoints under
 * api/{namespace}/SupplierApprovalRegister. Each action reads a SupplierApprovalRegister body,
 * passes it unchanged to the injected ISupplierApprovalRegisterServiceAsync, and wraps the result
 * with the base class's GetHttpResponse under ResponseStatus.OK. The class-level
 * CustomAuthorizationFilter applies to every action. Object results are serialized with
 * SerializeToJsonDefaultHeaderName and parsed back into a Newtonsoft dynamic before wrapping,
 * while the count endpoint hands its int over directly. No action keeps state beyond the service
 * reference set in the constructor.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Servicie;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using DAL.Models.Request;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/SupplierApprovalRegister")]
    [CustomAuthorizationFilter]
    public class SupplierApprovalRegisterController : ControllerBase
    {
        /// <summary>
        /// Service reference supplied by the constructor; it is the only field and every action
        /// reads it, so it must be set before any request is handled.
        /// </summary>
        ISupplierApprovalRegisterServiceAsync _ISupplierApprovalRegisterServiceAsync;
        public SupplierApprovalRegisterController(ISupplierApprovalRegisterServiceAsync IsupplierApprovalRegisterServiceAsync)
        {
            _ISupplierApprovalRegisterServiceAsync = IsupplierApprovalRegisterServiceAsync;
        }
            /// <summary>
            /// Web API attribute routing joins this route with the class prefix, so the action
            /// answers POST api/{namespace}/SupplierApprovalRegister/GetGRNNo; an empty or
            /// unbindable body leaves obj null, and that null is still passed to the service.
            /// </summary>
            [HttpPost]
        [Route("GetGRNNo")]
        public async Task<HttpResponseMessage> GetGRNNo([FromBody] SupplierApprovalRegister obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume off the ASP.NET request
                // context, so code after the await should not rely on HttpContext.Current.
                var response = await _ISupplierApprovalRegisterServiceAsync.GetGRNNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                // Deserializing the serialized text back to dynamic yields a Newtonsoft JToken
                // tree, so GetHttpResponse is handed parsed JSON rather than the text string.
                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex passes the same exception object on to the Web API
                // pipeline, but its stack trace now starts at this line rather than inside the
                // service.
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetOnlySampleItemNameCode")]
        public async Task<HttpResponseMessage> GetOnlySampleItemNameCode([FromBody] SupplierApprovalRegister obj)
        {
            try
            {
                var response = await _ISupplierApprovalRegisterServiceAsync.GetOnlySampleItemNameCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetEvaluationDetailsRegister")]
        public async Task<HttpResponseMessage> GetEvaluationDetailsRegister([FromBody] SupplierApprovalRegister obj)
        {
            try
            {
                var response = await _ISupplierApprovalRegisterServiceAsync.GetEvaluationDetailsRegister(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalEvaluationRegister")]
        public async Task<HttpResponseMessage> GetTotalEvaluationRegister([FromBody] SupplierApprovalRegister obj)
        {
            try
            {
                var response = await _ISupplierApprovalRegisterServiceAsync.GetTotalEvaluationRegister(obj).ConfigureAwait(false);

                // Unlike the object endpoints, the int from the service goes directly to
                // GetHttpResponse<int> without the serialize-and-parse step.
                return GetHttpResponse<int>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetSampleInspUploadedFiles")]
        public async Task<HttpResponseMessage> GetSampleInspUploadedFiles([FromBody] SupplierApprovalRegister obj)
        {
            try
            {
                var response = await _ISupplierApprovalRegisterServiceAsync.GetSampleInspUploadedFiles(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The public route is GetCrieteriaDetails, while the method and service call are named
        /// GetCrieteriaDetailsForSampleReports; clients call the route string, so renaming the
        /// method leaves the URL unchanged.
        /// </summary>
        [HttpPost]
        [Route("GetCrieteriaDetails")]
        public async Task<HttpResponseMessage> GetCrieteriaDetailsForSampleReports([FromBody] SupplierApprovalRegister obj)
        {
            try
            {
                var response = await _ISupplierApprovalRegisterServiceAsync.GetCrieteriaDetailsForSampleReports(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCustomerAddress")]
        public async Task<HttpResponseMessage> GetCustomerAddress([FromBody] SupplierApprovalRegister obj)
        {
            try
            {
                var response = await _ISupplierApprovalRegisterServiceAsync.GetCustomerAddress(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCriteriaPercentage")]
        public async Task<HttpResponseMessage> GetCriteriaPercentage([FromBody] SupplierApprovalRegister obj)
        {
            try
            {
                var response = await _ISupplierApprovalRegisterServiceAsync.GetCriteriaPercentage(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse<dynamic>(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
