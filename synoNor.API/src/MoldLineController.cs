/*
 * Serves mold line lookups by forwarding to the injected IMoldLineServiceAsync and returning its
 * result with an OK status, without the JSON round trip some sibling controllers use.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Repository;
using synoNor.Servicie;
using synoNor.Servicie.Interface;
using System;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/MoldLine")]
    public class MoldLineController : ControllerBase
    {
        IMoldLineServiceAsync _MoldLineService;

        public MoldLineController(IMoldLineServiceAsync MoldLineService)
        {
            _MoldLineService = MoldLineService;
        }
        /// <summary>
        /// Authorization is set per action here, not on the class, so the filter applies only to
        /// actions that carry this attribute.
        /// </summary>
        [CustomAuthorizationFilter]
        [Route("GetMoldLine")]
        [HttpGet]
        public async Task<System.Net.Http.HttpResponseMessage> GetMoldLine()
        {
            try
            {
                var result = await _MoldLineService.GetMoldLine().ConfigureAwait(continueOnCapturedContext: false);
                var response = result;
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                // Service exceptions are rethrown, so the caller gets the pipeline's error
                // response rather than an OK with empty data.
                throw ex;
            }
        }
        [CustomAuthorizationFilter]
        [Route("GetPatternMoldLine")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> GetPatternMoldLine([FromBody] Common.Models.Response.SetMoldType objSetMoldType)
        {
            try
            {
                var result = await _MoldLineService.GetPatternMoldLine(objSetMoldType).ConfigureAwait(continueOnCapturedContext: false);
                var response = result;
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
