using AutoMapper;
using DAL;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Holds no state and no members; the charge data provider it receives is not stored.
    /// </summary>
    public class ProductionService : ServiceBase, IProductionService
    {
        public ProductionService(IMapper mapper, ChargeDataProvider chargeDataProvider) : base(mapper)
        {

        }
    }
}
