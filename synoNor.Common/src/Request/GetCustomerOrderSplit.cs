/*
 * Holds customer order filters: order number and OASrNo text, casting, customer and metal ids,
 * entity, plant, an int condition of supply, paging values and an order approval switch.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCustomerOrderSplit
    {
        public string customerOrderNo { get; set; }
        public string castingName { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public int metalId { get; set; }
        public string OASrNo { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        /// <summary>
        /// fromDate and toDate are strings, not DateTime, so their format is set by whoever fills
        /// and reads them.
        /// </summary>
        public string fromDate { get; set; }
        public string toDate { get; set; }
        public int condOfSupply { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }

        public int InitialLoad { get; set; }
        public Guid OrderTransId { get; set; }
        public bool orderApprovalRequire { get; set; }
    }
}
