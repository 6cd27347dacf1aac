using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the machine shop rework register, and the process-perform entry its lookups and delete act on.
    /// </summary>
    public partial class MachineShopReworkRequestContext
    {
        public int EntityID { get; set; }
        public string PlantId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public Guid CastingID { get; set; }
        public Guid ProcessID { get; set; }
        public string HeatCode { get; set; }
        public int Parameter { get; set; }
        public Guid MSProcessPerformID { get; set; }
        public int UserId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
