/*
 * Holds a date range, casting and entity, plus the isTransection and withBatchDetails switches,
 * for a stock transaction report request.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetStockTransactionReport
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public bool isTransection { get; set; }
        public int entityId { get; set; }
        public Boolean withBatchDetails { get; set; }
    }
}
