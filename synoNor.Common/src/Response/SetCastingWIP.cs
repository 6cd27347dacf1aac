/*
 * Holds one casting's work-in-progress summary: its identity, metal, stock and total weight.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetCastingWIP
    {
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        /// <summary>
        /// MetalId is long here, while CastingProfitabilityReport uses int.
        /// </summary>
        public long MetalId { get; set; }
        public string MetalName { get; set; }
        public Guid CastingId { get; set; }
        public double Stock { get; set; }
        public double TotalWeight { get; set; }
    }
}
