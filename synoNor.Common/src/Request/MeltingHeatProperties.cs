/*
 * Holds one heat's number, log sheet, start, end and superheat times, meter readings and three
 * temperatures. Unlike HeatGeneralDetails, the times are DateTime and the readings float, so
 * values arrive already typed.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class MeltingHeatProperties
    {
        public string HeatNo { get; set; }
        public string LogSheetNo { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set;}
        public DateTime SuperHeatTime { get; set; }
        public float StartMeterReading { get; set; }
        public float EndMeterReading { get; set; }
        public float MeltingTemp { get; set; }
        public float FirstBoxPouringTemp { get; set; }
        public float LasttBoxPouringTemp { get; set; }
    }
}
