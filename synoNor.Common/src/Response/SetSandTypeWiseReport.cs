/*
 * Wraps a list of sand-type report rows, and the list reads null until assigned. Each row pairs
 * casting and process Guid keys with names, codes, quantities, an int ProcessSequence and weights.
 * The weights mix a decimal Weight with float PerPcWeight, TotalWeight and TotalWeight1, so
 * combining them needs casts.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetSandTypeWiseReport
    {
        public List<SandTypeWiseReport> SandTypeWiseReport { get; set; }
    }

    public class SandTypeWiseReport
    {
        public long Qty { get; set; }
        public decimal Weight { get; set; }
        public Guid CastingID { get; set; }
        public Guid ProcessID { get; set; }
        public string ProcessName { get; set; }
        public string CastingName { get; set; }
        public string PatternCode { get; set; }
        public string CastingCode { get; set; }
        public float PerPcWeight { get; set; }
        public long ProductionQty { get; set; }
        public float TotalWeight1 { get; set; }
        public int ProcessSequence { get; set; }
        public float TotalWeight { get; set; }
    }
}
