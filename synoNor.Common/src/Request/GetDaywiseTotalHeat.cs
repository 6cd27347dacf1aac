/*
 * Holds a date range with entity and plant for a day-wise total heat request.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetDaywiseTotalHeat
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
