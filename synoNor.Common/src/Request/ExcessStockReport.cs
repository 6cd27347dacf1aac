/*
 * Request model of settable stock-report options: Guid identifiers, integer codes, strings and
 * boolean switches. When a caller leaves a property unset, a Guid reads as Guid.Empty, an int as
 * 0, a string as null and a bool as false.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class ExcessStockReport
    {
        /// <summary>
        /// isOrderWise and orderWisePouring are independent flags, and nothing in this class ties
        /// one to the other.
        /// </summary>
        public bool isOrderWise { get; set; }
        public bool orderWisePouring { get; set; }
        public Guid dieId { get; set; }
        public Guid castingId { get; set; }
        public int metalId { get; set; }
        public string metalType { get; set; }
        public string orderNo { get; set; }
        public string castingName { get; set; }
        public Guid customerId { get; set; }
        public Guid patternId { get; set; }
        public Guid moldlineId { get; set; }
        public Guid customerOrderId { get; set; }
        public int priority { get; set; }
        public int sandTypeId { get; set; }
        public int core { get; set; }
        public bool availPattern { get; set; }
        public bool active { get; set; }
        public bool includeSaftyStock { get; set; }
        public int entityId { get; set; }
        /// <summary>
        /// plantId is a string here, while entityId is an int.
        /// </summary>
        public string plantId { get; set; }
        public bool IsExcessReport { get; set; }
        public bool ShowAll { get; set; }
        public bool excludeScheduleOrder { get; set; }
        public bool isCustomerWiseGrouping { get; set; }
        public bool excludePendingQty { get; set; }
    }
}
