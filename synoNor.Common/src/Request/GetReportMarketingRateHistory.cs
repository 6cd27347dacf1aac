/*
 * Carries entity, plant and customer selection for a marketing rate history report; IsAllCustomers
 * is an int flag while codeOrName is a bool.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetReportMarketingRateHistory
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
        public string customerFlag { get; set; }
        public bool codeOrName { get; set; }
        public int IsAllCustomers { get; set; }
        public Guid CustomerId { get; set; }
    }
}
