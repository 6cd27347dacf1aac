using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the requisition (indent) register; MRID and UserId short-close one indent.
    /// </summary>
    public partial class MaterialRequisitionRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string IndentCode { get; set; }
        public long RequiredBy { get; set; }
        public string Status { get; set; }
        public long MRID { get; set; }
        public long UserId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
