/*
 * Holds average heat time filters: a date range, operator id, furnace and shift text, entity and
 * plant.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetAvgHeatTime
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int OperatorId { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public int EntityId { get; set; }
        public string PlantID { get; set; }
    }
}
