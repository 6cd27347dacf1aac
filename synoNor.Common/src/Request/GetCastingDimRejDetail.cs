/*
 * Holds a date range, entity, plant text and casting Guid as request filters.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingDimRejDetail
    {
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public Guid castingId { get; set; }
    }
}
