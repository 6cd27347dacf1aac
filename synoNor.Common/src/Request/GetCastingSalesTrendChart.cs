/*
 * Holds sales trend filters by casting, customer and metal, each as id and name, with metal and
 * customer group text, entity, plant and an int SeriesId.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingSalesTrendChart
    {
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public int metalId { get; set; }
        public string metalGroup { get; set; }
        public string castingName { get; set; }
        public string customerName { get; set; }
        public string metalName { get; set; }
        public string customerGroup { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public int SeriesId { get; set; }
    }
}
