/*
 * Holds one breakdown summary row for a piece of equipment and a month. Times come as preformatted
 * strings, next to numeric duration, count and percentage fields.
 */
namespace synoNor.Common.Models.Response
{
    public class SetBreakDownReport
    {
        public System.Int64 SrNo { get; set; }
        public System.Int32 Month { get; set; }
        public string MonthName { get; set; }
        public System.Int32 Year { get; set; }
        public string ShortYear { get; set; }
        /// <summary>
        /// These totals are strings and cannot be summed without parsing; BDDuration below is the
        /// numeric Int64 figure.
        /// </summary>
        public string TotalBDTime { get; set; }
        public string TotalProductiveTime { get; set; }
        public double BDPercentage { get; set; }
        public System.Guid EquipmentId { get; set; }
        public string EquipmentName { get; set; }
        public string EquipmentCode { get; set; }
        public System.Int64 BDDuration { get; set; }
        public System.Int32 NoOfBDOccurred { get; set; }
        /// <summary>
        /// MTTR, MTBF and MTTF are Int32, so they hold whole numbers only.
        /// </summary>
        public System.Int32 MTTR { get; set; }
        public System.Int32 MTBF { get; set; }
        public System.Int32 MTTF { get; set; }
    }
}
