using System;

namespace DAL.Models
{
    /// <summary>
    /// Filters and paging of the interplant core inward and transfer registers; InwardId or
    /// TransferId picks one entry for its slip.
    /// </summary>
    public partial class InterplantCoreInwardRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public Guid? CoreId { get; set; }
        public string InwardNo { get; set; }
        public string ChallanNo { get; set; }
        public long InwardId { get; set; }
        public long TransferId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
