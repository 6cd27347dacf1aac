using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the core register; CoreId picks one core (its image).
    /// </summary>
    public partial class CoreRegisterRequestContext
    {
        public string PlantId { get; set; }
        public Guid? CoreId { get; set; }
        public Guid? CoreBoxId { get; set; }
        public string CoreName { get; set; }
        public string CoreBoxName { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
