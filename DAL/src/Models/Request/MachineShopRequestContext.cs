using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the machine shop process-perform register, and the entry its edit and heat lookups act on.
    /// </summary>
    public partial class MachineShopRequestContext
    {
        public int EntityID { get; set; }
        public string PlantId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public Guid castingID { get; set; }
        public Guid ProcessID { get; set; }
        public string HeatCode { get; set; }
        public int Parameter { get; set; }
        public Guid MSProcessPerformID { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
