using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Picks the batches a consumption (ReferanceId) took an item from in a plant.
    /// </summary>
    public partial class DieProductionRequestContext
    {
        public string ReferanceId { get; set; }
        public Guid PurchaseItemId { get; set; }
        public int PlantId { get; set; }
        public int EntityId { get; set; }
    }
}
