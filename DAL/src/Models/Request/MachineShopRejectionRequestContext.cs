/*
 * Plain settable values with no checks. DateFrom and DateTo are not nullable and read as
 * DateTime.MinValue when unset, and PageNumber and PageSize read as 0.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the machine shop rejection register and its lookups.
    /// </summary>
    public partial class MachineShopRejectionRequestContext
    {
        public int EntityID { get; set; }
        public string PlantId { get; set; }
        public int PageType { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public Guid CastingId { get; set; }
        /// <summary>
        /// This is a long, while CastingId is a Guid.
        /// </summary>
        public long ReasonId { get; set; }
        public string HeatCode { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
