/*
 * Holds a date range, purchase item, customer, order, item group, type and sub-group ids, an
 * entity and a plant string for a supplier delivery performance query.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetSupplierDeliveryPerfomance
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid purchaseItemId { get; set; }
        public Guid customerId { get; set; }
        public Guid purchaseOrderId { get; set; }
        public Guid itemGroupId { get; set; }
        public Guid itemTypeId { get; set; }
        public Guid itemSubGroupId { get; set; }
        public int entityId { get; set; }
        /// <summary>
        /// The plant is free text here, not parsed or checked.
        /// </summary>
        public string plantIdString { get; set; }
    }


}
