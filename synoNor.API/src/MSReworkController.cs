/*
 * Exposes machine shop rework operations as authorized POST endpoints under
 * api/{namespace}/MSRework. Each action passes its bound request body unchanged to the injected
 * rework service and wraps the result with the base controller's GetHttpResponse at
 * ResponseStatus.Normal. Most actions first turn the result into a JSON string with
 * SerializeToJsonDefaultHeaderName and parse it back with JsonConvert.DeserializeObject.
 * GetTotalrecords, GetProcessPerformHeatDetail, GeteditlogProcessPerform and
 * CheckStockForDeleteAndDeleteProcessPerformAsync hand the raw result over instead. The only
 * shared state is the service reference set in the constructor, and no action needs another to be
 * called first.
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
    /// <summary>
    /// The {namespace} segment is a route parameter that no action binds, because every action
    /// takes only its body. The class-level authorization filter runs before each action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/MSRework")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class MSReworkController : ControllerBase
    {

        /// <summary>
        /// The rework service used by every endpoint; it is assigned only in the constructor.
        /// </summary>
        private IMSReworkServiceAsync _IMSReworkServiceAsync;

        /// <summary>
        /// Receives the service from whatever dependency resolver builds the controller for each
        /// request.
        /// </summary>
        public MSReworkController(IMSReworkServiceAsync MSReworkService)
        {
            _IMSReworkServiceAsync = MSReworkService;
        }


        [HttpPost]
        [Route("GetHeatCode_ProcessPerform_Register")]

        public async Task<HttpResponseMessage> GetHeatCode_ProcessPerform_Register([FromBody] MachineShopReworkRequestContext obj)
        {
            try
            {
                // obj is forwarded exactly as bound. When the body is missing or cannot be bound,
                // Web API supplies null, and nothing here checks for it, so the service receives
                // that null.
                var response = await _IMSReworkServiceAsync.GetHeatCode_ProcessPerform_Register(obj).ConfigureAwait(false);

                // The result makes a round trip through a JSON string. DeserializeObject has no
                // target type here, so it returns a Newtonsoft JToken tree, such as a JObject for
                // an object or a JArray for a list. GetHttpResponse therefore receives data
                // already in the shape the base helper wrote, not the service's typed object.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // The caught exception is thrown again, so any service failure leaves the action
                // as an exception instead of becoming a Normal response.
                throw ex;
            }
        }





        [HttpPost]
        [Route("GetDataMsRework")]

        public async Task<HttpResponseMessage> GetDataMsRework([FromBody]MachineShopReworkRequestContext obj)
        {
            try
            {
                var response = await _IMSReworkServiceAsync.GetDataMsRework(obj).ConfigureAwait(false);

                // This uses the same serialize-then-parse step as the register endpoint, so this
                // data comes out in the helper's JSON form.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        [HttpPost]
        [Route("GetTotalrecords")]

        public async Task<HttpResponseMessage> GetTotalrecords([FromBody]MachineShopReworkRequestContext obj)
        {
            try
            {
                var response = await _IMSReworkServiceAsync.GetTotalrecords(obj).ConfigureAwait(false);

                // The count goes to GetHttpResponse untouched, so GetHttpResponse alone shapes
                // this body, not the helper that the data endpoints use.
                return GetHttpResponse(ResponseStatus.Normal,response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        [HttpPost]
        [Route("GetProcessPerformDataForDownload")]

        public async Task<HttpResponseMessage> GetProcessPerformDataForDownload([FromBody]MachineShopReworkRequestContext obj)
        {
            try
            { 
                // The download data is returned as JSON like the other lists. Any file formatting
                // is left to the caller, because this action produces no file itself.
                var response = await _IMSReworkServiceAsync.GetProcessPerformDataForDownload(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }





        [HttpPost]
        [Route("GetHeatSwapDetail")]
        public async Task<HttpResponseMessage> GetHeatSwapDetail([FromBody] MachineShopReworkRequestContext obj)
        {
            try
            {
                // Heat swap details follow the same pass-through and JSON round-trip path as the
                // other lookups.
                var response = await _IMSReworkServiceAsync.GetHeatSwapDetail(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }






        [HttpPost]
        [Route("GetProcessPerformHeatDetail")]
        public async Task<HttpResponseMessage> GetProcessPerformHeatDetail([FromBody]MachineShopReworkRequestContext obj)
        {
            try
            {
                var response = await _IMSReworkServiceAsync.GetProcessPerformHeatDetail(obj).ConfigureAwait(false);

                // This result is returned raw, without the helper round trip. Changing it to match
                // the other lookups would change the JSON clients receive.
                return GetHttpResponse(ResponseStatus.Normal, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }





        [HttpPost]
        [Route("GeteditlogProcessPerform")]

        public async Task<HttpResponseMessage> GeteditlogProcessPerform([FromBody]MachineShopReworkRequestContext obj)
        {
            try
            {
                var response = await _IMSReworkServiceAsync.GeteditlogProcessPerform(obj).ConfigureAwait(false);

                // The edit log is returned raw here, while the machine shop controller's edit-log
                // action passes its result through the helper. The two edit-log responses can
                // therefore be shaped differently.
                return GetHttpResponse(ResponseStatus.Normal, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        [HttpPost]
        [Route("GetProcessPerformHeatCode")]
        public async Task<HttpResponseMessage> GetProcessPerformHeatCode([FromBody]MachineShopReworkRequestContext obj)
        {
            try
            {
                var response = await _IMSReworkServiceAsync.GetProcessPerformHeatCode(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("ProcessPerformTransferStock")]
        public async Task<HttpResponseMessage> ProcessPerformTransferStock([FromBody]MachineShopReworkRequestContext obj)
        {
            try
            {
                // The stock transfer is forwarded like the reads. The controller adds no
                // validation, so any checks on the transfer happen inside the service.
                var response = await _IMSReworkServiceAsync.ProcessPerformTransferStock(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("CheckProcessPerformProcessType")]
        public async Task<HttpResponseMessage> CheckProcessPerformProcessType([FromBody]MachineShopReworkRequestContext obj)
        {
            try
            {
                // The process-type check is only relayed. Its outcome is whatever the service
                // returns, still reported with ResponseStatus.Normal.
                var response = await _IMSReworkServiceAsync.CheckProcessPerformProcessType(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("FetchUserNameasync")]
        public async Task<HttpResponseMessage> FetchUserNameasync([FromBody] MachineShopReworkRequestContext obj)
        {
            try
            {
                // The user-name lookup receives the same request context as the other actions, so
                // the service reads whichever fields it needs from it.
                var response = await _IMSReworkServiceAsync.FetchUserNameasync(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("GetConsumptionAsync")]
        public async Task<HttpResponseMessage> GetConsumptionAsync([FromBody] MachineShopReworkRequestContext obj)
        {
            try
            {
                // Consumption data goes through the helper round trip before it is returned.
                var response = await _IMSReworkServiceAsync.GetConsumptionAsync(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("CheckStockForDeleteAndDeleteProcessPerformAsync")]
        public async Task<HttpResponseMessage> CheckStockForDeleteAndDeleteProcessPerformAsync([FromBody] MachineShopReworkRequestContext obj)
        {
            try
            {
                // Checking and deleting happen in one service call. The controller returns the
                // service's result without inspecting it, so a refused delete still comes back
                // with ResponseStatus.Normal unless the service throws.
                var response = await _IMSReworkServiceAsync.CheckStockForDeleteAndDeleteProcessPerformAsync(obj).ConfigureAwait(false);
               
                return GetHttpResponse(ResponseStatus.Normal, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
