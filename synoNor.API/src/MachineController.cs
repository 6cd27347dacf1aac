/*
 * Exposes machine shop lookups and reports as authorized Web API actions, each forwarding to the
 * injected machine service and wrapping the result with GetHttpResponse. The three Fetch_ GET
 * actions take no input. Every POST action except GetMachineNameForMachineShop passes its whole
 * request model to the service. Four report actions round-trip their result through
 * SerializeToJsonDefaultHeaderName and an untyped Newtonsoft parse, while the rest return the
 * service object directly; exceptions are rethrown unchanged.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Common.Models;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.API.CustomAuthorization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every action is reached under api/{namespace}/Machine and passes through the class-level
    /// authorization filter before it runs.
    /// </summary>
    [RoutePrefix("api/{namespace}/Machine")]
    [CustomAuthorizationFilter]
    public class MachineController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor; every action in this class calls through this field.
        /// </summary>
        IMachineServiceAsync _MachineService;
        public MachineController(IMachineServiceAsync MachineService)
        {
            //Initialization
            this._MachineService = MachineService;
        }

        #region API Methods
        /// <summary>
        /// To fetch Machine Name for Machine Shop
        /// </summary>
        [HttpPost]
        [Route("GetMachineNameForMachineShop")]
        public async Task<HttpResponseMessage> GetMachineNameForMachineShop([FromBody]GetMachineDetail getMachineDetail)
        {
            try
            {
                // Only MachineId, DepartmentCode and EntityId are read from the body. A null body
                // throws on the first property read, and the catch rethrows that exception.
                var response = await _MachineService.GetMachineNameForMachineShop(getMachineDetail.MachineId, getMachineDetail.DepartmentCode, getMachineDetail.EntityId).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetch_BreakReason
        /// </summary>
        [HttpGet]
        [Route("Fetch_BreakReason")]
        public async Task<HttpResponseMessage> Fetch_BreakReason()
        {
            try
            {
                // A GET with no parameters, so the result depends only on the service and not on
                // any request data.
                var response = await _MachineService.Fetch_BreakReason().ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetch_MaintenanceReason
        /// </summary>
        [HttpGet]
        [Route("Fetch_MaintenanceReason")]
        public async Task<HttpResponseMessage> Fetch_MaintenanceReason()
        {
            try
            {
                // Follows the same pattern as Fetch_BreakReason: no input, and the service result
                // is returned as it is with ResponseStatus.Ok.
                var response = await _MachineService.Fetch_MaintenanceReason().ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetch_MachineTool
        /// </summary>
        [HttpGet]
        [Route("Fetch_MachineTool")]
        public async Task<HttpResponseMessage> Fetch_MachineTool()
        {
            try
            {
                var response = await _MachineService.Fetch_MachineTool().ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetMachineIdealTimeReport
        /// </summary>
        [HttpPost]
        [Route("GetMachineIdealTimeReport")]
        public async Task<HttpResponseMessage> GetMachineIdealTimeReport([FromBody]GetMachineIdealTimeReport getMachineIdealTimeReport)
        {
            try
            {
                // The whole request model goes to the service unchanged, so a null body reaches
                // the service as null.
                var response = await _MachineService.GetMachineIdealTimeReport(getMachineIdealTimeReport).ConfigureAwait(false); 
                // Serializing and then parsing with the untyped JsonConvert.DeserializeObject
                // yields a JToken tree. The body sent back therefore has the names and shape
                // chosen by SerializeToJsonDefaultHeaderName rather than the default serialization
                // of the service's return type.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetMachineShopFilter
        /// </summary>
        [HttpPost]
        [Route("GetMachineShopFilter")]
        public async Task<HttpResponseMessage> GetMachineShopFilter([FromBody]GetMachineShopFilter getMachineShopFilter)
        {
            try
            {
                // Unlike the report actions around it, this one returns the service object
                // directly, without the JSON round trip.
                var response = await _MachineService.GetMachineShopFilter(getMachineShopFilter).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetMachineShopReport
        /// </summary>
        [HttpPost]
        [Route("GetMachineShopReport")]
        public async Task<HttpResponseMessage> GetMachineShopReport([FromBody]GetMachineShopReport getMachineShopReport)
        {
            try
            {
                // Also returned directly, so its field names follow however GetHttpResponse
                // serializes the service type.
                var response = await _MachineService.GetMachineShopReport(getMachineShopReport).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetMachiningConsumableReport
        /// </summary>
        [HttpPost]
        [Route("GetMachiningConsumableReport")]
        public async Task<HttpResponseMessage> GetMachiningConsumableReport([FromBody]GetMachiningConsumableReport getMachiningConsumableReport)
        {
            try
            {
                var response = await _MachineService.GetMachiningConsumableReport(getMachiningConsumableReport).ConfigureAwait(false);
                // Uses the same round trip as GetMachineIdealTimeReport.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetMachiningTargetVSActual
        /// </summary>
        [HttpPost]
        [Route("GetMachiningTargetVSActual")]
        public async Task<HttpResponseMessage> GetMachiningTargetVSActual([FromBody]GetMachiningTargetVSActual getMachiningTargetVSActual)
        {
            try
            {
                var response = await _MachineService.GetMachiningTargetVSActual(getMachiningTargetVSActual).ConfigureAwait(false);
                // Uses the same round trip as GetMachineIdealTimeReport, so this action and
                // ProductionTargetVSActual both return an untyped JSON body.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ProductionTargetVSActual
        /// </summary>
        [HttpPost]
        [Route("ProductionTargetVSActual")]
        public async Task<HttpResponseMessage> ProductionTargetVSActual([FromBody]GetMachiningTargetVSActual getMachiningTargetVSActual)
        {
            try
            {
                // Reuses the GetMachiningTargetVSActual request model but calls a separate service
                // method, so both routes accept the same body shape.
                var response = await _MachineService.ProductionTargetVSActual(getMachiningTargetVSActual).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetShift
        /// </summary>
        [HttpPost]
        [Route("GetShift")]
        public async Task<HttpResponseMessage> GetShiftForMachineShop(GetShift getShift)
        {
            // The route is GetShift rather than the method name, so clients post to
            // api/{namespace}/Machine/GetShift. The parameter has no [FromBody], but Web API reads
            // a complex-type parameter from the body by default.
            try
            {
                var response = await _MachineService.GetShiftForMachineShop(getShift).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
