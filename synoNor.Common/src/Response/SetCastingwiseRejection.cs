/*
 * Holds one rejection record for a casting: its reason, date, heat, rejected amount and the
 * production quantity it is counted against.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetCastingwiseRejection
    {
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string MetalName { get; set; }
        public System.Int64 ProductionQty { get; set; }
        public string RejectionDate { get; set; }
        public string Reason { get; set; }
        public System.Int64 RejectedQty { get; set; }
        public decimal RejectedWeight { get; set; }
        public string HeatNo { get; set; }
        public string HeatCode { get; set; }
        /// <summary>
        /// RejectedQty1 is a separate Int64 count, distinct from RejectedQty.
        /// </summary>
        public System.Int64 RejectedQty1 { get; set; }
    }
}
