/*
 * Request model for an HSN sales summary over a date range, scoped by entity and a plant string.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetHSNSalesSummaryReport
    {
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
        public int entityId { get; set; }
        public string PlantString { get; set; }
    }
}
