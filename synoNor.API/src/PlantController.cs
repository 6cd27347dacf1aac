/*
 * Exposes four authorized POST endpoints that each read a GetUserDetail body, pass it or some of
 * its fields to the injected plant service, and wrap the awaited result in a success response
 * through the base GetHttpResponse. GetUserWisePlants and GetPlantData first send the service
 * result through a JSON round trip, so their bodies take the shape built by
 * SerializeToJsonDefaultHeaderName.
 */
using System;
using System.Threading.Tasks;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System.Web.Http;
using synoNor.Common.Models.Request;
using System.Net.Http;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter, so any value in that URL position matches
    /// these routes.
    /// </summary>
    [RoutePrefix("api/{namespace}/Plant")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class PlantController : ControllerBase
    {
        private IPlantServiceAsync _PlantService;

        public PlantController(IPlantServiceAsync plantService)
        {
            this._PlantService = plantService;
        }

        [HttpPost]
        [Route("GetPlantDetail")]
        public async Task<HttpResponseMessage> GetPlantDetail([FromBody]GetUserDetail userDetail)
        {
            try
            {
                // Only UserId, EntityId and PlantId reach the service; other body fields are
                // ignored.
                var response = await _PlantService.GetPlantDetail(userDetail.UserId, userDetail.EntityId, userDetail.PlantId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("IsPlantwiseuser")]      

        public async Task<HttpResponseMessage> IsPlantwiseuser([FromBody]GetUserDetail userDetail)
        {
            try
            {                
                // The service takes the plant ID first and the entity ID second, unlike
                // GetPlantDetail's user, entity, plant order.
                int response = await _PlantService.IsPlantwiseuser(userDetail.PlantId, userDetail.EntityId).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetUserWisePlants")]
        public async Task<HttpResponseMessage> GetUserWisePlants([FromBody]GetUserDetail obj)
        {
            try
            {
                var response = await _PlantService.GetUserWisePlants(obj).ConfigureAwait(false);                
                // Serializing with the base helper and parsing back into a plain object makes the
                // response carry that helper's JSON shape, not the service model's.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPlantData")]
        public async Task<HttpResponseMessage> GetPlantData([FromBody]GetUserDetail obj)
        {
            try
            {
                // The whole request object goes to the service, unlike the field-by-field calls
                // above.
                var response = await _PlantService.GetPlantData(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
