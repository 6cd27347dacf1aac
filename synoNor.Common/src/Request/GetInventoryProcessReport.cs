/*
 * Request model for an inventory-by-process report, with casting, customer, customer group, metal,
 * batch, heat code and process fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetInventoryProcessReport
    {
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public Guid customerId { get; set; }
        public int metalId { get; set; }
        public int batchId { get; set; }
        /// <summary>
        /// showHeatWise and showHeatCodeWise are independent bools, so both may be set together.
        /// </summary>
        public bool showHeatWise { get; set; }
        public bool isKg { get; set; }
        public bool showHeatCodeWise { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public string heatCode { get; set; }
        /// <summary>
        /// An int switch paired with the days count that follows. Both default to 0.
        /// </summary>
        public int isMachineShopdays { get; set; }
        public int days { get; set; }
        public bool iscustomerwise { get; set; }
        public bool ispendingcost { get; set; }
        public Guid processId { get; set; }
        public Guid CustomerGroupId { get; set; }
    }
}
