/*
 * Gives CastingRequestContext its entity, a plant id kept as text, and a customer.
 */
using System;

namespace DAL.Models
{
    public partial class CastingRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public Guid CustomerId { get; set; }
    }
}
