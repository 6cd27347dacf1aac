/*
 * Describes one production record: entry and batch numbers, the production date and start and end
 * times as DateTime, and metal, furnace and shift as text. Unset dates read as DateTime.MinValue.
 */
using synoNor.Common.Models.Response;
using System;

namespace synoNor.Common.Models.Response
{
   public class SetProductionDetails
    {
        public string OurEntryNo { get; set; }
        public string Batchno { get; set; }
        public DateTime ProductionDate { get; set; }
        public string MetalID { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

    }
}
