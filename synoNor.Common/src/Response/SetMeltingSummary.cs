/*
 * Two row shapes for a per-heat melting summary, sharing most fields but not their numeric types.
 * Weights, yield and unit figures are double in SetMeltingSummary and float in
 * SetMeltingSummaryData, while molten metal, rejection and loss stay decimal in both. Copying from
 * the first to the second needs explicit casts from double to float, and these casts can round.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetMeltingSummary
    {
        public long SrNo { get; set; }

        public string ProductionDate { get; set; }

        /// <summary>
        /// This DateTime copy of the date sorts chronologically, which the text ProductionDate does
        /// not in general.
        /// </summary>
        public DateTime ProductionDateOrderBy { get; set; }

        public string HeatNo { get; set; }

        public string Furnace { get; set; }

        public string Shift { get; set; }

        public string MetalName { get; set; }

        public string Melter { get; set; }

        public decimal MoltenMetalQty { get; set; }

        public double CF { get; set; }

        public double TotalProductionWeight { get; set; }

        public double OKWeight { get; set; }

        public double IgnotQty { get; set; }

        public decimal TotalRejWeightinKG { get; set; }

        public double Yield { get; set; }

        public decimal RejPer { get; set; }

        public double UnitConsumed { get; set; }

        public double UnitPerKg { get; set; }

        public double ReclaimedQtyinKG { get; set; }

        public decimal LossQtyinKG { get; set; }

        public string MTime { get; set; }

        public long MetalId { get; set; }

        public long BatchId { get; set; }

        public string FShortCode { get; set; }
    }

    /// <summary>
    /// Variant row that adds RRQty, BackToFurnanceQty, TotalPouring and LossQtyinKGForTotal, and
    /// lacks CF, ProductionDateOrderBy and FShortCode.
    /// </summary>
    public class SetMeltingSummaryData
    {
        public long SrNo { get; set; }

        public string ProductionDate { get; set; }

        public string HeatNo { get; set; }

        public string Furnace { get; set; }

        public string Shift { get; set; }

        public string Melter { get; set; }

        public string MetalName { get; set; }

        public decimal MoltenMetalQty { get; set; }

        /// <summary>
        /// A float keeps about seven significant digits, so large weights here can round compared
        /// with the double fields of SetMeltingSummary.
        /// </summary>
        public float TotalProductionWeight { get; set; }

        public float OKWeight { get; set; }

        public decimal TotalRejWeightinKG { get; set; }

        public decimal RejPer { get; set; }

        public float UnitConsumed { get; set; }

        public float UnitPerKg { get; set; }

        public float RRQty { get; set; }

        public float IgnotQty { get; set; }

        public decimal LossQtyinKG { get; set; }

        public float Yield { get; set; }

        public string MTime { get; set; }

        public long MetalId { get; set; }

        public long BatchId { get; set; }

        public float ReclaimedQtyinKG { get; set; }

        public decimal LossQtyinKGForTotal { get; set; }

        public float BackToFurnanceQty { get; set; }

        public float TotalPouring { get; set; }
         
    }
}
