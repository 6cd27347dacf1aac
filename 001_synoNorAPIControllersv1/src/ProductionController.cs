using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Common.Models.Request;

namespace synoNor.API.Controllers.v1
{
    public class ProductionController : ControllerBase
    {
        /// <summary>
        /// The request body is ignored and always answered with an empty 200 OK.
        /// </summary>
        public async Task<HttpResponseMessage> GetItemWiseProduction(
    [FromBody]GetItemwiseProduction getItemwiseProduction)
        {
            return Request.CreateResponse(HttpStatusCode.OK);
        }
    }
}
