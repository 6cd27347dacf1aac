/*
 * Holds casting Guid and name, heat code, entity, batch id and an inward batch-wise switch for a
 * heat number lookup.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetHeatNoByHeatCode
    {
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string HeatCode { get; set; }
        public int EntityId { get; set; }
        public int BatchID { get; set; }
        public bool IsInwardBatchwise { get; set; }
    }
}
