/*
 * Holds the filters and paging values that one request of the core production or core rejection
 * register sends, each a plain settable property with no validation.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the core production and core rejection registers;
    /// CoreProductionMasterId picks one entry.
    /// </summary>
    public partial class CoreProductionRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// Only the two dates are nullable, so only they can arrive unset as null; the ids and
        /// flags below always hold a value, their type's default when omitted.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public Guid CoreProductionMasterId { get; set; }
        public Guid CoreId { get; set; }
        public Guid CastingId { get; set; }
        public Guid PatternID { get; set; }
        public string DepartmentCode { get; set; }
        public bool UsedForProduction { get; set; }
        public int CoreMakerId { get; set; }
        public int ShiftId { get; set; }
        public int SandTypeId { get; set; }
        public int UserId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
