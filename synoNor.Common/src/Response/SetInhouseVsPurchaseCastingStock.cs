/*
 * Groups two lists of batch stock rows. ProductionStock and PurchaseStock have identical string
 * members but are separate types, and both lists start null because no constructor creates them.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetInhouseVsPurchaseCastingStock
    {
        public List<ProductionStock> ProductionStock { get; set; }
        public List<PurchaseStock> PurchaseStock { get; set; }
    }
    public class ProductionStock
    {
        public string batchno { get; set; }
        public string HeatCode { get; set; }
        public string BatchStock { get; set; }
    }
    public class PurchaseStock
    {
        public string batchno { get; set; }
        public string HeatCode { get; set; }
        public string BatchStock { get; set; }
    }
}
