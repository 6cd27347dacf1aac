/*
 * Exposes BOQ consumption queries under api/{namespace}/BOQConsumption, and the class-level
 * CustomAuthorizationFilter guards every action. Each action hands its input to the injected
 * service and awaits the result. List-style results pass through the base-class
 * SerializeToJsonDefaultHeaderName and are parsed back into a loose JSON object before being
 * wrapped in a success response. The record count skips that round trip. Any exception is caught
 * and thrown again, so no error response is built here.
 */
using AutoMapper;
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter that no action here reads, so any value in that
    /// position reaches the same actions.
    /// </summary>
    [RoutePrefix("api/{namespace}/BOQConsumption")]
    [CustomAuthorizationFilter]
    public class BOQConsumptionRegisterController : ControllerBase

    {
        #region DLL Ref

        private IBOQConsumptionRegisterServiceAsync _IBOQConsumptionRegisterServiceAsync;
        #endregion
        /// <summary>
        /// There is no parameterless constructor, so Web API can only create this controller
        /// through a dependency resolver that supplies the service.
        /// </summary>
        public BOQConsumptionRegisterController(IBOQConsumptionRegisterServiceAsync
            bOQConsumptionRegisterServiceAsync) : base()
        {
            _IBOQConsumptionRegisterServiceAsync = bOQConsumptionRegisterServiceAsync;

        }



        [HttpPost]
        [Route("BOQConsumptionData")]
        public async Task<HttpResponseMessage> BOQConsumptionData([FromBody] BOQConsumptionRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method continue without the captured
                // ASP.NET request context, so code after the await should not rely on
                // HttpContext.Current.
                var response = await _IBOQConsumptionRegisterServiceAsync.BOQConsumptionData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<Object> parses the JSON text into a Newtonsoft token tree
                // (object, array or value), and that tree is what GetHttpResponse sends instead of
                // the original typed result.
                return GetHttpResponse<Object>(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords(BOQConsumptionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IBOQConsumptionRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                // The count is sent as an Int32 payload directly, without the serialize-and-parse
                // step.
                return GetHttpResponse<Int32>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #region DataBase Context Calls
        [HttpPost]
        [Route("GetItemNameItemCode")]
        public async Task<HttpResponseMessage> GetItemNameItemCode([FromBody]BOQConsumptionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IBOQConsumptionRegisterServiceAsync.GetItemNameItemCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet]
        [Route("GetBatchNo")]
        public async Task<HttpResponseMessage> GetBatchNo()
        {
            try
            {
                var response = await _IBOQConsumptionRegisterServiceAsync.GetBatchNo().ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The process name list takes no input: it lists the live processes of the signed-in user's entity.
        /// </summary>
        [HttpGet]
        [Route("GetProcessName")]
        public async Task<HttpResponseMessage> GetProcessName()
        {
            try
            {
                var response = await _IBOQConsumptionRegisterServiceAsync.GetProcessName().ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        [HttpPost]
        [Route("BOQConsumptionDownload")]
        public async Task<HttpResponseMessage> BOQConsumptionDownload(BOQConsumptionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IBOQConsumptionRegisterServiceAsync.BOQConsumptionDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
