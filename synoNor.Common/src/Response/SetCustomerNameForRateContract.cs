using System;

namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Holds a customer's Guid id and name for a rate contract list.
    /// </summary>
    public class SetCustomerNameForRateContract    {
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
    }
}
