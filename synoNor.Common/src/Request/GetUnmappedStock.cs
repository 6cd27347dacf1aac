/*
 * Identifies stock by casting, metal, batch and order line, with entity and plant, and carries an
 * IsUnMapped switch for an unmapped stock query.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetUnmappedStock
    {
        public Guid CastingId { get; set; }
        public int MetalId { get; set; }
        public int BatchId { get; set; }
        public Guid OrderTransId { get; set; }
        public string CastingName { get; set; }
        public Boolean IsUnMapped { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }

    }
}
