/*
 * Pairs a list of stock details named MyReturnStocks with a decimal new-sand consumption weight.
 */
using System.Collections.Generic;
using synoNor.Common.Models.Request.CoreProduction;

namespace synoNor.Common.Models.Response
{
    public class CoreSandConsumedResponse
    {
        public List<StockDetail> MyReturnStocks { get; set; }
        public decimal NewSandConsumptionWeight { get; set; }
    }
}
