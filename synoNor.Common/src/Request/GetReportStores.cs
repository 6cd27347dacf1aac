/*
 * Shared filter for stores reports. It holds item, group, subgroup, type, casting, customer,
 * customer category and customer type Guids, a date range, an entity, a plant string and several
 * display flags.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetReportStores
    {
        public Guid itemId { get; set; }
        public Guid groupId { get; set; }
        public Guid subGroupId { get; set; }
        public Guid typeId { get; set; }
        public int entityId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        /// <summary>
        /// Each bool switch defaults to false, so any switch the caller omits is off.
        /// </summary>
        public bool isIncludeZero { get; set; }
        public bool isHNSWise { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public string itemName { get; set; }
        public Guid customerCategoryId { get; set; }
        public Guid customerTypeId { get; set; }
        public string plantId { get; set; }
        public bool gradeWise { get; set; }
        public bool flagForCus { get; set; }
        public bool active { get; set; }
        public bool isFloorStockDisplay { get; set; }
    }
}
