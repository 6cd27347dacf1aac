/*
 * Request model for a value-wise consumption report over a date range, with purchase item, item
 * group and subgroup Guids.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetConsumptionReportValueWise
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid purchaseItemId { get; set; }
        public Guid itemGroup { get; set; }
        public Guid itemSubGroup { get; set; }
        /// <summary>
        /// rateType is an int here, while both costing report requests carry it as a string.
        /// </summary>
        public int rateType { get; set; }
        public Boolean inwardBatchWise { get; set; }
        public int parameter { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
