/*
 * Serves reclaim register endpoints under api/{namespace}/Reclaim behind the class-level
 * CustomAuthorizationFilter. The data and count actions take the BOQ consumption request context
 * rather than a reclaim-specific one and pass it to the injected reclaim service. The two GET
 * lookups take nothing from the request. List results go through the base-class JSON serializer
 * and are parsed back into a loose JSON object, while the count is returned as an Int32.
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
    [RoutePrefix("api/{namespace}/Reclaim")]
    [CustomAuthorizationFilter]
    public class ReclaimRegisterController : ControllerBase

    {
        #region DLL Ref

        private IReclaimRegisterServiceAsync _IReclaimRegisterServiceAsync;
        #endregion
        public ReclaimRegisterController(IReclaimRegisterServiceAsync
            reclaimRegisterServiceAsync) : base()
        {
            _IReclaimRegisterServiceAsync = reclaimRegisterServiceAsync;

        }
        [HttpPost]
        [Route("GetReclaimData")]
        public async Task<HttpResponseMessage> GetReclaimData([FromBody] BOQConsumptionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IReclaimRegisterServiceAsync.GetReclaimData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success,
                    JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords( BOQConsumptionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IReclaimRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse<Int32>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Database Calls

        [HttpGet]
        [Route("GetItemNameItemCode")]
        public async Task<HttpResponseMessage> GetItemNameItemCode()
        {
            try
            {
                var response = await _IReclaimRegisterServiceAsync.GetItemNameItemCode().ConfigureAwait(false);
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
                var response = await _IReclaimRegisterServiceAsync.GetBatchNo().ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
