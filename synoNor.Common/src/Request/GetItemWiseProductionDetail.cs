/*
 * Request model for item-wise production detail over a date range, with casting, customer,
 * furnace, shift and metal fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetItemWiseProductionDetail
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        /// <summary>
        /// isRejectionDateWise and isRequestFromApp are separate switches, both false unless set.
        /// </summary>
        public bool isRejectionDateWise { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public string furnace { get; set; }
        public string shift { get; set; }
        public int metalId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public bool isRequestFromApp { get; set; }
    }
}
