/*
 * Carries a company code, an entity and a list of InvoiceTransferDetails; the list is null unless
 * set.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models
{
    public partial class InvoiceNoRequestContext
    {
        public string CompanyCode { get; set; }
        public int EntityId { get; set; }
        public List<InvoiceTransferDetails> InvoiceTransferDetails { get; set; }
    }
}
