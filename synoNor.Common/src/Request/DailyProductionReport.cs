/*
 * Carries one start date and an entity id as request values.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class DailyProductionReport
    {
        public DateTime FromDate { get; set; }
        public int EntityId { get; set; }
    }
}
