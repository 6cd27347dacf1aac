/*
 * Request model for an export summary over a date range, scoped by entity and plant.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetExportSummary
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
