/*
 * Holds a customer Guid and customer name.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetSupplierOfJobOut
    {
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
    }
}
