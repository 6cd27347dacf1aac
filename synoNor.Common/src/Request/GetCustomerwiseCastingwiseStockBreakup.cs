/*
 * Request model for a customer-wise, casting-wise stock breakup over a date range, with casting,
 * pattern, customer, customer group and metal fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCustomerwiseCastingwiseStockBreakup
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public Guid patternId { get; set; }
        public string castingName { get; set; }
        public Guid customerId { get; set; }
        public Guid customerGroupId { get; set; }
        public int metalId { get; set; }
        public bool isProductionDate { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public int pageType { get; set; }
        /// <summary>
        /// The plant is carried twice, as the string plantId and as this int. The two are set
        /// independently.
        /// </summary>
        public int plantIdInt { get; set; }
        public bool OrderApprovalRequire { get; set; }
    }
}
