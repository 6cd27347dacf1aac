/*
 * Plain property bag with no behaviour: the batch is identified by the integer batchID and
 * BatchType, and every other value, including times, durations, temperatures, meter readings and
 * percentages, is stored as a string.
 */
namespace synoNor.Common.Models.Response
{
    public class HeatDetails
    {
        public int batchID { get; set; }
        public string batchno { get; set; }
        public int BatchType { get; set; }
        public string GradeName { get; set; }
        public string LogsheetNo { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        /// <summary>
        /// TimeDuration is its own string rather than being computed from StartTime and EndTime, so
        /// nothing here keeps the three consistent.
        /// </summary>
        public string TimeDuration { get; set; }
        public string MinHeattime { get; set; }
        public string MaxHeattime { get; set; }
        public string MeltingTemp { get; set; }
        public string FirstBoxPouringTemp { get; set; }
        public string LastBoxPouringTemp { get; set; }
        public string Electricalreadingfrom { get; set; }
        public string Electricalreadingto { get; set; }
        public string Electricalreadingused { get; set; }
        public string MeterMultiplicationFactor { get; set; }
        public string ElectricMeterReadingUnitConsumed { get; set; }
        public string CarbonPercentage { get; set; }
        public string SilicaPercentage { get; set; }
        public string CePercentage { get; set; }
        public string HeatTimeReason { get; set; }
        public string Remarks { get; set; }
    }
}
