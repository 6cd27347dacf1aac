using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the mold production register; MoldingEntryId picks one entry and
    /// HeatCode one of its heat codes.
    /// </summary>
    public partial class MoldProductionRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public Guid? CastingId { get; set; }
        public Guid? PatternId { get; set; }
        public Guid MoldingEntryId { get; set; }
        public string HeatCode { get; set; }
        public int ShiftId { get; set; }
        public int UserId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
