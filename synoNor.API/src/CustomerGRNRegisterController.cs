/*
 * Provides four POST endpoints that pass the JSON body, bound to a CustomerGRNRegister, to the
 * injected service method of the same name and answer with SUCCESS. Three of them serialize the
 * result with SerializeToJsonDefaultHeaderName and parse it back into a Newtonsoft object before
 * wrapping it. GetTotalRecords wraps the result as returned. The controller keeps no state except
 * the service reference set by the constructor.
 */
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/CustomerGRNRegister")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class CustomerGRNRegisterController : ControllerBase
    {
        /// <summary>
        /// Set only in the constructor and used by every action of the controller instance. All
        /// four endpoints hand their work to it.
        /// </summary>
        private ICustomerGRNRegisterServiceAsync _ICustomerGRNRegisterServiceAsync;
        public CustomerGRNRegisterController(ICustomerGRNRegisterServiceAsync customerGRNRegisterServiceAsync)
        {
            _ICustomerGRNRegisterServiceAsync = customerGRNRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetAllRecordCustomerGRN")]
        public async Task<HttpResponseMessage> GetAllRecordCustomerGRN([FromBody] CustomerGRNRegister obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the request's
                // captured synchronization context.
                var response = await _ICustomerGRNRegisterServiceAsync.GetAllRecordCustomerGRN(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Parsing the serialized string as object gives a Newtonsoft JSON tree. The body
                // written out is therefore the JSON as shaped by SerializeToJsonDefaultHeaderName,
                // not the service's own result type.
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrows whatever the service call or the serialization raised, so a failed call
                // produces no SUCCESS response.
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] CustomerGRNRegister obj)
        {
            try
            {
                var response = await _ICustomerGRNRegisterServiceAsync.GetTotalRecords(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                // The count skips the serialize-and-parse round trip and goes to GetHttpResponse
                // as an unchanged object.
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.SUCCESS, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("DownloadCustomerGRN")]
        public async Task<HttpResponseMessage> DownloadCustomerGRN([FromBody] CustomerGRNRegister obj)
        {
            try
            {
                var response = await _ICustomerGRNRegisterServiceAsync.DownloadCustomerGRN(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("ItemDetailCustomerGRN")]
        public async Task<HttpResponseMessage> ItemDetailCustomerGRN([FromBody] CustomerGRNRegister obj)
        {
            try
            {
                var response = await _ICustomerGRNRegisterServiceAsync.ItemDetailCustomerGRN(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
