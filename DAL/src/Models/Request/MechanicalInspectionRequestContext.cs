/*
 * Query values for the mechanical inspection register: entity and plant scope, a date window,
 * batch, casting and heat code filters, and paging.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the mechanical inspection register.
    /// </summary>
    public partial class MechanicalInspectionRequestContext
    {
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
        /// <summary>
        /// These are not nullable, so an end left unset is DateTime.MinValue.
        /// </summary>
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public long BatchId { get; set; }
        public Guid CastingId { get; set; }
        public string HeatCode { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
