/*
 * Names the casting, entity and plant whose heat-wise stock breakup is wanted.
 */
using System;

namespace DAL.Models.Request
{
    public partial class FetchHeatwiseStockBreakupRequest
    {
        public Guid CastingId { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}
