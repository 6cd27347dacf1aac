/*
 * Carries a furnace's id, name, short code and decimal capacity, with the entity, plant and user
 * of the request.
 */
using System;

namespace DAL.Models.Request
{
    public partial class FuranceMasterRequestContext
    {
        public long FurnaceId { get; set; }
        public string FurnaceName { get; set; }
        public string ShortCode { get; set; }
        public decimal Capacity { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public int UserId { get; set; }
    }
}
