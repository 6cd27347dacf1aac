/*
 * Holds the filters, paging and keys for the quotation register: customer, date range, plant,
 * series, label and module filters, and quotation and item keys.
 */
using System;

namespace DAL.Models.Request
{
    public partial class QuotationRegisterRequestContext
    {
        public bool Active { get; set; }
        public Guid CustomerId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int EntityId { get; set; }
        public bool IfActiveCustomerNameCode { get; set; }
        public int InitialLoad { get; set; }
        /// <summary>
        /// IsActive is separate from Active above, so setting one leaves the other as it was.
        /// </summary>
        public bool IsActive { get; set; }
        public int LablelIdFilter { get; set; }
        public int ModuleIdFilter { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public string PageType { get; set; }
        public string PlantId { get; set; }
        public long QuotationId { get; set; }
        public long QuotationItemTransId { get; set; }
        public int SeriesId { get; set; }
    }
}
