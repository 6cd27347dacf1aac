/*
 * Exposes furnace master operations as POST endpoints. Each one hands its request body to the
 * injected furnace master service and wraps the result in a Success response through
 * GetHttpResponse. The two duplicate checks, FurnaceUsed and GetFurnace round-trip the service
 * result through SerializeToJsonDefaultHeaderName and JsonConvert before returning it.
 * SaveFurnacemaster and DeleteFurnace pass the service result straight through. The only state is
 * the service reference set in the constructor, and any exception is rethrown, so no Success
 * response is built when a call fails.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using synoNor.API.CustomAuthorization;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} placeholder takes whatever single path segment the caller sends. The
    /// class-level filter applies to every action here, so each endpoint goes through
    /// CustomAuthorizationFilter.
    /// </summary>
    [RoutePrefix("api/{namespace}/FuranceMaster")]
    [CustomAuthorizationFilter]
    public class FuranceMasterController : ControllerBase
   {
        /// <summary>
        /// Every action delegates to this service; it is assigned only in the constructor, so the
        /// controller holds no other state.
        /// </summary>
        IFuranceMasterServiceAsync IFuranceMasterServiceAsync;

        /// <summary>
        /// Intilization of IFuranceMasterServiceAsync interface object.
        /// </summary>
        /// <param name="_IFuranceMasterServiceAsync">furnace master service</param>
        public FuranceMasterController(IFuranceMasterServiceAsync _IFuranceMasterServiceAsync)
        {
            this.IFuranceMasterServiceAsync = _IFuranceMasterServiceAsync;
        }
        /// <summary>
        /// get synoNor furnance master duplicate name.
        /// </summary>
        /// <param name="obj">furnace master request</param>
        [HttpPost]
        [Route("GetDuplicateFurnace")]
        public async Task<HttpResponseMessage> GetDuplicateFurnace([FromBody]FuranceMasterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the action continue without resuming on
                // the captured request context.
                var response = await this.IFuranceMasterServiceAsync.GetDuplicateFurnace(obj).ConfigureAwait(false);
                // Serializing with the base helper and parsing the string back as object yields a
                // Newtonsoft JToken tree. The names and layout chosen by
                // SerializeToJsonDefaultHeaderName are therefore what GetHttpResponse sends on.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing leaves error handling to the Web API pipeline; no failure-status
                // response is built here.
                throw ex;
            }
        }

        /// <summary>
        ///  check whether synoNor furnace is used.
        /// </summary>
        /// <param name="obj">furnace master request</param>
        [HttpPost]
        [Route("FurnaceUsed")]
        public async Task<HttpResponseMessage> FurnaceUsed([FromBody]FuranceMasterRequestContext obj)
        {
            try
            {
                var response = await this.IFuranceMasterServiceAsync.FurnaceUsed(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// get synoNor furnance master duplicate code.
        /// </summary>
        /// <param name="obj">furnace master request</param>
        [HttpPost]
        [Route("GetDuplicateShortCode")]
        public async Task<HttpResponseMessage> GetDuplicateShortCode([FromBody]FuranceMasterRequestContext obj)
        {
            try
            {
                var response = await this.IFuranceMasterServiceAsync.GetDuplicateShortCode(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        ///  save synoNor furnace master
        /// </summary>
        /// <param name="obj">furnace master request</param>
        [HttpPost]
        [Route("SaveFurnacemaster")]
        public async Task<HttpResponseMessage> SaveFurnacemaster([FromBody]FuranceMasterRequestContext obj)
        {
            try
            {
                var response = await this.IFuranceMasterServiceAsync.SaveFurnacemaster(obj).ConfigureAwait(false);
                // Unlike the lookup actions, the save result goes to GetHttpResponse exactly as
                // the service returned it, without the JSON round trip.
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }



        /// <summary>
        /// delete synoNor furnace master.
        /// </summary>
        /// <param name="obj">furnace master request</param>
        [HttpPost]
        [Route("DeleteFurnace")]
        public async Task<HttpResponseMessage> DeleteFurnace([FromBody]FuranceMasterRequestContext obj)
        {
            try
            {
                var response = await this.IFuranceMasterServiceAsync.DeleteFurnace(obj).ConfigureAwait(false);
                // This is the same direct pass-through as SaveFurnacemaster; the deletion outcome
                // is whatever the service returns, still labelled Success.
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// get synoNor furnance master data
        /// </summary>
        /// <param name="getShift">request holding the entity id</param>
        [HttpPost]
        [Route("GetFurnace")]
        public async Task<HttpResponseMessage> GetFurnace([FromBody]GetShift getShift)
        {
            try
            {
                // Only entityId is read from the GetShift body and passed on, so the body must
                // bind to a non-null GetShift with that field set.
                var response = await this.IFuranceMasterServiceAsync.GetFurnace(getShift.entityId).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
