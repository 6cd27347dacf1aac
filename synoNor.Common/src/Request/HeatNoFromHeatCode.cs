/*
 * Request model for heat numbers from a heat code, scoped by entity, plant and process.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class HeatNoFromHeatCode
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
        public Guid ProcessID { get; set; }
        public string HeatCode { get; set; }
    }
}
