/*
 * Carries one purchase-order follow-up row: customer and order keys, order and delivery dates, the
 * item, and three double quantities for ordered, received and pending amounts with their unit.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPOFollowUpList
    {
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public Guid PurchaseOrderId { get; set; }
        public string PONo { get; set; }
        /// <summary>
        /// PODate and DeliveryDate are DateTime, so an unset value reads as DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime PODate { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public double POQty { get; set; }
        public double ReceivedQty { get; set; }
        public double PendingQty { get; set; }
        public string UOM { get; set; }
    }
}
