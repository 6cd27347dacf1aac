/*
 * Provides pattern dimensional-inspection register queries over POST. Each action passes its
 * request object to the injected inspection service and returns the result inside a success
 * response from the base class. The pattern-code and GRN lookups, the master-detail list and its
 * download each serialize the service result with SerializeToJsonDefaultHeaderName and parse it
 * back into a dynamic Newtonsoft token. The total count is wrapped directly. The service reference
 * set in the constructor is the only shared state.
 */
using Newtonsoft.Json;
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Threading.Tasks;
using System.Web.Http;


namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} route value in the prefix is part of every action URL. The authorization
    /// filter on the class runs for each action.
    /// </summary>
    [RoutePrefix("api/{namespace}/PatternDimInspRegister")]
    [CustomAuthorizationFilter]
    public class PatternDimInspRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor. Every action calls through it, and nothing else writes to
        /// it.
        /// </summary>
        private IPatternDimInspRegisterServiceAsync _IPatternDimInspRegisterServiceAsync;

        public PatternDimInspRegisterController(IPatternDimInspRegisterServiceAsync IPatternDimInspRegisterServiceAsync)
        {
            this._IPatternDimInspRegisterServiceAsync = IPatternDimInspRegisterServiceAsync;

        }


        [HttpPost]
        [Route("GetALLPatternCode")]

        public async Task<System.Net.Http.HttpResponseMessage> GetALLPatternCode(PatternDimInspRegisterRequestContex obj)
        {
            try
            {

                var response = await _IPatternDimInspRegisterServiceAsync.GetALLPatternCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }



        [HttpPost]
        [Route("GetGRNNoForPatternInspection")]

        public async Task<System.Net.Http.HttpResponseMessage> GetGRNNoForPatternInspection(PatternDimInspRegisterRequestContex obj)
        {
            try
            {

                // ConfigureAwait(false) means the continuation need not return to the ASP.NET
                // request context, so later steps should not use HttpContext.Current.
                var response = await _IPatternDimInspRegisterServiceAsync.GetGRNNoForPatternInspection(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }




        [HttpPost]
        [Route("GetPatternodeFromGRN")]

        public async Task<System.Net.Http.HttpResponseMessage> GetPatternodeFromGRN(PatternDimInspRegisterRequestContex obj)
        {
            try
            {

                // The same request type carries the GRN input here, and the service returns the
                // matching pattern codes.
                var response = await _IPatternDimInspRegisterServiceAsync.GetPatternodeFromGRN(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }





        [HttpPost]
        [Route("GetPatternDimnInspMasterDetail")]
      
        public async Task<System.Net.Http.HttpResponseMessage> GetPatternDimnInspMasterDetail(PatternDimInspRegisterRequestContex obj)
        {
            try
            {

                var response = await _IPatternDimInspRegisterServiceAsync.GetPatternDimnInspMasterDetail(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // The JSON round trip hands GetHttpResponse a JObject or JArray rather than the
                // service's own result type.
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        [HttpPost]
        [Route("GetTotalPatternDimnInspMasterDetail")]
       
        public async Task<System.Net.Http.HttpResponseMessage> GetTotalPatternDimnInspMasterDetail([FromBody]PatternDimInspRegisterRequestContex obj)
        {
            try
            {
                var response = await _IPatternDimInspRegisterServiceAsync.GetTotalPatternDimnInspMasterDetail(obj).ConfigureAwait(false);
                // Only the count is passed through without serialization, so its response body
                // comes from the value exactly as returned.
                return GetHttpResponse(ResponseStatus.SUCCESS, response);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }




        [HttpPost]
        [Route("GetPatternDimnInspMasterDetailDownload")]

        public async Task<System.Net.Http.HttpResponseMessage> GetPatternDimnInspMasterDetailDownload(PatternDimInspRegisterRequestContex obj)
        {
            try
            {

                // Uses the same request type as the master-detail query. Which rows the download
                // contains is decided inside the service.
                var response = await _IPatternDimInspRegisterServiceAsync.GetPatternDimnInspMasterDetailDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                // Any exception is rethrown, so no failure response is formed in this controller.
                throw ex;
            }
        }



    }
}
