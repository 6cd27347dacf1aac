/*
 * Holds power consumption filters: a date range, meters text, day-wise and all-meter switches, a
 * financial year string, entity and plant.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetDayWisePowerConsuption
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public string meters { get; set; }
        public bool isDayWise { get; set; }
        public bool isAllMeter { get; set; }
        public string financialYear { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
