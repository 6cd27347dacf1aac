/*
 * Holds the filters and paging for the supplier bill booking register: plant, supplier, customer,
 * item, invoice, PO, series, page and module names, type, date range and user. There is no
 * validation or logic.
 */
using System;

namespace DAL.Models.Request
{
    public partial class SupplierBillBookingRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// PlantString is a second string alongside PlantId, and the two are set independently.
        /// </summary>
        public string PlantString { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int InitialLoad { get; set; }
        public Guid SupplierId { get; set; }
        public Guid CustomerId { get; set; }
        public Guid PurchaseItemId { get; set; }
        public Guid PurchaseInvoiceId { get; set; }
        public Guid PoId { get; set; }
        public string ItemName { get; set; }
        public int SeriesId { get; set; }
        public int SeriesType { get; set; }
        public string PageName { get; set; }
        public string ModuleName { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// StartDate and EndDate are non-nullable and default to DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public long UserId { get; set; }
        public string CreatedBy { get; set; }
    }
}
