/*
 * Carries the filters for an ITC report query as plain settable properties with no logic. Any
 * property the caller does not set keeps its type default, such as Guid.Empty, zero or
 * DateTime.MinValue.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetITCReport
    {
        public int withOutHeat { get; set; }
        public Guid castingId { get; set; }
        public Guid supplierId { get; set; }
        public Guid processId { get; set; }
        public long jrId { get; set; }
        public long joId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public int entityId { get; set; }

        public string plantId { get; set; }
        public int itcTable { get; set; }
        public int SeriesId { get; set; }
    }
}
