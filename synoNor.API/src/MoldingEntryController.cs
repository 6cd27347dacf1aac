/*
 * Exposes the molding-entry operations of a foundry workflow as HTTP POST actions, each of which
 * takes a MoldingEntryContext from the request body and hands it to the matching method of an
 * injected IMoldingEntryServiceAsync. Most actions follow the same path: await the service call,
 * turn its result into JSON text with the base-class helper SerializeToJsonDefaultHeaderName,
 * parse that text back with Newtonsoft into an untyped object tree, and wrap the tree in a
 * response marked ResponseStatus.SUCCESS through GetHttpResponse. FetchOnFloorStockAsync and
 * InsertMoldingEntry skip the JSON round trip and pass the service result straight to
 * GetHttpResponse. The only state the actions share is the service instance received in the
 * constructor, and no action depends on another having been called first. Failures are not turned
 * into an error status here: every exception propagates out of the action.
 */
using System;
using System.Web.Http;
using synoNor.Common.Models.Response;
using System.Net.Http;
using synoNor.Servicie.Interface;
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The route prefix holds a {namespace} placeholder, so every action URL has the form
    /// api/&lt;value&gt;/MoldingEntry/&lt;route&gt;, and the value in that segment comes from the
    /// request path. Because CustomAuthorizationFilter sits on the class rather than on single
    /// methods, it applies to every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/MoldingEntry"), CustomAuthorizationFilter]
    public class MoldingEntryController : ControllerBase
    {
        #region Fields
        /// <summary>
        /// The one dependency shared by every action. It is assigned only in the constructor, so
        /// all requests handled by one controller instance go through the same service object.
        /// </summary>
        private IMoldingEntryServiceAsync _moldingEntryService;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// The service comes in through the constructor, so whatever builds the controller must
        /// supply an IMoldingEntryServiceAsync implementation.
        /// </summary>
        public MoldingEntryController(IMoldingEntryServiceAsync moldingEntryService)
        {
            // The argument is stored without a null check. If null were passed, construction would
            // still succeed, and the failure would only appear as a NullReferenceException when an
            // action first calls the service.
            _moldingEntryService = moldingEntryService;
        }
        #endregion Constructors
        #region Public Methods

        /// <summary>
        /// Looks up mold box names for the posted context. This action is the model for almost
        /// every action in the controller, so the steps inside it carry the detailed notes.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldboxName")]
        public async Task<HttpResponseMessage> FetchMoldboxNameAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the captured
                // request synchronization context. Code after this await should therefore not rely
                // on that context being present.
                var response = await _moldingEntryService.FetchMoldboxNameAsync(context).ConfigureAwait(false);
                // The typed service result is converted to a JSON string here. Any naming or
                // formatting rules applied by the base-class helper are fixed into this text.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // With Newtonsoft, DeserializeObject<object> returns a JToken tree (a JObject, a
                // JArray or a primitive value) instead of the service's own type. The payload
                // passed on is therefore just the shape of the JSON produced on the previous line.
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                // Reaching this line always means success. There is no branch that reports a
                // different ResponseStatus when the service returns an empty or null result.
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                // The caught exception object is thrown again, so the catch adds no handling: the
                // failure leaves the action and is dealt with by the Web API pipeline.
                throw ex;
            }
        }

        /// <summary>
        /// Posts the context to the date-based lookup of molding entry details. Which date fields
        /// of MoldingEntryContext are read is decided by the service, not by this action.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldingEntryDetailsByDate")]
        public async Task<HttpResponseMessage> FetchMoldingEntryDetailsByDateAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldingEntryDetailsByDateAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same request-to-response path as FetchMoldboxNameAsync, but it calls
        /// FetchMoldingEntryDetailsAsync, the variant whose name carries no date qualifier.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldingEntryDetails")]
        public async Task<HttpResponseMessage> FetchMoldingEntryDetailsAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldingEntryDetailsAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the mold types chosen by the service for the posted context, re-wrapped as an
        /// untyped JSON tree.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldType")]
        public async Task<HttpResponseMessage> FetchMoldTypeAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldTypeAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fetches the edit-time reason master list used for molding. The context is passed through
        /// untouched, so any filtering happens in the service.
        /// </summary>
        [HttpPost]
        [Route("FetchEditTimeReasonMasterForMolding")]
        public async Task<HttpResponseMessage> FetchEditTimeReasonMasterForMoldingAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchEditTimeReasonMasterForMoldingAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Route FetchPatternCastingDetailForMolding maps one-to-one onto the service method of the
        /// same name, with the Async suffix added on the method.
        /// </summary>
        [HttpPost]
        [Route("FetchPatternCastingDetailForMolding")]
        public async Task<HttpResponseMessage> FetchPatternCastingDetailForMoldingAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchPatternCastingDetailForMoldingAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Retrieves the heat-code edit history for molding. The result's structure survives only
        /// as far as it is kept by the serialize-then-parse round trip.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldingHeatCodeHistoryEdit")]
        public async Task<HttpResponseMessage> FetchMoldingHeatCodeHistoryEditAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldingHeatCodeHistoryEditAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Customer order details for molding are loaded through the service and returned with a
        /// SUCCESS status, even when the service finds no orders.
        /// </summary>
        [HttpPost]
        [Route("FetchCustomerOrderDetailsForMolding")]
        public async Task<HttpResponseMessage> FetchCustomerOrderDetailsForMoldingAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchCustomerOrderDetailsForMoldingAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Molding image data goes through the same JSON round trip as the other lookups. Whatever
        /// the service returns, binary content included, reaches the client in the form the
        /// serializer gives it.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldingImage")]
        public async Task<HttpResponseMessage> FetchMoldingImageAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldingImageAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Calls the all-distinct casting name lookup. Removing duplicates is left to the service,
        /// since this action does not filter the result.
        /// </summary>
        [HttpPost]
        [Route("FetchCastingNameAllDistinct")]
        public async Task<HttpResponseMessage> FetchCastingNameAllDistinctAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchCastingNameAllDistinctAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Casting names are read from the mold plan. Compare FetchCastingNameAllDistinctAsync
        /// above, which uses a different service method but the same context type.
        /// </summary>
        [HttpPost]
        [Route("FetchCastingNameFromMoldPlan")]
        public async Task<HttpResponseMessage> FetchCastingNameFromMoldPlanAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchCastingNameFromMoldPlanAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns weight and density figures from the service. Any calculation happens behind the
        /// interface and not in the controller.
        /// </summary>
        [HttpPost]
        [Route("FetchWeightDensity")]
        public async Task<HttpResponseMessage> FetchWeightDensityAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchWeightDensityAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Pattern-to-casting lookup. The action only forwards the context and re-wraps the answer.
        /// </summary>
        [HttpPost]
        [Route("FetchPatternsCasting")]
        public async Task<HttpResponseMessage> FetchPatternsCastingAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchPatternsCastingAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fetches the BOQ detail for a pattern. checkStockStatusofPatternBOQ further down works
        /// with the same posted context type against the stock status side.
        /// </summary>
        [HttpPost]
        [Route("FetchPatternBOQDetail")]
        public async Task<HttpResponseMessage> FetchPatternBOQDetailAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchPatternBOQDetailAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Pattern quantity lookup, with the same await, serialize, parse and wrap sequence as the
        /// other fetch actions.
        /// </summary>
        [HttpPost]
        [Route("FetchPatternsQty")]
        public async Task<HttpResponseMessage> FetchPatternsQtyAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchPatternsQtyAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the core details per casting for a pattern. As its name says, the service is
        /// expected to use a pattern id from the context.
        /// </summary>
        [HttpPost]
        [Route("FetchCoreNoOfCorePerCastingByPatternId")]
        public async Task<HttpResponseMessage> FetchCoreNoOfCorePerCastingByPatternIdAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchCoreNoOfCorePerCastingByPatternIdAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fetches molding entry transaction rows. An empty result still yields a SUCCESS response,
        /// because the action never inspects what the service returns.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldingEntryTrans")]
        public async Task<HttpResponseMessage> FetchMoldingEntryTransAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldingEntryTransAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Mold box volume comes from the service. Nothing in the controller converts units or
        /// rounds the value.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldboxVolume")]
        public async Task<HttpResponseMessage> FetchMoldboxVolumeAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldboxVolumeAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Match plate codes by pattern. FetchMoldlineByMatchplateAsync and
        /// FetchMoldboxByMatchplateAsync below take the lookup one step further, from match plate
        /// to mold line or mold box.
        /// </summary>
        [HttpPost]
        [Route("FetchMatchPlateCodeByPattern")]
        public async Task<HttpResponseMessage> FetchMatchPlateCodeByPatternAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMatchPlateCodeByPatternAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Pattern code quantity lookup, routed as FetchPatternCodeQty and delegated unchanged to
        /// the service.
        /// </summary>
        [HttpPost]
        [Route("FetchPatternCodeQty")]
        public async Task<HttpResponseMessage> FetchPatternCodeQtyAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchPatternCodeQtyAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Mold lines for a pattern. FetchMoldlineByMatchplateAsync below resolves mold lines from
        /// a match plate instead.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldlineByPattern")]
        public async Task<HttpResponseMessage> FetchMoldlineByPatternAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldlineByPatternAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The route segment itself is AssignBatchQtyAsync, suffix included, so clients must post
        /// to .../MoldingEntry/AssignBatchQtyAsync. This action calls a service method named as an
        /// assignment rather than a fetch, but the controller handles its result the same way as
        /// the lookups.
        /// </summary>
        [HttpPost]
        [Route("AssignBatchQtyAsync")]
        public async Task<HttpResponseMessage> AssignBatchQtyAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.AssignBatchQtyAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Mold boxes for a pattern. The match-plate counterpart is FetchMoldboxByMatchplateAsync
        /// further down.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldboxByPattern")]
        public async Task<HttpResponseMessage> FetchMoldboxByPatternAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldboxByPatternAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Route FetchMoldBoxDetails uses a capital B in MoldBox, unlike FetchMoldboxName and
        /// FetchMoldboxVolume. Routes are matched as written, so clients must use this spelling.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldBoxDetails")]
        public async Task<HttpResponseMessage> FetchMoldBoxDetailsAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldBoxDetailsAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sand weight for a pattern is read from the service. CalculateSandweight below goes
        /// through a different service method for a computed value.
        /// </summary>
        [HttpPost]
        [Route("FetchSandWeightByPattern")]
        public async Task<HttpResponseMessage> FetchSandWeightByPatternAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchSandWeightByPatternAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Available stock lookup. FetchOnFloorStockAsync below returns its payload by a different
        /// path, without the JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("FetchAvailableStock")]
        public async Task<HttpResponseMessage> FetchAvailableStockAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchAvailableStockAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Route FetchSandtypeByPattern writes Sandtype with a lower-case t, and clients must match
        /// that spelling.
        /// </summary>
        [HttpPost]
        [Route("FetchSandtypeByPattern")]
        public async Task<HttpResponseMessage> FetchSandtypeByPatternAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchSandtypeByPatternAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sand density and consumption values are returned together in one service result and
        /// wrapped as a single payload.
        /// </summary>
        [HttpPost]
        [Route("FetchSandDensityAndConsumption")]
        public async Task<HttpResponseMessage> FetchSandDensityAndConsumptionAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchSandDensityAndConsumptionAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Resolves mold lines from a match plate. It parallels FetchMoldlineByPatternAsync, which
        /// starts from a pattern.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldlineByMatchplate")]
        public async Task<HttpResponseMessage> FetchMoldlineByMatchplateAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldlineByMatchplateAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Resolves mold boxes from a match plate. It parallels FetchMoldboxByPatternAsync.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldboxByMatchplate")]
        public async Task<HttpResponseMessage> FetchMoldboxByMatchplateAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldboxByMatchplateAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Planning records for mold production. FetchPlanningRecordFromMoldPlanAsync and
        /// FillUpPlanningRecordAsync reach planning records through their own service methods.
        /// </summary>
        [HttpPost]
        [Route("FetchPlanningRecordMoldProduction")]
        public async Task<HttpResponseMessage> FetchPlanningRecordMoldProductionAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchPlanningRecordMoldProductionAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads planning records as they come from the mold plan, with the usual round trip before
        /// wrapping.
        /// </summary>
        [HttpPost]
        [Route("FetchPlanningRecordFromMoldPlan")]
        public async Task<HttpResponseMessage> FetchPlanningRecordFromMoldPlanAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchPlanningRecordFromMoldPlanAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unlike most actions, this one hands the service result directly to GetHttpResponse, with
        /// no SerializeToJsonDefaultHeaderName step and no reparsing.
        /// </summary>
        [HttpPost]
        [Route("FetchOnFloorStock")]
        public async Task<HttpResponseMessage> FetchOnFloorStockAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchOnFloorStockAsync(context).ConfigureAwait(false);
                // Because the typed result is passed straight through, its final JSON form depends
                // on GetHttpResponse and the response formatter, not on the base-class helper used
                // elsewhere. Clients may therefore see different naming here than in the other
                // actions.
                return GetHttpResponse(ResponseStatus.SUCCESS, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The route name lists molder, shift and plant date as the filters. The context carrying
        /// them is passed to the service without checks, so missing values are the service's
        /// concern.
        /// </summary>
        [HttpPost]
        [Route("FetchMoldPlanDetailsByMolderAndShiftAndPlantDate")]
        public async Task<HttpResponseMessage> FetchMoldPlanDetailsByMolderAndShiftAndPlantDateAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMoldPlanDetailsByMolderAndShiftAndPlantDateAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The method name has no Async suffix although it is asynchronous. The route is
        /// GetMoldingRejection, and the service method of the same name is awaited.
        /// </summary>
        [HttpPost]
        [Route("GetMoldingRejection")]
        public async Task<HttpResponseMessage> GetMoldingRejection([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.GetMoldingRejection(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Mold plan pattern lookup through GetMoldPlanPatternAsync, handled like the fetch
        /// actions.
        /// </summary>
        [HttpPost]
        [Route("GetMoldPlanPattern")]
        public async Task<HttpResponseMessage> GetMoldPlanPatternAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.GetMoldPlanPatternAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Asks the service for an entry number. Whether the number is new or existing is decided
        /// behind the interface, and the controller only wraps it.
        /// </summary>
        [HttpPost]
        [Route("GetEntryNo")]
        public async Task<HttpResponseMessage> GetEntryNo([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.GetEntryNo(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// From here on most actions name their parameter obj, so the parsed payload has to be
        /// called obj1: C# does not allow a local in the method body to reuse a parameter's name.
        /// </summary>
        [HttpPost]
        [Route("ManageCoreConsumption")]
        public async Task<HttpResponseMessage> ManageCoreConsumption([FromBody]MoldingEntryContext obj)
        {
            try
            {
                // The whole posted context goes to ManageCoreConsumption in one call. Any writes
                // it makes belong to the service, and the controller does no rollback if a later
                // step throws.
                var response = await _moldingEntryService.ManageCoreConsumption(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj1 = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The route keeps the method's lower-case first letter, checkStockStatusofPatternBOQ.
        /// Attribute routes ignore case by default, but documented URLs should match this spelling.
        /// </summary>
        [HttpPost]
        [Route("checkStockStatusofPatternBOQ")]
        public async Task<HttpResponseMessage> checkStockStatusofPatternBOQ([FromBody]MoldingEntryContext obj)
        {
            try
            {
                var response = await _moldingEntryService.checkStockStatusofPatternBOQ(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj1 = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Requests a computed sand weight from the service, as opposed to the stored value read by
        /// FetchSandWeightByPatternAsync.
        /// </summary>
        [HttpPost]
        [Route("CalculateSandweight")]
        public async Task<HttpResponseMessage> CalculateSandweight([FromBody]MoldingEntryContext obj)
        {
            try
            {
                var response = await _moldingEntryService.CalculateSandweight(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj1 = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Add-or-update for a molding record. The controller does not choose between insert and
        /// update: the context goes to the service unchanged, and the service's result is
        /// re-wrapped.
        /// </summary>
        [HttpPost]
        [Route("AddUpdateMolding")]
        public async Task<HttpResponseMessage> AddUpdateMolding([FromBody]MoldingEntryContext obj)
        {
            try
            {
                var response = await _moldingEntryService.AddUpdateMolding(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj1 = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Add-or-update for an assembly record, built the same way as AddUpdateMolding but calling
        /// AddUpdateAssembly.
        /// </summary>
        [HttpPost]
        [Route("AddUpdateAssembly")]
        public async Task<HttpResponseMessage> AddUpdateAssembly([FromBody]MoldingEntryContext obj)
        {
            try
            {
                var response = await _moldingEntryService.AddUpdateAssembly(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj1 = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route is InsertOrUpdateMoldingEntry while the method and service call are named
        /// InsertMoldingEntry. Clients post to the route name.
        /// </summary>
        [HttpPost]
        [Route("InsertOrUpdateMoldingEntry")]
        public async Task<HttpResponseMessage> InsertMoldingEntry([FromBody]MoldingEntryContext obj)
        {
            try
            {
                var response = await _moldingEntryService.InsertMoldingEntry(obj).ConfigureAwait(false);
                // The generic argument object is given explicitly, and the service result goes in
                // without the JSON round trip. Like FetchOnFloorStockAsync, its serialized shape
                // comes from the response pipeline.
                return GetHttpResponse<object>(ResponseStatus.SUCCESS, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Block pattern lookup, sent through GetBlockPattern on the service with the standard
        /// wrapping.
        /// </summary>
        [HttpPost]
        [Route("GetBlockPattern")]
        public async Task<HttpResponseMessage> GetBlockPattern([FromBody]MoldingEntryContext obj)
        {
            try
            {
                var response = await _moldingEntryService.GetBlockPattern(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj1 = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The route keeps the Async suffix (MoldingMaterialConsumptionAsync), so the URL segment
        /// and the method name are identical.
        /// </summary>
        [HttpPost]
        [Route("MoldingMaterialConsumptionAsync")]
        public async Task<HttpResponseMessage> MoldingMaterialConsumptionAsync([FromBody]MoldingEntryContext obj)
        {
            try
            {
                var response = await _moldingEntryService.MoldingMaterialConsumptionAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj1 = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The bunch weight calculation is done entirely by the service. The route again carries
        /// the Async suffix.
        /// </summary>
        [HttpPost]
        [Route("CalculateBunchWeightAsync")]
        public async Task<HttpResponseMessage> CalculateBunchWeightAsync([FromBody]MoldingEntryContext obj)
        {
            try
            {
                var response = await _moldingEntryService.CalculateBunchWeightAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj1 = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The route CheckForCastingPlan differs from the method name CheckForCasting_PlanAsync,
        /// which keeps the underscore.
        /// </summary>
        [HttpPost]
        [Route("CheckForCastingPlan")]
        public async Task<HttpResponseMessage> CheckForCasting_PlanAsync([FromBody] MoldingEntryContext context)
        {
            // This action has no try/catch, but it behaves the same as the others: an exception
            // from the service or from the JSON steps leaves the action unchanged.
            var response = await _moldingEntryService.CheckForCasting_PlanAsync(context).ConfigureAwait(false);
            var jsonResponse = SerializeToJsonDefaultHeaderName(response);
            var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
            return GetHttpResponse(ResponseStatus.SUCCESS, obj);
        }
        /// <summary>
        /// The route is ResetReasonMaster without underscores, while the C# method and service
        /// method are Reset_Reason_MasterAsync.
        /// </summary>
        [HttpPost]
        [Route("ResetReasonMaster")]
        public async Task<HttpResponseMessage> Reset_Reason_MasterAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.Reset_Reason_MasterAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Planning-record fill-up is delegated as a single call. The route segment includes the
        /// Async suffix.
        /// </summary>
        [HttpPost]
        [Route("FillUpPlanningRecordAsync")]
        public async Task<HttpResponseMessage> FillUpPlanningRecordAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FillUpPlanningRecordAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// CheckDiffAsync keeps its suffix in the route. Whatever the check returns is reported
        /// with a SUCCESS status, since the action does not inspect it.
        /// </summary>
        [HttpPost]
        [Route("CheckDiffAsync")]
        public async Task<HttpResponseMessage> CheckDiffAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.CheckDiffAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Route GetCastingWiseOrderTable drops the Async suffix that the method and the service
        /// call carry.
        /// </summary>
        [HttpPost]
        [Route("GetCastingWiseOrderTable")]
        public async Task<HttpResponseMessage> GetCastingWiseOrderTableAsync([FromBody]MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.GetCastingWiseOrderTableAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the castings already added for the posted context, through
        /// GetAddedCastingsDataAsync.
        /// </summary>
        [HttpPost]
        [Route("GetAddedCastingsData")]
        public async Task<HttpResponseMessage> GetAddedCastingsDataAsync([FromBody]MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.GetAddedCastingsDataAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Asks for both the maximum heat code and any duplicate heat codes in one service call,
        /// and returns whatever combined structure the service builds.
        /// </summary>
        [HttpPost]
        [Route("FetchMaxAndDuplicateHeatCodeAsync")]
        public async Task<HttpResponseMessage> FetchMaxAndDuplicateHeatCodeAsync([FromBody] MoldingEntryContext context)
        {
            try
            {
                var response = await _moldingEntryService.FetchMaxAndDuplicateHeatCodeAsync(context).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                var obj = JsonConvert.DeserializeObject<object>(jsonResponse);
                return GetHttpResponse(ResponseStatus.SUCCESS, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Public Methods
    }
}
