using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the core material consumption register.
    /// </summary>
    public partial class CoreMaterialConsumptionRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public Guid? PurchaseItemId { get; set; }
        public Guid? PatternId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
