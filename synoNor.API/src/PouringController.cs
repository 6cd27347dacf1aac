/*
 * Exposes the pouring endpoints as a Web API controller, where each action binds a JSON body,
 * calls one method on the injected pouring service and wraps whatever comes back in an OK response
 * through the inherited GetHttpResponse helper. The actions return results in three ways. The
 * earliest ones assign the service result to a typed local and pass it straight on. Most later
 * ones cast the result to a task of dynamic rows, turn the rows into a JSON string with
 * SerializeToJsonDefaultHeaderName and parse that string back into an untyped object before
 * responding. The rest pass the awaited result on as object with no conversion. The controller
 * keeps no state of its own beyond the service reference, so the actions do not need to be called
 * in any set order.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using synoNor.Common.Helper;
using System.Web;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;
using synoNor.Common.Models.Request;
using DAL.Models.Request;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter that every URL must fill in; none of the
    /// actions takes it as an argument. The authorization filter is declared on the class, so it
    /// applies to every action below, including the single GET endpoint.
    /// </summary>
    [RoutePrefix("api/{namespace}/Pouring")]
    [CustomAuthorizationFilter()]
    public class PouringController : ControllerBase
    {
        /// <summary>
        /// Holds the only dependency, which every action uses. It is set once in the constructor
        /// and never reassigned, so all requests handled by one controller instance go to the same
        /// service object.
        /// </summary>
        private IPouringServiceAsync _PouringService;

        /// <summary>
        /// Receives the service from whatever dependency resolver the API is set up with. The
        /// controller cannot be created without it, and no action works if it is null.
        /// </summary>
        public PouringController(IPouringServiceAsync PouringService)
        {
            _PouringService = PouringService;
        }

        /// <summary>
        /// Returns the production batches for the entity and plant given in a dashboard-style
        /// request body. Only EntityID and PlantId are read from that body, so any other fields the
        /// client sends make no difference here.
        /// </summary>
        [HttpPost]
        [Route("FetchProductionbatchno")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchProductionbatchno([FromBody]GetDashboardData getdashboarddata)
        {
            try
            {
                // If the body is missing or cannot be bound, getdashboarddata is null and reading
                // EntityID throws before the service is reached. The exception then goes through
                // the catch below like any service failure. ConfigureAwait(false) lets the code
                // after the await run without the request's synchronization context, so
                // HttpContext.Current should not be relied on after this point.
                var test = await this._PouringService.FetchProductionbatchno(getdashboarddata.EntityID, getdashboarddata.PlantId).ConfigureAwait(false);
                // Storing the result in a local with an explicit type means the type
                // GetHttpResponse is inferred with comes from this declaration and not from
                // whatever the service returns. Changing the service's return type must keep it
                // implicitly convertible to this element type, or this line stops compiling.
                IEnumerable<synoNor.Common.Models.Response.ProductionBatch> response = test;
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                // The exception is rethrown unchanged, so a failure never turns into an OK
                // response. It propagates out of the action for the Web API pipeline to handle.
                throw ex;
            }
        }

        /// <summary>
        /// Returns a single entry number as a string, built from the entity, financial month and
        /// production date in the request body.
        /// </summary>
        [HttpPost]
        [Route("GetEntryNo")]
        public async Task<System.Net.Http.HttpResponseMessage> GetEntryNo([FromBody]synoNor.Common.Models.Request.GetEntryNo getEntryNo)
        {
            try
            {
                // The fourth argument is always the constant 0, never a value from the request, so
                // clients cannot change it through this endpoint.
                var test = await this._PouringService.GetEntryNo(getEntryNo.EntityId, getEntryNo.FinancialMonth, getEntryNo.ProductionDate, 0).ConfigureAwait(false);
                string response = test;
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists mold types and their available molds for a batch, pattern and casting. The first
        /// service argument is always the constant 0, and the other four come from the body in the
        /// order entity, batch, pattern, casting. Swapping the order of those ids on either side
        /// would still compile if they share a type, so keep it matched to the service signature.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldTypeAndAvailableMold")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchMoldTypeAndAvailableMold([FromBody]GetGetMoldType getGetMoldType)
        {
            try
            {
                var test = await this._PouringService.FetchMoldTypeAndAvailableMold(0, getGetMoldType.EntityID, getGetMoldType.BatchId, getGetMoldType.PatternId,
                    getGetMoldType.CastingId).ConfigureAwait(false);
                IEnumerable<synoNor.Common.Models.Response.SetMoldType> response = test;
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This action reuses the mold-type request model as its body, but only MetalId and
        /// EntityID are read from it. Unlike most actions here it returns one SetMetalDetail object
        /// and not a list.
        /// </summary>
        [HttpPost]
        [Route("GetMetalGradeFromMetalId")]
        public async Task<System.Net.Http.HttpResponseMessage> GetMetalGradeFromMetalId([FromBody]GetGetMoldType getMetalGrade)
        {
            try
            {
                // The arguments go in as metal id first and entity id second, which is the reverse
                // of the entity-first order most other calls in this class use.
                var test = await this._PouringService.GetMetalGradeFromMetalId(getMetalGrade.MetalId, getMetalGrade.EntityID).ConfigureAwait(false);
                SetMetalDetail response = test;
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads only BatchId from the body. This C# method shares its name with the action on the
        /// GetBatchWisePorductionDetailWeb route; attribute routing tells them apart by route
        /// template, and they also take different body types.
        /// </summary>
        [HttpPost]
        [Route("GetBatchWisePorductionDetail")]
        public async Task<System.Net.Http.HttpResponseMessage> GetBatchWisePorductionDetail([FromBody]GetGetMoldType getGetMoldType)
        {
            try
            {
                var test = await this._PouringService.GetBatchWisePorductionDetail(getGetMoldType.BatchId).ConfigureAwait(false);
                IEnumerable<SetProductionDetails> response = test;
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches cavities for a batch, mold type, metal and casting. The first argument is always
        /// 0, and EntityID is not passed even though the body model carries it.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldCavity")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchMoldCavity([FromBody]GetGetMoldType getGetMoldCavity)
        {
            try
            {
                // A request body that omits any of these ids leaves that property at its default
                // value once bound, and that default is what the service receives.
                var test = await this._PouringService.FetchMoldCavity(0, getGetMoldCavity.BatchId, getGetMoldCavity.MoldTypeId, getGetMoldCavity.MetalId, getGetMoldCavity.CastingId).ConfigureAwait(false);
                IEnumerable<SetMoldCavity> response = test;
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up castings in the casting master by id and name within an entity. The request can
        /// carry both an id and a name, and both are handed on to the service as given.
        /// </summary>
        [HttpPost]
        [Route("FetchCastingFromCastingMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchCastingFromCastingMaster([FromBody]GetGetMoldType getCastingDetail)
        {
            try
            {
                var test = await this._PouringService.FetchCastingFromCastingMaster(getCastingDetail.CastingId, getCastingDetail.CastingName, getCastingDetail.EntityID).ConfigureAwait(false);
                IEnumerable<SetCastingDetailFromMaster> response = test;
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the string-typed CastingIdString and PatternIdString rather than numeric ids, so
        /// the client can send values in whatever text form the service expects. Together with
        /// BatchId, these three values make up everything the service receives.
        /// </summary>
        [HttpPost]
        [Route("FetchCoreByCastingIdByPouring")]
        public async Task<System.Net.Http.HttpResponseMessage> FetchCoreByCastingIdByPouring([FromBody]GetGetCoreByCastingId getGetCoreByCastingId)
        {
            try
            {
                var test = await this._PouringService.FetchCoreByCastingIdByPouring(getGetCoreByCastingId.CastingIdString, getGetCoreByCastingId.PatternIdString, getGetCoreByCastingId.BatchId).ConfigureAwait(false);
                IEnumerable<SetCoreByCastingId> response = test;
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The first action of the dynamic-row kind: the whole body is passed to the service as one
        /// context object, and the rows come back through a serialize-then-parse round trip and not
        /// as typed objects.
        /// </summary>
        [HttpPost]
        [Route("GetCastingNameFromMetal")]
        public async Task<HttpResponseMessage> GetCastingNameFromMetal([FromBody]PouringRequestContext obj)
        {
            try
            {
                // The explicit cast must match the runtime type of the returned task exactly.
                // Task<T> is a class and cannot be covariant, so a service that returned a Task of
                // List<Row> would fail this cast at run time even though List<Row> is an
                // IEnumerable. A null body is passed through as a null context, and what happens
                // then depends on the service.
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetCastingNameFromMetal(obj)).ConfigureAwait(false);
                // Turns the rows into a JSON string with the inherited helper, which is the only
                // place where key naming for these responses is decided; the controller itself
                // never sets property names.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Json.NET's DeserializeObject<object> returns a token tree (a JArray for a JSON
                // array) and not typed objects. The response therefore carries exactly the keys
                // and values in the helper's string, whatever shape GetHttpResponse would have
                // given the raw rows.
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrown unchanged; each action below ends with the same catch, so any service
                // or cast failure reaches the pipeline instead of an OK response.
                throw ex;
            }

        }
        /// <summary>
        /// Same round trip as the casting-name action, with the same request context passed in
        /// whole and the casting codes as the rows.
        /// </summary>
        [HttpPost]
        [Route("GetCastingCodeFromMetal")]
        public async Task<HttpResponseMessage> GetCastingCodeFromMetal([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetCastingCodeFromMetal(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the service result as is, without the JSON round trip, so its serialized form
        /// depends only on GetHttpResponse.
        /// </summary>
        [HttpPost]
        [Route("GetPlantIdByType")]
        public async Task<HttpResponseMessage> GetPlantIdByType([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await _PouringService.GetPlantIdByType(obj).ConfigureAwait(false);

                // The explicit object type argument means GetHttpResponse is called without
                // compile-time knowledge of what the service returned, so changing the service's
                // return type does not break this call.
                return GetHttpResponse<object>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The URL ends in Web, but the C# name matches the batch-wise action above; renaming
        /// either method does not change its route, because the Route attribute fixes the URL.
        /// </summary>
        [HttpPost]
        [Route("GetBatchWisePorductionDetailWeb")]
        public async Task<HttpResponseMessage> GetBatchWisePorductionDetail([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetBatchWisePorductionDetail(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Furnace capacity rows go through the same cast and JSON round trip, so the service must
        /// return a task whose type is exactly the dynamic-row sequence.
        /// </summary>
        [HttpPost]
        [Route("GetFurnaceCapacityForProduction")]
        public async Task<HttpResponseMessage> GetFurnaceCapacityForProduction([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetFurnaceCapacityForProduction(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Pattern-wise mold rows; the whole request context goes to the service, and the
        /// controller never checks which of its fields the client filled in.
        /// </summary>
        [HttpPost]
        [Route("GetPatternWiseMold")]
        public async Task<HttpResponseMessage> GetPatternWiseMold([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetPatternWiseMold(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Differs from FetchMoldCavity above: this one takes the full request context and gives
        /// back untyped rows, while that one passes four explicit ids and a leading 0 and returns
        /// SetMoldCavity objects.
        /// </summary>
        [HttpPost]
        [Route("GetMoldCavity")]
        public async Task<HttpResponseMessage> GetMoldCavity([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetMoldCavity(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Core stock rows for the context; same cast, serialize and parse steps as the other
        /// dynamic-row actions.
        /// </summary>
        [HttpPost]
        [Route("GetCoreStockDetails")]
        public async Task<HttpResponseMessage> GetCoreStockDetails([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetCoreStockDetails(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// BOQ stock rows; if the service's task has any other result type, the cast throws at run
        /// time and the catch rethrows it.
        /// </summary>
        [HttpPost]
        [Route("GetBOQStockDetails")]
        public async Task<HttpResponseMessage> GetBOQStockDetails([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetBOQStockDetails(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Even though the name suggests a write, this action follows the read-shaped path: it
        /// expects rows back and returns them after the JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("SetCalculation")]
        public async Task<HttpResponseMessage> SetCalculation([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.SetCalculation(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the entry to the service and returns its result as is. The controller itself does
        /// not validate the context, so any check on the entry is left to the service.
        /// </summary>
        [HttpPost]
        [Route("InsertPouringEntry")]
        public async Task<HttpResponseMessage> InsertPouringEntry([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await _PouringService.InsertPouringEntry(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The heat-code check result goes back unchanged, with no cast and no JSON round trip, so
        /// the client sees whatever value the service produced.
        /// </summary>
        [HttpPost]
        [Route("CheckHeatCode")]
        public async Task<HttpResponseMessage> CheckHeatCode([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await _PouringService.CheckHeatCode(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Casts the result to dynamic rows like the round-trip actions but then skips
        /// SerializeToJsonDefaultHeaderName. Keys in this response therefore come from
        /// GetHttpResponse's own serialization of the rows, and may differ from the helper-based
        /// ones.
        /// </summary>
        [HttpPost]
        [Route("GetMoldProductionEntryList")]
        public async Task<HttpResponseMessage> GetMoldProductionEntryList([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetMoldProductionEntryList(obj)).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Charge-name rows for the context, returned through the helper's JSON string and parsed
        /// back.
        /// </summary>
        [HttpPost]
        [Route("GetChargeNameRecord")]
        public async Task<HttpResponseMessage> GetChargeNameRecord([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetChargeNameRecord(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// RR edit-quantity data for melting and pouring; the same dynamic-row path, keyed by
        /// whatever the client puts in the context.
        /// </summary>
        [HttpPost]
        [Route("GetDataForRREditQtyMeltingPouring")]
        public async Task<HttpResponseMessage> GetDataForRREditQtyMeltingPouring([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetDataForRREditQtyMeltingPouring(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The only dynamic-row action whose service call takes a second argument drawn from the
        /// body.
        /// </summary>
        [HttpPost]
        [Route("GetCustomerOrderdetailsPouringForMelting")]
        public async Task<HttpResponseMessage> GetCustomerOrderdetailsPouringForMelting([FromBody]PouringRequestContext obj)
        {
            try
            {
                // PrintOrderNo is read from the context and also passed separately, so the service
                // receives it twice: once inside obj and once as its own parameter.
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetCustomerOrderdetailsPouringForMelting(obj, obj.PrintOrderNo)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Test-bar rows for a casting; the context is handed on whole, and the casting id is not
        /// pulled out here.
        /// </summary>
        [HttpPost]
        [Route("GetIsTestBarByCastingId")]
        public async Task<HttpResponseMessage> GetIsTestBarByCastingId([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetIsTestBarByCastingId(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route has no Async suffix, but the service method it calls does; the route text and
        /// the service name are independent.
        /// </summary>
        [HttpPost]
        [Route("FetchRRValueForMeltingPouring")]
        public async Task<HttpResponseMessage> FetchRRValueForMeltingPouring([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchRRValueForMeltingPouringAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Edit data for sand pouring, returned through the serialize-and-parse step so the keys
        /// match the helper's naming.
        /// </summary>
        [HttpPost]
        [Route("FetchProductionEditDataSandPouringForMelting")]
        public async Task<HttpResponseMessage> FetchProductionEditDataSandPouringForMelting([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchProductionEditDataSandPouringForMeltingAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Heat-code history for editing, again returned as a parsed token tree rather than typed
        /// rows.
        /// </summary>
        [HttpPost]
        [Route("FetchHeatCodeHistoryEdit")]
        public async Task<HttpResponseMessage> FetchHeatCodeHistoryEdit([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchHeatCodeHistoryEditAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Ladle pour quantities for melting; cast, serialize and parse as above.
        /// </summary>
        [HttpPost]
        [Route("FetchPourQtyLaddlePouringForMelting")]
        public async Task<HttpResponseMessage> FetchPourQtyLaddlePouringForMelting([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchPourQtyLaddlePouringForMeltingAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Ladle mapping rows; a null or wrongly typed task from the service fails at the cast or
        /// the await and is rethrown.
        /// </summary>
        [HttpPost]
        [Route("FetchPourQtyLaddleMapping")]
        public async Task<HttpResponseMessage> FetchPourQtyLaddleMapping([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchPourQtyLaddleMappingAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Mold-type details for edit by batch; the batch is expected inside the context, since no
        /// field is pulled out here.
        /// </summary>
        [HttpPost]
        [Route("FetchAllMoldTypeDetailForEditByBatchIdPouringForMelting")]
        public async Task<HttpResponseMessage> FetchAllMoldTypeDetailForEditByBatchIdPouringForMelting([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchAllMoldTypeDetailForEditByBatchIdPouringForMeltingAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// BOQ detail rows. FetchBOQByCastingIDAsync below also returns BOQ rows, but it goes
        /// through its own service method.
        /// </summary>
        [HttpPost]
        [Route("FetchBOQDetail")]
        public async Task<HttpResponseMessage> FetchBOQDetail([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchBOQDetailAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Core detail rows for melting, handled the same way as the other Fetch actions.
        /// </summary>
        [HttpPost]
        [Route("FetchCoreDetailPouringForMelting")]
        public async Task<HttpResponseMessage> FetchCoreDetailPouringForMelting([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchCoreDetailPouringForMeltingAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Plan reasons for pouring, returned through the helper's JSON so that the key naming
        /// matches the other row endpoints.
        /// </summary>
        [HttpPost]
        [Route("FetchPouringPlanReason")]
        public async Task<HttpResponseMessage> FetchPouringPlanReason([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchPouringPlanReasonAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Edit-quantity data for RR, from a service method separate from the melting-and-pouring
        /// one on the GetDataForRREditQtyMeltingPouring route.
        /// </summary>
        [HttpPost]
        [Route("FetchDataForRREditQty")]
        public async Task<HttpResponseMessage> FetchDataForRREditQty([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchDataForRREditQtyAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Consumption batch rows; the same dynamic-row path as the surrounding actions.
        /// </summary>
        [HttpPost]
        [Route("FetchConsumptionBatchDetail")]
        public async Task<HttpResponseMessage> FetchConsumptionBatchDetail([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchConsumptionBatchDetailAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Consumption edit-quantity rows; the context goes through unchanged.
        /// </summary>
        [HttpPost]
        [Route("GetDataForConsumptionEditqty")]
        public async Task<HttpResponseMessage> GetDataForConsumptionEditqty([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetDataForConsumptionEditqty(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The service result is passed back without any conversion, so a non-row result such as a
        /// status value still works here, unlike in the cast-based actions.
        /// </summary>
        [HttpPost]
        [Route("CastingFurtherProcessDone")]
        public async Task<HttpResponseMessage> CastingFurtherProcessDone([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await _PouringService.CastingFurtherProcessDone(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The route keeps the Async suffix of the method name, so clients have to include it in
        /// the URL.
        /// </summary>
        [HttpPost]
        [Route("FetchBOQByCastingIDAsync")]
        public async Task<HttpResponseMessage> FetchBOQByCastingIDAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchBOQByCastingIDAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Cavity rows for editing, separate from both FetchMoldCavity and GetMoldCavity above.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldCavityForEditAsync")]
        public async Task<HttpResponseMessage> FetchMoldCavityForEditAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchMoldCavityForEditAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Planning records for pouring, returned after the JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("FetchPlanningRecordPouringAsync")]
        public async Task<HttpResponseMessage> FetchPlanningRecordPouringAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchPlanningRecordPouringAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Knockout mold-type ids, returned as parsed rows.
        /// </summary>
        [HttpPost]
        [Route("FetchKnockoutMoldTypeIdAsync")]
        public async Task<HttpResponseMessage> FetchKnockoutMoldTypeIdAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchKnockoutMoldTypeIdAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unlike FetchProductionbatchno at the top, this takes the whole context and returns
        /// untyped rows rather than ProductionBatch objects.
        /// </summary>
        [HttpPost]
        [Route("FetchProductionBatchNoAll")]
        public async Task<HttpResponseMessage> FetchProductionBatchNoAll([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchProductionBatchNoAll(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the service's answer as is, with no cast, so its shape is whatever the service
        /// method declares.
        /// </summary>
        [HttpPost]
        [Route("CheckPatternIsLooseOrNotAsync")]
        public async Task<HttpResponseMessage> CheckPatternIsLooseOrNotAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await _PouringService.CheckPatternIsLooseOrNotAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same request model as GetEntryNo, but it passes only the entity and financial month plus
        /// a constant 0 and ignores ProductionDate. It also casts to rows without the JSON round
        /// trip.
        /// </summary>
        [HttpPost]
        [Route("GetNewEntryNo")]
        public async Task<HttpResponseMessage> GetNewEntryNo([FromBody]synoNor.Common.Models.Request.GetEntryNo getEntryNo)
        {
            try
            {
                // The constant 0 is the third argument here, while in GetEntryNo it is the fourth,
                // because this service method takes one parameter fewer.
                var response = await ((Task<IEnumerable<dynamic>>)this._PouringService.GetNewEntryNo(getEntryNo.EntityId, getEntryNo.FinancialMonth, 0)).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The update result is returned unconverted. The controller adds no transaction or retry,
        /// so each call is one service invocation.
        /// </summary>
        [HttpPost]
        [Route("UpdateProductionSandPouringForMeltingAsync")]
        public async Task<HttpResponseMessage> UpdateProductionSandPouringForMeltingAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await _PouringService.UpdateProductionSandPouringForMeltingAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Planned cavity records; cast, serialize and parse as the other row actions do.
        /// </summary>
        [HttpPost]
        [Route("GetCavityRecordPlnAsync")]
        public async Task<HttpResponseMessage> GetCavityRecordPlnAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetCavityRecordPlnAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rows for filling up a planning record, returned after the round trip.
        /// </summary>
        [HttpPost]
        [Route("FillUpPlanningRecordAsync")]
        public async Task<HttpResponseMessage> FillUpPlanningRecordAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FillUpPlanningRecordAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the service result directly, so a scalar or an object both pass through without
        /// a cast.
        /// </summary>
        [HttpPost]
        [Route("Check_Diff")]
        public async Task<HttpResponseMessage> Check_Diff([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await _PouringService.Check_Diff(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Casting plan check rows. Unlike the Check actions that return results directly, this one
        /// needs the service to produce a task of dynamic rows.
        /// </summary>
        [HttpPost]
        [Route("CheckForCasting_Plan")]
        public async Task<HttpResponseMessage> CheckForCasting_Plan([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.CheckForCasting_Plan(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Goes through the same dynamic-row path, so the service is expected to return rows even
        /// for this call.
        /// </summary>
        [HttpPost]
        [Route("AddColumnInDtReasonMasterAsync")]
        public async Task<HttpResponseMessage> AddColumnInDtReasonMasterAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.AddColumnInDtReasonMasterAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Also expects rows back, and responds with the parsed JSON of whatever rows the service
        /// returns.
        /// </summary>
        [HttpPost]
        [Route("ResetReasonMasterAsync")]
        public async Task<HttpResponseMessage> ResetReasonMasterAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.ResetReasonMasterAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Mold data bound as per planning, returned as parsed rows.
        /// </summary>
        [HttpPost]
        [Route("BindMoldDataAsPlanning")]
        public async Task<HttpResponseMessage> BindMoldDataAsPlanning([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.BindMoldDataAsPlanning(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Planning-wise reason rows; the context passes through unchanged.
        /// </summary>
        [HttpPost]
        [Route("ManagePlanningWiseReason")]
        public async Task<HttpResponseMessage> ManagePlanningWiseReason([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.ManagePlanningWiseReason(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Pour quantities as per plan; the cast requires the exact dynamic-row task type.
        /// </summary>
        [HttpPost]
        [Route("ManagePourQuantityAsPerPlan")]
        public async Task<HttpResponseMessage> ManagePourQuantityAsPerPlan([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.ManagePourQuantityAsPerPlan(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Follows the read-shaped path as well: the service's returned rows become the response
        /// body.
        /// </summary>
        [HttpPost]
        [Route("AddPlanningWisePouringData")]
        public async Task<HttpResponseMessage> AddPlanningWisePouringData([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.AddPlanningWisePouringData(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Casting-wise order rows for the context.
        /// </summary>
        [HttpPost]
        [Route("GetCastingWiseOrderTableAsync")]
        public async Task<HttpResponseMessage> GetCastingWiseOrderTableAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetCastingWiseOrderTableAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rows for castings already added, returned through the helper's JSON.
        /// </summary>
        [HttpPost]
        [Route("GetAddedCastingsDataAsync")]
        public async Task<HttpResponseMessage> GetAddedCastingsDataAsync([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetAddedCastingsDataAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Set order detail rows; cast, serialize and parse.
        /// </summary>
        [HttpPost]
        [Route("GetSetOrderDetails")]
        public async Task<HttpResponseMessage> GetSetOrderDetails([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetSetOrderDetails(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The only GET action and the only one with no body, so no client input reaches the
        /// service through this call apart from the route itself.
        /// </summary>
        [HttpGet]
        [Route("CreateCastingWiseOrderDT")]
        public async Task<HttpResponseMessage> CreateCastingWiseOrderDT()
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.CreateCastingWiseOrderDT()).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The route drops the Async suffix that the service method carries.
        /// </summary>
        [HttpPost]
        [Route("GetSetMappedOrderData")]
        public async Task<HttpResponseMessage> GetSetMappedOrderData([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetSetMappedOrderDataAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the validation result directly. CheckHeatCode above calls a different service
        /// method with the same context type.
        /// </summary>
        [HttpPost]
        [Route("ValidateHeatCode")]
        public async Task<HttpResponseMessage> ValidateHeatCode([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await _PouringService.ValidateHeatCodeAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Set order data, separate from GetSetOrderDetails and GetSetMappedOrderData, each of
        /// which has its own service method.
        /// </summary>
        [HttpPost]
        [Route("GetSetOrderData")]
        public async Task<HttpResponseMessage> GetSetOrderData([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.GetSetOrderDataAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Total castings for BOQ, returned as parsed rows.
        /// </summary>
        [HttpPost]
        [Route("TotalCastingsForBOQ")]
        public async Task<HttpResponseMessage> TotalCastingsForBOQ([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.TotalCastingsForBOQAsync(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Production casting rows for the context; like every action here it rethrows any failure
        /// instead of replying OK.
        /// </summary>
        [HttpPost]
        [Route("FetchProductionCastingData")]
        public async Task<HttpResponseMessage> FetchProductionCastingData([FromBody]PouringRequestContext obj)
        {
            try
            {
                var response = await ((Task<IEnumerable<dynamic>>)_PouringService.FetchProductionCastingData(obj)).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
