/*
 * Holds one month row comparing a casting's production with its rejections, giving quantities,
 * weights and a rejection percentage.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetCastingWiseComparisonAnalysis
    {
        public System.Int64 RowNo { get; set; }
        public string Months { get; set; }
        public System.Int64 ProductionQty { get; set; }
        public decimal ProductionWeight { get; set; }
        public System.Int64 RejectionQty { get; set; }
        public decimal RejectionWeight { get; set; }
        /// <summary>
        /// The CR quantity and weight form a second rejection pair, kept separate from RejectionQty
        /// and RejectionWeight.
        /// </summary>
        public System.Int64 CRRejectionQty { get; set; }
        public decimal CRRejectionWeight { get; set; }
        public decimal PerOfRejection { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
    }
}
