/*
 * Wraps a list of in-house costing rows per casting, with production weight, percentages, sales
 * per piece and profit figures; the list is null until assigned.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetFetchInhouseCostingReport
    {
        public List<FetchInhouseCostingReport> FetchInhouseCostingReport { get; set; }
    }
    public class FetchInhouseCostingReport
    {
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string MetalName { get; set; }
        public Int64 ProductionWeight { get; set; }
        public double CastingPer { get; set; }
        public double SalesPerPc { get; set; }
        /// <summary>
        /// ProfitAmount and ProductionWeight are Int64 and so hold whole numbers only, while
        /// Profitability and SalesPerPc are double.
        /// </summary>
        public Int64 ProfitAmount { get; set; }
        public double Profitability { get; set; }
        public Guid CastingId { get; set; }
        public Int64 MetalId { get; set; }
        public string CastingNameCode { get; set; }


    }
}
