/*
 * Request model for a core stock report: a date range, casting and core box Guids, entity, plant
 * and an integer parameter.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCoreStockReport
    {
        public int parameter { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public Guid coreBoxId { get; set; }
        /// <summary>
        /// UsedFor is a bool, so it holds only two states.
        /// </summary>
        public bool UsedFor { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
