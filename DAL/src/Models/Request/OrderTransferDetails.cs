/*
 * Pairs an order, by its Guid key, with an integer status.
 */
using System;

namespace DAL.Models.Request
{
    public partial class OrderTransferDetails
    {
        public Guid OrderUniqueId { get; set; }
        public int Status { get; set; }
    }
}
