/*
 * Carries every filter that the heat properties and heat treatment registers may send in one
 * class, with the plant as a string and plain paging values.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the heat properties and heat treatment registers.
    /// </summary>
    public partial class HeatPropertiesRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
        public long BatchId { get; set; }
        public Guid CastingId { get; set; }
        public string HeatCode { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        /// <summary>
        /// ToDate is a separate date from DateFrom and DateTo, and nothing here links them.
        /// </summary>
        public DateTime ToDate { get; set; }
        public DateTime ProductionDate { get; set; }
        /// <summary>
        /// Before15Days and FetchAll default to false when a request omits them.
        /// </summary>
        public bool Before15Days { get; set; }
        public bool FetchAll { get; set; }
        public long HeatTreatmentId { get; set; }
        public string CycleNo { get; set; }
        public string CycleType { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
