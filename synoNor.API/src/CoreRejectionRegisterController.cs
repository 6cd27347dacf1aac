/*
 * Serves core rejection lookups under api/{namespace}/CoreRejection, and the class-level
 * CustomAuthorizationFilter gates each action. All three actions bind a
 * CoreProductionRegisterRequestContext from the body and pass it to the injected rejection
 * service. The details and download results go through the base-class JSON serializer and are
 * parsed back into a loose JSON object for the success response. The record count is sent as
 * returned.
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
    /// This prefix differs from BOQConsumption's, so the shared action name GetTotalRecords maps to
    /// a separate URL here.
    /// </summary>
    [RoutePrefix("api/{namespace}/CoreRejection")]
    [CustomAuthorizationFilter]
    public class CoreRejectionRegisterController : ControllerBase

    {
        #region DLL Ref

        private ICoreRejectionRegisterServiceAsync _ICoreRejectionRegisterServiceAsync;
        #endregion
        public CoreRejectionRegisterController(ICoreRejectionRegisterServiceAsync
            coreRejectionRegisterServiceAsync) : base()
        {
            _ICoreRejectionRegisterServiceAsync = coreRejectionRegisterServiceAsync;

        }
        [HttpPost]
        [Route("GetCoreRejectionDetails")]
        public async Task<HttpResponseMessage> GetCoreRejectionDetails([FromBody]CoreProductionRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICoreRejectionRegisterServiceAsync.GetCoreRejectionDetails(obj).ConfigureAwait(false);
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
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody]CoreProductionRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICoreRejectionRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                // The result is typed as Object here, so whatever the service returns is passed
                // through without conversion or the JSON round trip.
                return GetHttpResponse<Object>(ResponseStatus.Success
                    ,
                    response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCoreRejectionDetailsDownload")]
        public async Task<HttpResponseMessage> GetCoreRejectionDetailsDownload([FromBody]CoreProductionRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICoreRejectionRegisterServiceAsync.GetCoreRejectionDetailsDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success,
                    JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
