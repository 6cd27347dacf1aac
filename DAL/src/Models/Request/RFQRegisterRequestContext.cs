/*
 * Carries plant, paging, series, date range, RFQ, supplier and user filters for the RFQ register.
 * Each is a plain settable property.
 */
using System;

namespace DAL.Models.Request
{
    public partial class RFQRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int SeriesId { get; set; }
        public string SeriesName { get; set; }
        /// <summary>
        /// FromDate and ToDate are non-nullable and stay at DateTime.MinValue when unset.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public long MasterId { get; set; }
        public string RFQNo { get; set; }
        public Guid SupplierId { get; set; }
        public string SupplierName { get; set; }
        public long UserId { get; set; }
        public string CreatedBy { get; set; }
    }
}
