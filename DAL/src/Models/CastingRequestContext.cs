using System;

namespace DAL.Models
{
    public partial class CastingRequestContext
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public Guid CustomerId { get; set; }
    }
}
