/*
 * Exposes three routes under the Bi prefix that pass requests to an injected ISQLViewServiceAsync:
 * listing views, listing a named view's columns, and returning data for a posted query. Each
 * action awaits the service and wraps the result in a Success response through GetHttpResponse.
 * Exceptions are rethrown rather than turned into a response.
 */
using synoNor.Common;
using synoNor.Common.Models.Request;
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/Bi")]
    [CustomAuthorizationFilter]
    public class BiController : ControllerBase
    {
        private ISQLViewServiceAsync _SQLViewService;
        public BiController(ISQLViewServiceAsync sqlViewService)
        {
            _SQLViewService = sqlViewService;

        }

        [Route("GetViews")]
        [HttpGet]
        public async Task<HttpResponseMessage> GetViews()
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the captured
                // request context.
                var views = await _SQLViewService.GetViews().ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, views);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The view name is taken from the URL segment and passed to the service unchanged.
        /// </summary>
        [Route("GetViewColumns/{viewName}")]
        [HttpGet]
        public async Task<HttpResponseMessage> GetViewColumns(string viewName)
        {
            try
            {
                var columns = await _SQLViewService.GetViewColumns(viewName).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, columns);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [Route("GetViewData")]
        [HttpPost]
        public async Task<HttpResponseMessage> GetViewData([FromBody] SQLQueryDefinition sqlQueryDefinition)
        {
            try
            {
                // Only CommandText is read from the posted definition, and it is given to GetData
                // as is.
                var data = await _SQLViewService.GetData(sqlQueryDefinition.CommandText).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
