/*
 * Carries plant, date range, invoice, location, casting and paging filters.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the warehouse register.
    /// </summary>
    public partial class WareHouseRegisterRequestContex
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// FromDate and ToDate are nullable, so either one can be left without a value.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string InvoiceNo { get; set; }
        public long LocationId { get; set; }
        public Guid CastingId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
