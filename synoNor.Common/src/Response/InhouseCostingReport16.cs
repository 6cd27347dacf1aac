/*
 * Per-process cost row for a casting and metal. Labour, power, material and job-work costs are
 * whole-number longs, while ReworkLabourCost alone is a string, ProcessSequence is text, and
 * IsRework is an int rather than a bool.
 */
using System;
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport16
    {
        public System.Guid CastingID { get; set; }
        public long MetalID { get; set; }
        public System.Guid ProcessID { get; set; }
        public string Operation { get; set; }
        public string ProcessSequence { get; set; }
        public long ProcessQty { get; set; }
        public long LabourCost { get; set; }
        public long PowerCost { get; set; }
        public long MaterialCost { get; set; }
        public long JobWorkCost { get; set; }
        public long PerPcCostJ { get; set; }
        public long JobWorkQty { get; set; }
        public int IsRework { get; set; }
        public string ReworkLabourCost { get; set; }
        public int SrNo { get; set; }
    }
}
