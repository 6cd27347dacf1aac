using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the gate pass registers; GatePassId picks one pass.
    /// </summary>
    public partial class GetpassRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public Guid SupplierId { get; set; }
        public string PartyName { get; set; }
        public string ReturnNo { get; set; }
        public long GatePassId { get; set; }
        public Guid PurchaseItemId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
