/*
 * Holds first and second readings, as strings, for the chemical, mechanical and micro properties
 * of one heat property record that is tied to a BatchId.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetHeatPropertyReading
    {
        public string ChemFirstReading { get; set; }
        public Int64 HeatPropertyId { get; set; }
        public Int64 BatchId { get; set; }
        public string ChemSecondReading { get; set; }
        public string MechFirstReading { get; set; }
        public string MechSecondReading { get; set; }
        public string MicroFirstReading { get; set; }
        public string MicroSecondReading { get; set; }
    }
}
