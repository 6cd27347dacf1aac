/*
 * Exposes machine shop process-perform operations under api/{namespace}/MachineShop. Each action
 * forwards its input to the injected IMachineShopAsync service and returns the result through
 * GetHttpResponse with ResponseStatus.Normal. GetProcessPerformProcess is a parameterless GET, and
 * every other action is a POST that reads its input from the body. Except for GetTotalrecords and
 * CheckStockForDeleteAndDeleteProcessPerformAsync, results are serialized by
 * SerializeToJsonDefaultHeaderName and parsed back into an untyped Newtonsoft object before they
 * are returned. The service field set in the constructor is the only state.
 */
using DAL.Models;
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
    /// The authorization filter covers every action in this class, including the GET.
    /// </summary>
    [RoutePrefix("api/{namespace}/MachineShop")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class MachineShopController : ControllerBase
    {

        /// <summary>
        /// The machine shop service shared by all actions; the constructor is the only code that
        /// writes it.
        /// </summary>
        private IMachineShopAsync _iMachineShopAsync;

        public MachineShopController(IMachineShopAsync _iMachineShopAsync)
        {
            // The parameter has the same name as the field, so this. is what makes the assignment
            // target the field; without it the parameter would be assigned to itself.
            this._iMachineShopAsync = _iMachineShopAsync;
        }



        [HttpGet]
        [Route("GetProcessPerformProcess")]

        public async Task<HttpResponseMessage> GetProcessPerformProcess()
        {
            try
            {
                // This is the only action with no request data. As a GET it can be called by URL
                // alone, subject to the class filter.
                var response = await _iMachineShopAsync.GetProcessPerformProcess().ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetProcessPerformDetail")]

        public async Task<HttpResponseMessage> GetProcessPerformDetail([FromBody]MachineShopRequestContext obj)
        {
            try
            {
                var response = await _iMachineShopAsync.GetProcessPerformDetail(obj).ConfigureAwait(false);

                // The detail result is serialized by the base helper and parsed back.
                // DeserializeObject with no type returns a JToken tree, so the body follows the
                // helper's JSON output.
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

        public async Task<HttpResponseMessage> GetTotalrecords([FromBody]MachineShopRequestContext obj)
        {
            try
            {
                var response = await _iMachineShopAsync.GetTotalrecords(obj).ConfigureAwait(false);

                // The count is passed to GetHttpResponse directly, with no helper round trip, just
                // as the rework controller's GetTotalrecords does.
                return GetHttpResponse(ResponseStatus.Normal,response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetProcessPerformDataForDownload")]

        public async Task<HttpResponseMessage> GetProcessPerformDataForDownload([FromBody]MachineShopRequestContext obj)
        {
            try
            {
                // Download rows come back as parsed JSON. Nothing here builds a file.
                var response = await _iMachineShopAsync.GetProcessPerformDataForDownload(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("GetHeatCode_MachineShop_Register")]

        public async Task<HttpResponseMessage> GetHeatCode_MachineShop_Register([FromBody] MachineShopRequestContext obj)
        {
            try
            {
                // Heat codes for the register go through the same round trip as the detail data.
                var response = await _iMachineShopAsync.GetHeatCode_MachineShop_Register(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        [HttpPost]
        [Route("GeteditlogMachineShop")]

        public async Task<HttpResponseMessage> GeteditlogMachineShop([FromBody]MachineShopRequestContext obj)
        {
            try
            {
                // Unlike the rework controller's edit-log action, this one passes its result
                // through the helper before returning it.
                var response = await _iMachineShopAsync.GeteditlogMachineShop(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetProcessPerformProcessDropDown")]

        public async Task<HttpResponseMessage> GetProcessPerformProcessDropDown([FromBody]MachineShopRequestContext obj)
        {
            try
            {
                // The drop-down options are taken from the posted context. The GET action above
                // returns process data without any input.
                var response = await _iMachineShopAsync.GetProcessPerformProcessDropDown(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }









        [HttpPost]
        [Route("GetMachineShopEditData")]

        public async Task<HttpResponseMessage> GetMachineShopEditData([FromBody]MachineShopRequestContext obj)
        {
            try
            {
                // Edit data goes through the helper round trip like the other lookups.
                var response = await _iMachineShopAsync.GetMachineShopEditData(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Normal, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        [HttpPost]
        [Route("GetItemBatchForEdit")]

        public async Task<HttpResponseMessage> GetItemBatchForEdit([FromBody] GetMachineShopEntry obj)
        {
            try
            {
                // This action alone binds a GetMachineShopEntry from DAL.Models, so clients send
                // that model's fields rather than a MachineShopRequestContext.
                var response = await _iMachineShopAsync.GetItemBatchForEdit(obj).ConfigureAwait(false);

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
                // This action binds the rework request type used by the MSRework endpoint of the
                // same name, yet it calls the machine shop service. Its result is returned raw, so
                // a refused delete still comes back with ResponseStatus.Normal unless the service
                // throws.
                var response = await _iMachineShopAsync.CheckStockForDeleteAndDeleteProcessPerformAsync(obj).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Normal, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
