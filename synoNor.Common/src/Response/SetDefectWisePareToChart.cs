/*
 * A row for a defect-wise chart: a reason with its rejected weight, rejected quantity, CumP value
 * and casting name.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetDefectWisePareToChart
    {
        public string Reason { get; set; }
        public decimal Weight { get; set; }
        public Int64 RejectionQty { get; set; }
        public double CumP { get; set; }
        public string CastingName { get; set; }
    }
}
