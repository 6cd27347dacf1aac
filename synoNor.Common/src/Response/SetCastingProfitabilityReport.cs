/*
 * Wraps a list of per-casting profitability rows. Each row gives metal, production weight, sales
 * per piece, profit and a profitability figure.
 */
using System.Collections.Generic;
namespace synoNor.Common.Models.Response
{
    public class SetCastingProfitabilityReport
    {
        /// <summary>
        /// No constructor creates this list, so it stays null until assigned.
        /// </summary>
        public List<CastingProfitabilityReport> CastingProfitabilityReport { get; set; }
    }

    public class CastingProfitabilityReport
    {
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string MetalName { get; set; }
        public double ProductionWeight { get; set; }
        public double CastingPer { get; set; }
        public double SalesPerPc { get; set; }
        /// <summary>
        /// ProfitAmount is float while the figures around it are double, so it keeps fewer
        /// significant digits.
        /// </summary>
        public float ProfitAmount { get; set; }
        public double Profitability { get; set; }
        public int MetalId { get; set; }
        public string CastingNameCode { get; set; }
    }
}
