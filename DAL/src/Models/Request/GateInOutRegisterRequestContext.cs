using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the gate in/out register; InwardId picks one entry.
    /// </summary>
    public partial class GateInOutRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string PartyName { get; set; }
        public long InwardId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
