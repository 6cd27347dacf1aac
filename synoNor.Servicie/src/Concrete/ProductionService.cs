/*
 * Runs the item-wise production report with one provider query over a production date range,
 * filtered by casting, customer, furnace, shift, metal, entity and plant. The resulting rows are
 * mapped to SetItemwiseProduction.
 */
using AutoMapper;
using DAL;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using synoNor.Common.Extension;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class ProductionService : ServiceBase, IProductionService
    {
        private readonly ProductionDataProvider _ProductionDataProvider;
        public ProductionService(IMapper mapper, ChargeDataProvider chargeDataProvider, ProductionDataProvider productionDataProvider) : base(mapper)
        {
            _ProductionDataProvider = productionDataProvider;
        }

        public async Task<IEnumerable<SetItemwiseProduction>> GetItemWiseProduction(GetItemwiseProduction getItemwiseProduction)
        {
            // EntityId is cast to int before the call. The last argument is fixed at false, so
            // callers cannot change it through the request.
            DataTable dt = _ProductionDataProvider.GetItemWiseProductionDetail(getItemwiseProduction.ProductionFromDate, getItemwiseProduction.ProductionToDate, getItemwiseProduction.RejProductionDateWise, getItemwiseProduction.CastingId, getItemwiseProduction.CustomerId, getItemwiseProduction.Furnace, getItemwiseProduction.Shift, getItemwiseProduction.MetalId, (int)getItemwiseProduction.EntityId, getItemwiseProduction.PlantId, false);
            return await Task.FromResult(dt.ToList<SetItemwiseProduction>());
        }
    }
}
