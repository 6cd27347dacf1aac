/*
 * Carries a company code, entity and a list of order transfer details, which stays null unless
 * set.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class CustomerOrderRequestContext
    {
        public string CompanyCode { get; set; }
        public int EntityId { get; set; }
        public List<OrderTransferDetails> OrderTransferDetails { get; set; }
    }
}
