/*
 * Holds a supplier Guid with entity and plant as request filters.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingFromSupplier
    {
        public Guid supplierId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
