/*
 * Per-pattern planning row for molds still needed, combining plan and pending quantities with mold
 * counts and weights.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetMoldRequiredForProduction
    {
        public long SrNo { get; set; }
        public string PatternCode { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public long PlanQty { get; set; }
        public long PendingPlanQty { get; set; }
        public long Mold { get; set; }
        public long MoldQty { get; set; }
        public long RequiredMold { get; set; }
        public Guid PatternId { get; set; }
        /// <summary>
        /// NoOfPatternOnMatchPlate and MoldPlanQty are int while the other counts are long, so
        /// assigning a long value to them needs a cast.
        /// </summary>
        public int NoOfPatternOnMatchPlate { get; set; }
        public int MoldPlanQty { get; set; }
        public long RequiredMoldForProduction { get; set; }
        public long TobePlannedMold { get; set; }
        public decimal GrossWeight { get; set; }
        public decimal PendingWeight { get; set; }
        public decimal MoldedGrossWight { get; set; }
        /// <summary>
        /// PouredQty is decimal, unlike the whole-number quantity fields above.
        /// </summary>
        public decimal PouredQty { get; set; }
    }
}
