/*
 * Request model for heat codes by entity, plant and casting.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetHeatCode
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        /// <summary>
        /// These dates are nullable, so an omitted bound stays null rather than becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? fromDate { get; set; }
        public DateTime? toDate { get; set; }
    }
}
