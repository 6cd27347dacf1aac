/*
 * The dates are nullable, so a missing bound is null, while unset Guid and long filters fall to
 * Guid.Empty and 0. Flag is free text.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the casting purchase inward screens and checks.
    /// </summary>
    public partial class CastingPurchaseInwadRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public long SeriesId { get; set; }
        public Guid SupplierId { get; set; }
        public Guid CastingId { get; set; }
        public string ChallanNo { get; set; }
        public string InvoiceNo { get; set; }
        public long InwardId { get; set; }
        public string Flag { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
