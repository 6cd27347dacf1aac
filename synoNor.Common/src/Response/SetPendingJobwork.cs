/*
 * Describes one pending job-work row: customer, casting, job order, process and file text, counts
 * and per-piece weight as double, and the pending weight as decimal.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPendingJobwork
    {
        public long SRNO { get; set; }
        public string CustomerName { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string JONO { get; set; }
        public string JODate { get; set; }
        public double OutwardQty { get; set; }
        public double InwardQty { get; set; }
        public double PendingQty { get; set; }
        public double PerPcWeight { get; set; }
        /// <summary>
        /// PendingWeight is decimal while PerPcWeight and PendingQty are double, so storing their
        /// product here needs an explicit cast in C#.
        /// </summary>
        public decimal PendingWeight { get; set; }
        public string MetalName { get; set; }
        public int SinceDays { get; set; }
        public string DeliveryDate { get; set; }
        public string ProcessName { get; set; }
        public string FilePath { get; set; }

    }
}
