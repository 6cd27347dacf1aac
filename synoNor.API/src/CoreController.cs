/*
 * An ASP.NET Web API controller routed under api/{namespace}/Core and guarded by the custom
 * authorization filter. It receives its core service through constructor injection and declares no
 * actions of its own.
 */
using System.Net.Http;
using System.Web.Http;
using DAL.Models;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using synoNor.Common.Models;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/Core")]
    [CustomAuthorizationFilter]
    public class CoreController : ControllerBase
    {
        private ICoreServiceAsync _CoreService;
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="CoreService"></param>
        public CoreController(ICoreServiceAsync CoreService)
        {
            this._CoreService = CoreService;
        }
    }
}
