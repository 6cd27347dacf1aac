/*
 * Exposes casting master operations as Web API actions, all POST except one GET. Each action
 * passes its bound request body to the injected service and wraps the result with GetHttpResponse
 * under ResponseStatus.Success. Read actions first send the service result through
 * SerializeToJsonDefaultHeaderName and then back through JsonConvert.DeserializeObject<object>, so
 * the client gets a JSON token tree shaped by that serializer. Insert, update, delete and
 * validation actions hand the result over as returned. The only state is the service reference set
 * in the constructor, so calls need no order.
 */
using synoNor.Common;
using synoNor.Common.Models.Response;
using DAL.Models.Request;
using synoNor.Servicie.Interface;

using System.Net.Http;
using System.Threading.Tasks;
using System;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route template value that no action declares as a parameter, so
    /// it only has to be present in the request path. The class-level filter attribute below
    /// applies to every action in this controller.
    /// </summary>
    [System.Web.Http.RoutePrefix("api/{namespace}/CastingMaster")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class CastingMasterController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and read by every action; it is the only state the
        /// controller keeps between the lines of any request.
        /// </summary>
        private readonly ICastingMasterServiceAsync _ICastingMasterServiceAsync;

        /// <summary>
        /// No null check is made here, so a null service would only fail when an action first calls
        /// it.
        /// </summary>
        public CastingMasterController(ICastingMasterServiceAsync iCastingMasterServiceAsync)
        {
            _ICastingMasterServiceAsync = iCastingMasterServiceAsync;
        }

        /// <summary>
        /// The JSON body is bound into CastingMasterRequestContext; which of its fields matter is
        /// decided by the service. If the body is missing, Web API binds null for this complex
        /// parameter, and that null is passed on unchanged.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("FetchMetalNameFromMetalType")]
        public async Task<HttpResponseMessage> FetchMetalNameFromMetalTypeAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume off the request's
                // synchronization context; the code after the await uses only locals and
                // base-class helpers.
                var response = await _ICastingMasterServiceAsync.FetchMetalNameFromMetalTypeAsync(obj)
                    .ConfigureAwait(false);

                // Serializing and then parsing back with DeserializeObject<object> yields a
                // JObject, JArray or JValue. GetHttpResponse therefore receives a token tree whose
                // property names are exactly those the base serializer wrote, not the service's
                // typed result.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                // Success is passed whenever the service returns; no outcome is inspected here.
                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing leaves all error handling to the Web API pipeline, so this action
                // never builds a failure response itself.
                throw ex;
            }
        }

        /// <summary>
        /// Same round trip through JSON as the metal-name lookup, so the client sees the
        /// serializer's naming for component rows.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("FetchComponent")]
        public async Task<HttpResponseMessage> FetchComponentAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.FetchComponentAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The service result goes straight to GetHttpResponse with Success, so an invalid code
        /// still returns a Success response; the verdict travels only in the payload.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("IsValidCastingCode")]
        public async Task<HttpResponseMessage> IsValidCastingCodeAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.IsValidCastingCodeAsync(obj)
                    .ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Separate from the plain validity check so the service can apply its update rules to the
        /// same request type; the response handling is identical to IsValidCastingCode.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("IsValidCastingCodeForUpdate")]
        public async Task<HttpResponseMessage> IsValidCastingCodeForUpdate(
           [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.IsValidCastingCodeForUpdate(obj)
                    .ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The insert result is not reshaped through JSON, so GetHttpResponse receives the
        /// service's own return type as is.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("InsertCastingMaster")]
        public async Task<HttpResponseMessage> InsertCastingMasterAsync(
          [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.InsertCastingMasterAsync(obj)
                    .ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update follows the insert pattern: body forwarded unchanged, result returned directly
        /// under Success.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("UpdateCastingMaster")]
        public async Task<HttpResponseMessage> UpdateCastingMasterAsync(
        [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.UpdateCastingMasterAsync(obj)
                    .ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Only the service decides which fields of the request context are used to change the
        /// gross weight; this action adds no checks of its own.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("UpdateGrossWeight")]
        public async Task<HttpResponseMessage> UpdateGrossWeightAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.UpdateGrossWeightAsync(obj)
                    .ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the JSON round trip like the other fetch actions, so the payload shape is set by
        /// SerializeToJsonDefaultHeaderName.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("FetchComponentCode")]
        public async Task<HttpResponseMessage> FetchComponentCodeAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.FetchComponentCodeAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Component details are returned as a parsed JSON tree, matching FetchComponent and
        /// FetchComponentCode.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("FetchComponentDetails")]
        public async Task<HttpResponseMessage> FetchComponentDetailsAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.FetchComponentDetailsAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Insert of component details returns the service result without any reshaping.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("InsertComponentDetails")]
        public async Task<HttpResponseMessage> InsertComponentDetailsAsync(
        [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.InsertComponentDetailsAsync(obj)
                    .ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same direct pass-through as InsertComponentDetails; any rejection by the service arrives
        /// as an exception, not a status.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("UpdateComponentDetails")]
        public async Task<HttpResponseMessage> UpdateComponentDetailsAsync(
        [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.UpdateComponentDetailsAsync(obj)
                    .ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Deletion is a POST with the full request context as body, so the service picks the
        /// identifying fields from it.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("DeleteComponentDetails")]
        public async Task<HttpResponseMessage> DeleteComponentDetailsAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.DeleteComponentDetailsAsync(obj)
                    .ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The only GET action and the only one with no request body, so the service call takes no
        /// arguments and the route must be called with GET.
        /// </summary>
        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("GetLedgerMaster")]
        public async Task<HttpResponseMessage> GetLedgerMasterAsync()
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.GetLedgerMasterAsync()
                    .ConfigureAwait(false);

                // The ledger list gets the same serialize-then-parse treatment as the other read
                // actions.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The body is still a CastingMasterRequestContext, but only two of its fields are used.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("CheckCastingPartFurtherUsed")]
        public async Task<HttpResponseMessage> CheckCastingPartFurtherUsed(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                // PartId and CastingId are read off the body here, so a missing body throws before
                // the service runs, unlike the other actions, which pass a null request on.
                var response = await _ICastingMasterServiceAsync.CheckCastingPartFurtherUsed(obj.PartId, obj.CastingId)
                    .ConfigureAwait(false);

                // The check result is returned directly, so the client reads the answer from the
                // payload rather than from the status.
                return GetHttpResponse(ResponseStatus.Success,
                     response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Casting details follow the read pattern: service result, JSON text, parsed tree, Success
        /// response.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("GetCastingDetails")]
        public async Task<HttpResponseMessage> GetCastingDetailsAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.GetCastingDetailsAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }        

        /// <summary>
        /// Metal grades are fetched with the same request context and returned through the JSON
        /// round trip.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("GetCastingMetalGrades")]
        public async Task<HttpResponseMessage> GetCastingMetalGradesAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.GetCastingMetalGradesAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Process data is returned as a parsed token tree, like every other Get action here except
        /// the ledger, which differs only in taking no body.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("GetProcess")]
        public async Task<HttpResponseMessage> GetProcessAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.GetProcessAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Specification lookups are forwarded unchanged; filtering, if any, is up to the service.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("GetSpecification")]
        public async Task<HttpResponseMessage> GetSpecificationAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.GetSpecificationAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Part detail results take the same serialize and parse path before reaching
        /// GetHttpResponse.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("GetPartDetail")]
        public async Task<HttpResponseMessage> GetPartDetailAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.GetPartDetailAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Whatever the service returns for image files is serialized to JSON text and parsed back
        /// like the rest, so its shape in the reply is fixed by the base serializer.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("GetFetchImageFiles")]
        public async Task<HttpResponseMessage> GetFetchImageFilesAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.GetFetchImageFilesAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Process and route card data come back in one service call and one JSON tree.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("GetProcessAndRouteCard")]
        public async Task<HttpResponseMessage> GetProcessAndRouteCardAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.GetProcessAndRouteCardAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The drawing number lookup uses the shared request type and the same JSON round trip.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("GetDrawingNo")]
        public async Task<HttpResponseMessage> GetDrawingNoAsync(
           [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.GetDrawingNoAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Customer pattern mappings are returned through the same serialize-then-parse path as the
        /// other lookups.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("GetCustomerPatternMapping")]
        public async Task<HttpResponseMessage> GetCustomerPatternMappingAsync(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.GetCustomerPatternMappingAsync(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// The route name differs from the method name; clients address this action only by the
        /// FetchCodeName route.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("FetchCodeName")]
        public async Task<HttpResponseMessage> Fetch_Code_Name_With_Filters(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.Fetch_Code_Name_With_Filters(obj)
                    .ConfigureAwait(false);

                // The JSON round trip applies here too, so filtered code and name rows reach the
                // client as a token tree.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// As with FetchCodeName, the route and method names differ, and only the route is visible
        /// to callers.
        /// </summary>
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("FetchCustomerName")]
        public async Task<HttpResponseMessage> Fetch_Customer_Name_With_Filters(
            [System.Web.Http.FromBody] CastingMasterRequestContext obj)
        {
            try
            {
                var response = await _ICastingMasterServiceAsync.Fetch_Customer_Name_With_Filters(obj)
                    .ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.Success,
                    Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrown like every other action, so a failing customer-name lookup never yields
                // a Success response.
                throw ex;
            }
        }

    }
}
