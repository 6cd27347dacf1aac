/*
 * Carries the account payable register's filters and paging: payable and invoice Guids, invoice
 * number, supplier, a date range and an int InitialLoad. CreatedBy is a string here.
 */
using System;

namespace DAL.Models.Request
{
    public partial class AccountPayableRegisterRequestContext
    {
        public int EntityId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int InitialLoad { get; set; }
        public Guid AccountPaybleId { get; set; }
        public Guid PurchaseInvoiceId { get; set; }
        public string InvoiceNo { get; set; }
        public Guid SupplierId { get; set; }
        public string SupplierName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string CreatedBy { get; set; }
    }
}
