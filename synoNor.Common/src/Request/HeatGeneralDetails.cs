/*
 * Carries one batch's general heat record, with log sheet, times, temperatures, electric meter
 * readings and chemistry percentages, and types every measured value as a string.
 */
using synoNor.Models;

namespace synoNor.Common.Models.Request
{
    public class HeatGeneralDetails
    {
        public int BatchID { get; set; }
        public int TabName { get; set; }
        public string LogsheetNo { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string TimeDuration { get; set; }
        public string MeltingTemp { get; set; }
        public string FirstBoxPouringTemp { get; set; }
        public string LastBoxPouringTemp { get; set; }
        /// <summary>
        /// The meter readings from, to and used, the multiplication factor and the units consumed
        /// are separate strings; nothing here derives one from the others.
        /// </summary>
        public string Electricalreadingfrom { get; set; }
        public string Electricalreadingto { get; set; }
        public string Electricalreadingused { get; set; }
        public string MeterMultiplicationFactor { get; set; }
        public string ElectricMeterReadingUnitConsumed { get; set; }
        public string HeatTimeReason { get; set; }
        public string Remarks { get; set; }
        public string CarbonPercentage { get; set; }
        public string SilicaPercentage { get; set; }
        public string CePercentage { get; set; }
    }
}
