/*
 * A request for planning castings by entity and plant, and a casting id, name and code record.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetPlanningCasting
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
    }

    public class SetPlanningCasting
    {
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
    }


}
