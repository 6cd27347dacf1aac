/*
 * Carries paging, quotation and supplier Guids, and a non-nullable date range for the supplier
 * quotation register.
 */
using System;

namespace DAL.Models.Request
{
    public partial class SupplierQuotationRegisterRequestContext
    {
        public int EntityId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public Guid QuotationId { get; set; }
        public Guid SupplierId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
