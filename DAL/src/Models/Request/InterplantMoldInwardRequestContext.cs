using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the interplant mold inward and transfer registers; InwardId or
    /// TransferId picks one entry for its slip.
    /// </summary>
    public partial class InterplantMoldInwardRequestContext
    {
        public int EntityID { get; set; }
        public string PlantIdString { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public Guid? PatternId { get; set; }
        public int SandTypeId { get; set; }
        public string InwardNo { get; set; }
        public string ChallanNo { get; set; }
        public long InwardId { get; set; }
        public long TransferId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
