/*
 * Carries a customer's Guid identifier together with its name and code.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCustomerNameCode
    {
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
    }
}
