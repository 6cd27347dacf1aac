/*
 * Exposes the material transfer issue register as Web API actions under
 * api/{namespace}/MaterialTransferIssueRegister, and CustomAuthorizationFilter applies to every
 * one of them. Each action passes its bound request to the one injected service, awaits the
 * result, and wraps it through ControllerBase.GetHttpResponse with a Success status. Most actions
 * first serialize the result with SerializeToJsonDefaultHeaderName and parse that JSON back into a
 * Newtonsoft object tree before wrapping it. GetTotalRecords passes the service result straight
 * through. The controller holds no state besides the service reference, and service exceptions are
 * rethrown rather than turned into an error response.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
 
namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// This controller contains all method related to the material transfer issue register.
    /// </summary>
    /// <seealso cref="synoNor.API.Controllers.v1.ControllerBase" />
    [RoutePrefix("api/{namespace}/MaterialTransferIssueRegister")]
    [CustomAuthorizationFilter]
    public class MaterialTransferIssueRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned once by the constructor and shared by every action below, so all data access
        /// for these routes goes through this one service instance.
        /// </summary>
        private IMaterialTransferIssueRegisterServiceAsync _IMaterialTransferIssueRegisterServiceAsync;

        /// <summary>
        /// Inject the service layer dependency.
        /// </summary>
        /// <param name="iMaterialTransferIssueRegisterServiceAsync">Service Class Object.</param>
        public MaterialTransferIssueRegisterController(IMaterialTransferIssueRegisterServiceAsync iMaterialTransferIssueRegisterServiceAsync)
        {
            _IMaterialTransferIssueRegisterServiceAsync = iMaterialTransferIssueRegisterServiceAsync;
        }

        /// <summary>
        /// Binds a MaterialTransferIssueRegisterRequestContext from the POST body and forwards it
        /// to the service's GetSeries. If the body is empty, Web API binds obj as null, and that
        /// null reaches the service unchanged, so any null handling is left to the service.
        /// </summary>
        [HttpPost]
        [Route("GetSeries")]
        public async Task<HttpResponseMessage> GetSeries([FromBody]MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the captured
                // request context, so the lines after the await should not depend on
                // HttpContext.Current or other context-bound state.
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetSeries(obj).ConfigureAwait(false);
                var response = data;
                // The base class helper serializes the service result, and
                // JsonConvert.DeserializeObject<object> parses it back into a JObject, JArray or
                // JValue tree. The response therefore carries the shape and property names that
                // the helper writes, not the service's own types.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // A service exception leaves the action here instead of becoming a Success-wrapped
                // response, so the Web API pipeline and its exception handling decide what the
                // client receives.
                throw ex;
            }
        } 
        /// <summary>
        /// Follows the same serialize-and-reparse flow as GetSeries and forwards the posted request
        /// body to the service's GetPurchaseItemGroupDetails.
        /// </summary>
        [HttpPost]
        [Route("GetPurchaseItemGroupDetails")]
        public async Task<HttpResponseMessage> GetPurchaseItemGroupDetails([FromBody]MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetPurchaseItemGroupDetails(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Follows the same flow and forwards to GetPurchaseItemCategoryDetails; the group,
        /// category and type lookups all accept the shared register request type.
        /// </summary>
        [HttpPost]
        [Route("GetPurchaseItemCategoryDetails")]
        public async Task<HttpResponseMessage> GetPurchaseItemCategoryDetails([FromBody]MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetPurchaseItemCategoryDetails(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same flow and forwards the register request to the service's
        /// GetPurchaseItemTypeDetails.
        /// </summary>
        [HttpPost]
        [Route("GetPurchaseItemTypeDetails")]
        public async Task<HttpResponseMessage> GetPurchaseItemTypeDetails([FromBody]MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetPurchaseItemTypeDetails(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Follows the same flow and forwards the register request body to the service's
        /// GetEmployeeRecord.
        /// </summary>
        [HttpPost]
        [Route("GetEmployeeRecord")]
        public async Task<HttpResponseMessage> GetEmployeeRecord([FromBody]MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetEmployeeRecord(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is the only action here bound to DAL.Models.ItemRequestContext rather than the
        /// register request type, so clients must post that model's fields. The response is built
        /// the same way as in the other actions.
        /// </summary>
        [HttpPost]
        [Route("GetItemNameItemCodeDetails")]
        public async Task<HttpResponseMessage> GetItemNameItemCodeDetails([FromBody]DAL.Models.ItemRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetItemNameItemCodeDetails(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is the only GET action and the only one without input. The service's GetDepartment
        /// is called with no filter, so the result cannot vary with anything the client sends.
        /// </summary>
        [HttpGet]
        [Route("GetDepartment")]
        public async Task<HttpResponseMessage> GetDepartment()
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetDepartment().ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Follows the same flow and forwards the register request to the service's
        /// GetMaterialIssueno.
        /// </summary>
        [HttpPost]
        [Route("GetMaterialIssueno")]
        public async Task<HttpResponseMessage> GetMaterialIssueno([FromBody]MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetMaterialIssueno(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same flow as GetSeries. GetAllRecord and GetTotalRecords take the same
        /// request type, so one filter body can be posted to both routes.
        /// </summary>
        [HttpPost]
        [Route("GetAllRecord")]
        public async Task<HttpResponseMessage> GetAllRecord([FromBody] MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetAllRecord(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                // Unlike the other actions, this one hands the service result to GetHttpResponse
                // as is, with no JSON round trip. How it is written out therefore depends on
                // GetHttpResponse rather than on SerializeToJsonDefaultHeaderName.
                var response = await _IMaterialTransferIssueRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same flow and forwards the register request to the service's
        /// MaterialIssueRegisterReport.
        /// </summary>
        [HttpPost]
        [Route("MaterialIssueRegisterReport")]
        public async Task<HttpResponseMessage> MaterialIssueRegisterReport([FromBody]MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.MaterialIssueRegisterReport(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Follows the same flow and forwards the posted body to the service's
        /// GetHeatWiseBatchWIseIssueConsumption.
        /// </summary>
        [HttpPost]
        [Route("GetHeatWiseBatchWIseIssueConsumption")]
        public async Task<HttpResponseMessage> GetHeatWiseBatchWIseIssueConsumption([FromBody]MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetHeatWiseBatchWIseIssueConsumption(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Follows the same flow and forwards the register request to the service's
        /// DepartmentWiseMaterialIssueReport.
        /// </summary>
        [HttpPost]
        [Route("DepartmentWiseMaterialIssueReport")]
        public async Task<HttpResponseMessage> DepartmentWiseMaterialIssueReport([FromBody]MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.DepartmentWiseMaterialIssueReport(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same flow. The route has no parameter besides {namespace}, so any identifier
        /// must travel inside the posted register request body rather than in the URL.
        /// </summary>
        [HttpPost]
        [Route("GetMaterialIssueById")]
        public async Task<HttpResponseMessage> GetMaterialIssueById([FromBody]MaterialTransferIssueRegisterRequestContext obj)
        {
            try
            {
                var data = await _IMaterialTransferIssueRegisterServiceAsync.GetMaterialIssueById(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
