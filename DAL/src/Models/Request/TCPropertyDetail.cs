/*
 * Holds a heat number with its ChemReading, MechReading and MicroReading values, all kept as
 * strings.
 */
using System;

namespace DAL.Models.Request
{
    public partial class TCPropertyDetail
    {
        public string HeatNo { get; set; }
        public string ChemReading { get; set; }
        public string MechReading { get; set; }
        public string MicroReading { get; set; }
    }
}
