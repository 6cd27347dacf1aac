using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the power meter readings.
    /// </summary>
    public partial class PowerConsumptionRegisterRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public long MeterId { get; set; }
    }
}
