/*
 * Holds a customer Guid with entity and plant as request filters.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCustomerPaymentDetails
    {
        public Guid customerId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
