/*
 * Every time, temperature and meter reading is kept as a string, so values stay in whatever text
 * form the caller sends and must be parsed before any arithmetic.
 */
namespace DAL.Models
{
    /// <summary>
    /// The general details of a heat (times, temperatures, meter readings) saved from a heat tab.
    /// </summary>
    public partial class HeatGeneralDetails
    {
        public int BatchID { get; set; }
        /// <summary>
        /// TabName is an int, not a text name.
        /// </summary>
        public int TabName { get; set; }
        public string LogsheetNo { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string TimeDuration { get; set; }
        public string MeltingTemp { get; set; }
        public string FirstBoxPouringTemp { get; set; }
        public string LastBoxPouringTemp { get; set; }
        public string Electricalreadingfrom { get; set; }
        public string Electricalreadingto { get; set; }
        /// <summary>
        /// Stored as given; nothing here works it out from the from and to readings.
        /// </summary>
        public string Electricalreadingused { get; set; }
        public string MeterMultiplicationFactor { get; set; }
        public string ElectricMeterReadingUnitConsumed { get; set; }
        public string HeatTimeReason { get; set; }
        public string Remarks { get; set; }
    }
}
