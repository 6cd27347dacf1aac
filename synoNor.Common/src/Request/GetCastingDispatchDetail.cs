/*
 * Holds dispatch detail filters: a date range, casting and customer Guids, an int batch id,
 * casting name, entity, plant and heat code text.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingDispatchDetail
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public int batchId { get; set; }
        public string castingName { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public string HeatCode { get; set; }
    }
}
