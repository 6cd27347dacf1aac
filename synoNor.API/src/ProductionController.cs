using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    [CustomAuthorizationFilter]
    public class ProductionController : ControllerBase
    {
        private readonly IProductionService _ProductionService;

        public ProductionController(IProductionService productionService)
        {
            _ProductionService = productionService;
        }

        public async Task<HttpResponseMessage> GetItemWiseProduction(
    [FromBody]GetItemwiseProduction getItemwiseProduction)
        {
            var result = await _ProductionService.GetItemWiseProduction(getItemwiseProduction).ConfigureAwait(false);
            return GetHttpResponse(ResponseStatus.OK, result);
        }
    }
}
