/*
 * Holds comparison filters: a date range, casting, customer and metal ids, casting and customer
 * names, metal group, entity, plant, and an isProductionDate switch that defaults to false.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingWiseComparisonAnalysis
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public int metalId { get; set; }
        public bool isProductionDate { get; set; }
        public string metalGroup { get; set; }
        public string castingName { get; set; }
        public string customerName { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
