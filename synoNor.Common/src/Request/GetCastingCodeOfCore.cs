/*
 * Request carrying a casting Guid, entity and plant ids, and an integer parameter.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingCodeOfCore
    {
        public int parameter { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public Guid castingId { get; set; }
    }
}
