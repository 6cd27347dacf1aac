/*
 * Holds comparison filters: a date range, casting, customer and customer group Guids, active and
 * isProductionDate switches, casting name, entity and plant; unlike
 * GetCastingWiseComparisonAnalysis it has no metal fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetComparisionAnalysis
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public Guid customerGroupId { get; set; }
        public bool active { get; set; }
        public bool isProductionDate { get; set; }
        public string castingName { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
