/*
 * Pairs an OA number with its customer order Guid.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetOrderDetails
    {
        public string OANo { get; set; }
        public Guid CustomerOrderId { get; set; }
    }
}
