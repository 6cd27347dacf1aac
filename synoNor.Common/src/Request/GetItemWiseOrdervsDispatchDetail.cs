/*
 * Request model for item-wise order versus dispatch detail over a date range, with casting and
 * customer fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetItemWiseOrdervsDispatchDetail
    {
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        /// <summary>
        /// flagForCustomerGroup, active, excluedZero and OrderApprovalRequire are independent
        /// bools, each false unless set.
        /// </summary>
        public bool flagForCustomerGroup { get; set; }
        public bool active { get; set; }
        public bool excluedZero { get; set; }
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public bool OrderApprovalRequire { get; set; }
    }
}
