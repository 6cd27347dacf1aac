using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the raw material rejection register; RejectionId picks one rejection.
    /// </summary>
    public partial class RawMaterialRejectionRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string RejectionCode { get; set; }
        public Guid PurchaseItemId { get; set; }
        public long RejectionId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
