/*
 * Returns the shift list for an entity through one POST endpoint. The authorization filter is
 * applied to the whole controller rather than to each action. The entity id is read from the
 * EntityID property of a casting-detail request body and passed to the shift service. The
 * service's result is wrapped in an Ok response.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Response;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Shift controller
    /// </summary>
    [RoutePrefix("api/{namespace}/Shift")]
    [CustomAuthorizationFilter]
    public class ShiftController : ControllerBase
    {
        /// <summary>
        /// Shift interface
        /// </summary>
        private IShiftServiceAsync _ShiftService;
        /// <summary>
        /// the shift controller
        /// </summary>
        /// <param name="ShiftService"></param>
        public ShiftController(IShiftServiceAsync ShiftService)
        {
            // The shift service is assigned once at construction and is the only dependency this
            // controller uses.
            _ShiftService = ShiftService;
        }

        /// <summary>
        /// Get shift by entity id
        /// </summary>
        /// <param name="getCastingDetail"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetShiftList")]
        public async Task<HttpResponseMessage> GetShiftList([FromBody]GetCastingDetail getCastingDetail)
        {
            try
            {
                // Only EntityID is taken from the body. If the body is missing and the parameter
                // binds to null, this access throws, and the catch below rethrows it.
                var response = await _ShiftService.GetShiftList(getCastingDetail.EntityID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
