using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Repository;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Asynchronous service class implementation for MaterialProductionRegister operations.
    /// This class extends the ServiceBase class and implements the IMaterialProductionRegisterServiceAsync interface.
    /// It includes methods for fetching MaterialProductionRegister data.
    /// </summary>
    public class MaterialProductionRegisterServiceAsync : ServiceBase, IMaterialProductionRegisterServiceAsync
    {
        /// <summary>
        /// The data provider for MaterialProductionRegister operations.
        /// </summary>
        private ProductionDataProvider _productionDataProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="MaterialProductionRegisterServiceAsync"/> class.
        /// </summary>
        /// <param name="mapper">The mapper instance for mapping objects.</param>
        /// <param name="productionDataProvider">The data provider instance for MaterialProductionRegister operations.</param>
        public MaterialProductionRegisterServiceAsync(IMapper mapper, ProductionDataProvider productionDataProvider) :
            base(mapper)
        {
            _productionDataProvider = productionDataProvider;
        }

        
        /// <summary>
        /// The only operation here: the request goes unchanged to the production provider and the
        /// report table comes back as column-name dictionaries.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetMaterialProductionConsumptionReport(MaterialProductionRegisterRequestContext obj)
        {
            var dt = await _productionDataProvider.GetMaterialProductionConsumptionReport(obj);
            // Conversion happens at once, and Task.FromResult only wraps the result; an empty
            // table gives an empty list.
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt));
        }



    }
}
