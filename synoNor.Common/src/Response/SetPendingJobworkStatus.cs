/*
 * Holds every field of the pending job-work row plus a heat number and heat code, but stores
 * whole-number long counts and decimal weights.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPendingJobWorkStatus
    {
        public long SRNO { get; set; }
        public string CustomerName { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string MetalName { get; set; }
        public string JONO { get; set; }
        public string JODate { get; set; }
        /// <summary>
        /// These counts are long here but double in SetPendingJobwork. Moving a value from there to
        /// here needs an explicit cast, and that cast drops any fraction.
        /// </summary>
        public long OutwardQty { get; set; }
        public long InwardQty { get; set; }
        public long PendingQty { get; set; }
        public decimal PerPcWeight { get; set; }
        public decimal PendingWeight { get; set; }
        public long SinceDays { get; set; }
        public string HeatNo { get; set; }
        public string HeatCode { get; set; }
        public string ProcessName { get; set; }
        public string DeliveryDate { get; set; }
        public string FilePath { get; set; }
    }
}
