using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the consumption register and its reports.
    /// </summary>
    public partial class ConsumptionRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public Guid PurchaseItemId { get; set; }
        public string BatchNo { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
