/*
 * Filters for pending casting stock per process, with heat-code and heat grouping flags and
 * casting, entity and plant filters.
 */
using System;
using static synoNor.Common.Models.Request.GetProcess;

namespace synoNor.Common.Models.Request
{
    public class GetProcessWisePendingCastingStock
    {
        public int Parameter { get; set; }
        public Guid ProcessId { get; set; }
        public bool ShowHeatCodeWise { get; set; }
        public bool ShowHeatWise { get; set; }
        public string PlantId { get; set; }
        public bool IsProcessTransfer { get; set; }
        public int EntityId { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
		/// <summary>
		/// Plant_Id is an int that is separate from the string PlantId, so setting one leaves the
		/// other at its default.
		/// </summary>
		public int Plant_Id { get; set; }
		public bool IgnoreCustomer { get; set; }
    }
}
