/*
 * Holds a customer name and its Guid. The name is null until assigned.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class SetCustomerCodeActive
    {
        public String CustomerName { get; set; }
        public Guid CustomerId { get; set; }
    }
}
