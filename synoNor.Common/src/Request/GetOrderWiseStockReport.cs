/*
 * Request model for an order-wise stock report, with customer, casting, metal, order and batch
 * fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetOrderWiseStockReport
    {
        public Guid customerId { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public int metalId { get; set; }
        /// <summary>
        /// showHeatWise, showHeatCodeWise, isKgCheck and printOrderNumber are independent bools,
        /// each false unless set.
        /// </summary>
        public bool showHeatWise { get; set; }
        public bool showHeatCodeWise { get; set; }
        public bool isKgCheck { get; set; }
        public Guid orderId { get; set; }
        public int batchId { get; set; }
        public bool printOrderNumber { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
