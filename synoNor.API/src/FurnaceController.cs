/*
 * Exposes furnace lookups as authorized Web API actions that forward to the injected furnace
 * service and wrap its result with GetHttpResponse from the base class. Each action awaits the
 * service with ConfigureAwait(false). Any exception is rethrown as it is, so failures reach the
 * Web API pipeline instead of being turned into an error response here.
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
using synoNor.Db.Entities;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is part of every route, and the authorization filter on the class
    /// applies to both actions.
    /// </summary>
    [RoutePrefix("api/{namespace}/Furnace")]
    [CustomAuthorizationFilter]
    public class FurnaceController : ControllerBase
    {
        IFurnaceServiceAsync _FurnaceService;
        public FurnaceController(IFurnaceServiceAsync FurnaceService)
        {
            //Initialization
            this._FurnaceService = FurnaceService;
        }

        #region API Methods
        /// <summary>
        /// GetFurnaceList
        /// </summary>
        [HttpGet]
        [Route("GetFurnaceList")]
        public async Task<HttpResponseMessage> GetFurnaceList()
        {
            try
            {
                // Takes no input: the list is that of the signed-in user's entity, whatever the
                // plant.
                var response = await _FurnaceService.GetFurnaceList().ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetFurnaceWiseLiningNo
        /// </summary>
        /// <param name="getfurnacedetails"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetFurnaceWiseLiningNo")]
        public async Task<HttpResponseMessage> GetFurnaceWiseLiningNo([FromBody]GetFurnaceDetails getfurnacedetails)
        {
            try
            {
                // If the request body binds to null, reading FurnaceId throws before the service
                // is called, and the catch rethrows that exception.
                var response = await _FurnaceService.GetFurnaceWiseLiningNo(getfurnacedetails.FurnaceId).ConfigureAwait(false);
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
