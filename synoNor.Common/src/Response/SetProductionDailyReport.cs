/*
 * Wraps a daily production report in two lists: numbered rows with a text production label, heat
 * total and metal, and label totals. Both lists are null until set.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
   public class SetProductionDailyReport
    {
        public List<ProductionDailyReport> ProductionDailyReport { get; set; }
        public List<Production> Production { get; set; }
    }
    public class ProductionDailyReport
    {
        public long srno { get; set; }

        public string production { get; set; }

        public long totlaheat { get; set; }
        public string MetalName { get; set; }
    }

    public class Production
    {
        public string production { get; set; }

        public long Total { get; set; }

    }

}
