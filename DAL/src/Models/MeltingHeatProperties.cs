using System;

namespace DAL.Models
{
    /// <summary>
    /// The heat readings of a melting: times, meter readings and temperatures.
    /// </summary>
    public partial class MeltingHeatProperties
    {
        public string heatNo { get; set; }
        public string logSheetNo { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
        public DateTime superHeatTime { get; set; }
        public float startMeterReading { get; set; }
        public float endMeterReading { get; set; }
        public float meltingTemp { get; set; }
        public float firstBoxPouringTemp { get; set; }
        public float lasttBoxPouringTemp { get; set; }
    }
}
