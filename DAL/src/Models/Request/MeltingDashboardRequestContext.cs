using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// The period, plant and furnace a melting dashboard figure covers.
    /// </summary>
    public partial class MeltingDashboardRequestContext
    {
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string Furnace { get; set; }
    }
}
