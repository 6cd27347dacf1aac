/*
 * Holds the entity, plant string and non-nullable date range of a marketing dashboard query.
 */
using System;

namespace DAL.Models.Request
{
    public partial class MarketingDashboardRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
