/*
 * Holds the date range, GRN and slip numbers, supplier and paging of one inspection intimation
 * register request; the plant is sent as a string and the dates cannot be null.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and paging of the inspection intimation register.
    /// </summary>
    public partial class InspecationIntimationRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string GRNNo { get; set; }
        public string SlipNo { get; set; }
        public Guid SupplierId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
