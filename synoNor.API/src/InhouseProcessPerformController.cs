/*
 * Exposes in-house process operations as HTTP POST endpoints. Each action binds the JSON body to a
 * request object, awaits the service method of the same name on the injected
 * IInhouseProcessPerformService, and wraps the result with status OK through the base-class helper
 * GetHttpResponse. Most actions first turn the result into a string with
 * SerializeToJsonDefaultHeaderName and parse it back into an untyped Newtonsoft token tree;
 * GetCastingStock and GetCastingProcessWeight pass the service result on unchanged. The only
 * shared state is the service reference set in the constructor, so actions don't depend on each
 * other and can be called in any order.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Request;
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every route below starts with api, then a {namespace} placeholder segment, then
    /// InhouseProcessPerform, so GetShift is reached at api/{value}/InhouseProcessPerform/GetShift.
    /// Routing matches the placeholder, but no action here takes it as a parameter. The class-level
    /// authorization filter covers every action.
    /// </summary>
    [RoutePrefix("api/{namespace}/InhouseProcessPerform")]
    [CustomAuthorizationFilter]
    public class InhouseProcessPerformController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor and read by every action. The controller neither
        /// creates nor disposes the service, so its lifetime is decided by whatever constructs the
        /// controller.
        /// </summary>
        private IInhouseProcessPerformService _IInhouseProcessPerformService;

        /// <summary>
        /// The constructor does no null check, so a missing service shows up as a
        /// NullReferenceException on the first action call rather than at construction.
        /// </summary>
        public InhouseProcessPerformController(IInhouseProcessPerformService IInhouseProcessPerformService)
        {
            _IInhouseProcessPerformService = IInhouseProcessPerformService;
        }

        /// <summary>
        /// The body is bound with [FromBody]. Under Web API's default binding, a missing or
        /// unreadable body leaves obj null, and obj goes to the service without any check, here and
        /// in every other action.
        /// </summary>
        [HttpPost, Route("GetEquipmentNameCode")]
        public async Task<HttpResponseMessage> GetEquipmentNameCode([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) means the lines after this await may resume on a
                // thread-pool thread without the original request synchronization context.
                var response = await _IInhouseProcessPerformService.GetEquipmentNameCode(obj).ConfigureAwait(false);
                // The field names and structure written into this string are exactly what the next
                // line keeps.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<object> parses the string into a Newtonsoft JObject or JArray,
                // or a plain .NET value for a bare JSON scalar. The payload given to
                // GetHttpResponse therefore carries the names and shape of the string above, not
                // those of the service's result type. A JSON null literal yields a null payload.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // The catch adds no handling and only rethrows. Any failure in the service call or
                // the serialization leaves the action as an exception, so GetHttpResponse with OK
                // is reached only on success.
                throw ex;
            }
        }

        /// <summary>
        /// Same serialize-then-parse path as GetEquipmentNameCode; only the service method differs.
        /// </summary>
        [HttpPost, Route("GetCastingGradeprocessStock")]
        public async Task<HttpResponseMessage> GetCastingGradeprocessStock([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetCastingGradeprocessStock(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// One of the two actions that skip the JSON round trip.
        /// </summary>
        [HttpPost, Route("GetCastingStock")]
        public async Task<HttpResponseMessage> GetCastingStock([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetCastingStock(obj).ConfigureAwait(false);
                // The service's own result object goes straight to GetHttpResponse, so the names
                // the client sees depend on how that helper writes this type, not on
                // SerializeToJsonDefaultHeaderName.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards the whole request context to the service unchanged; the controller reads none
        /// of its fields.
        /// </summary>
        [HttpPost, Route("GetBatchDetails")]
        public async Task<HttpResponseMessage> GetBatchDetails([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetBatchDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetRejectionReworkProcess")]
        public async Task<HttpResponseMessage> GetRejectionReworkProcess([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetRejectionReworkProcess(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same call-and-wrap path; any filtering by the request's fields happens in the service,
        /// not here.
        /// </summary>
        [HttpPost, Route("GetShift")]
        public async Task<HttpResponseMessage> GetShift([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetShift(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Like GetCastingStock, this action returns the service result without the string round
        /// trip.
        /// </summary>
        [HttpPost, Route("GetCastingProcessWeight")]
        public async Task<HttpResponseMessage> GetCastingProcessWeight([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetCastingProcessWeight(obj).ConfigureAwait(false);
                // Output naming here follows GetHttpResponse's handling of the service type, so it
                // can be shaped differently from the round-tripped actions.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Whatever the service returns, including an empty or null result, is wrapped with status
        /// OK; the controller adds no not-found status.
        /// </summary>
        [HttpPost, Route("CheckPartAndReturnPart")]
        public async Task<HttpResponseMessage> CheckPartAndReturnPart([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.CheckPartAndReturnPart(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route is GetEarlierProcess, while the C# method and the service call are named
        /// GetRouteCardEarlierProcessDefaultInspection. Clients use the route, so renaming the
        /// method doesn't change the URL, but changing the Route attribute does.
        /// </summary>
        [HttpPost, Route("GetEarlierProcess")]
        public async Task<HttpResponseMessage> GetRouteCardEarlierProcessDefaultInspection([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetRouteCardEarlierProcessDefaultInspection(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Another case where the route, GetDetailsSelectedProcessAndHeat, differs from the method
        /// and service name GetAllCastingDetailsForSelectedProcessAndHeat.
        /// </summary>
        [HttpPost, Route("GetDetailsSelectedProcessAndHeat")]
        public async Task<HttpResponseMessage> GetAllCastingDetailsForSelectedProcessAndHeat([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetAllCastingDetailsForSelectedProcessAndHeat(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pipeline; the route and method names match here.
        /// </summary>
        [HttpPost, Route("GetShiftStartEndTime")]
        public async Task<HttpResponseMessage> GetShiftStartEndTime ([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetShiftStartEndTime(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same serialize-then-parse path; any exception from the service propagates through the
        /// catch below.
        /// </summary>
        [HttpPost, Route("GetDrawingNo")]
        public async Task<HttpResponseMessage> GetDrawingNo([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetDrawingNo(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Although named Set, it runs the same call-and-wrap path as the read actions. The
        /// controller keeps nothing from the call and returns whatever the service gives back with
        /// status OK.
        /// </summary>
        [HttpPost, Route("SetProcessTimeDuration")]
        public async Task<HttpResponseMessage> SetProcessTimeDuration([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.SetProcessTimeDuration(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pipeline as the other round-tripped actions, with the shared request context type
        /// as input.
        /// </summary>
        [HttpPost, Route("GetReason")]
        public async Task<HttpResponseMessage> GetReason([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetReason(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pipeline; the service result is re-parsed into a token tree before wrapping.
        /// </summary>
        [HttpPost, Route("GetSubProcess")]
        public async Task<HttpResponseMessage> GetSubProcess([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetSubProcess(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Same serialize-then-parse path, with the shared request context forwarded as is.
        /// </summary>
        [HttpPost, Route("GetFloorInventoryDet")]
        public async Task<HttpResponseMessage> GetFloorInventoryDet([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetFloorInventoryDet(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pipeline and same null-body behavior as the other actions.
        /// </summary>
        [HttpPost, Route("GetMSConsumptionBatchDet")]
        public async Task<HttpResponseMessage> GetMSConsumptionBatchDet([FromBody] InhouseProcessPerformRequestContext obj)
        {
            try
            {
                var response = await _IInhouseProcessPerformService.GetMSConsumptionBatchDet(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The only action whose body binds to DAL.Models.GetMachineShopEntry instead of
        /// InhouseProcessPerformRequestContext, so clients must send that type's properties.
        /// Properties the type lacks are dropped by the default JSON binding.
        /// </summary>
        [HttpPost, Route("CheckBookTime")]
        public async Task<HttpResponseMessage> CheckBookTime([FromBody] DAL.Models.GetMachineShopEntry obj)
        {
            try
            {
                // Awaited with ConfigureAwait(false) like the others, then serialized and
                // re-parsed before the OK response is built.
                var response = await _IInhouseProcessPerformService.CheckBookTime(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
