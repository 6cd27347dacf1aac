/*
 * Serves metal and casting lookups over HTTP. Each action binds a request model from the JSON
 * body, picks out fields and awaits the injected metal service. It returns the result as a success
 * response built by the base class's GetHttpResponse. No action validates its input, and
 * exceptions are rethrown to the Web API pipeline. GetMetalWisePrevProcess first reconciles two
 * differently cased plant id properties so the service sees the same value in both.
 * GetMetalIDReport round-trips its result through JSON, so the client receives whatever shape that
 * serializer produces.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;

using System.Security.Claims;
using System.Web.Http.Results;

using CommonUtilities;

using Newtonsoft.Json;
using synoNor.Common;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/Metal")]
    [CustomAuthorizationFilter]
    public class MetalController : ControllerBase
    {
        /// <summary>
        /// Assigned once in the constructor and used by every action; nothing replaces it
        /// afterwards.
        /// </summary>
        private IMetalServiceAsync _MetalService;

        public MetalController(IMetalServiceAsync MetalService)
        {
            _MetalService = MetalService;
        }


        [HttpPost, Route("GetAllMetalList")]
        public async Task<HttpResponseMessage> GetAllMetalList([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // EntityID and AssemblyNotFetch are forwarded unchanged; the effect of the flag
                // depends entirely on the service.
                var response = await _MetalService.GetAllMetalList(castingdetail.EntityID, castingdetail.AssemblyNotFetch).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetProductionWiseMetal")]
        public async Task<HttpResponseMessage> GetProductionWiseMetal([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Only EntityID is used; every other field of the posted model is ignored.
                var response = await _MetalService.GetProductionWiseMetal(castingdetail.EntityID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetMetalWisePrevProcess")]
        public async Task<HttpResponseMessage> GetMetalWisePrevProcess([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Clients may send the plant id under either casing, and this copies a non-empty
                // value into the empty one. For example, PlantID "" with plantId "P1" becomes
                // PlantID "P1". If both are empty, or both are set with different values, neither
                // is changed.
                if (castingdetail.PlantID.IsNullOrEmpty() && !castingdetail.plantId.IsNullOrEmpty())
                {
                    castingdetail.PlantID = castingdetail.plantId;
                }
                else if (castingdetail.plantId.IsNullOrEmpty() && !castingdetail.PlantID.IsNullOrEmpty())
                {
                    castingdetail.plantId = castingdetail.PlantID;
                }

                // The whole model is passed rather than single fields, so both plant properties
                // and any other populated fields reach the service.
                var response = await _MetalService.GetMetalWisePrevProcess(castingdetail).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetMetalWiseWeight")]
        public async Task<HttpResponseMessage> GetMetalWiseWeight([FromBody] GetCastingDetail castingdetail)
        {
            try
            {

                // Argument order here is casting, menu, metal, process, while
                // GetMetalWisePrevProcessOnly and FetchProdPrevMainProcess pass metal before menu.
                // Keep each call matched to its own service signature, since swapped ids of the
                // same type would still compile.
                var response = await _MetalService.GetMetalWiseWeight(castingdetail.CastingId, castingdetail.MenuId, castingdetail.MetalID, castingdetail.ProcessId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetMetalWiseCharge")]
        public async Task<HttpResponseMessage> GetMetalWiseCharge([FromBody] GetMetalDetails getMetalDetail)
        {
            try
            {

                // Binds a separate model whose properties are spelled MetalId and entityId, unlike
                // GetCastingDetail's MetalID and EntityID.
                var response = await _MetalService.GetMetalWiseCharge(getMetalDetail.MetalId, getMetalDetail.entityId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetMetalWisePrevProcessOnly")]
        public async Task<HttpResponseMessage> GetMetalWisePrevProcessOnly([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // PST is forwarded only by this action; otherwise the call matches
                // FetchProdPrevMainProcess argument for argument.
                var response = await _MetalService.GetMetalWisePrevProcessOnly(castingdetail.CastingId, castingdetail.MetalID, castingdetail.MenuId, castingdetail.ProcessId, castingdetail.PST)
                        .ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchProdPrevMainProcess")]
        public async Task<HttpResponseMessage> FetchProdPrevMainProcess([FromBody] GetCastingDetail castingdetail)
        {
            try
            {

                var response = await _MetalService.FetchProdPrevMainProcess(castingdetail.CastingId, castingdetail.MetalID, castingdetail.MenuId, castingdetail.ProcessId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetMetalGroup")]
        public async Task<HttpResponseMessage> GetMetalGroup([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Like GetProductionWiseMetal, this lookup is keyed only by EntityID.
                var response = await _MetalService.GetMetalGroup(castingdetail.EntityID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetPlanningMetal")]
        public async Task<HttpResponseMessage> GetPlanningMetal([FromBody] GetPlanningMetal getPlanningMetal)
        {
            try
            {
                // The full request model goes to the service unchanged.
                var response = await _MetalService.GetPlanningMetal(getPlanningMetal).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetMetalIDReport")]
        public async Task<HttpResponseMessage> GetMetalIDReport([FromBody] GetMetalIDReport getMetalIDReport)
        {
            try
            {
                var response = await _MetalService.GetMetalIDReport(getMetalIDReport).ConfigureAwait(false);
                // The typed report is first serialized by the base class's
                // SerializeToJsonDefaultHeaderName, so the property names and format chosen there
                // are what the client sees.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<object> yields Json.NET token objects, such as JObject or
                // JArray, so the typed result is replaced by a generic JSON tree before
                // GetHttpResponse serializes it again.
                return GetHttpResponse(ResponseStatus.Success, (JsonConvert.DeserializeObject<object>(jsonResponse)));
            }
            catch (Exception ex)
            {
                // No handling beyond rethrowing; the exception propagates to the Web API pipeline
                // as in the other actions.
                throw ex;
            }
        }


    }
}
