/*
 * Nests SandMaterialConsumptionResponse inside an otherwise empty class, so callers name it
 * CommonCoreProductionResponse.SandMaterialConsumptionResponse; it holds a decimal new sand
 * figure, untyped results and StockDetail rows.
 */
using synoNor.Common.Models.Request.CoreProduction;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response.CoreProduction
{
    public class CommonCoreProductionResponse
    {
        public class SandMaterialConsumptionResponse
        {
            public decimal NewSandConsumption { get; set; }
            public List<object> Results { get; set; }
            public List<StockDetail> SandConsumptions { get; set; }
        }

    }
}
