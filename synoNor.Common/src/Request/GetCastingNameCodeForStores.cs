/*
 * Holds a casting lookup request with entity, plant, customer, casting and metal filters and
 * several switches, alongside two value shapes: one with only a casting name, one with casting
 * Guid, code and name.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingNameCodeForStores
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
        public Guid customerId { get; set; }
        public string castingName { get; set; }
        public bool IsOnlyRouteCasting { get; set; }
        public int ViewPartNo { get; set; }
        public int FetchAll { get; set; }
        public bool AutoProcess { get; set; }
        public int CycleID { get; set; }
        public Guid CastingID { get; set; }
        public int MetalId { get; set; }
    }

    public class SetCastingNameForStores
    {
        public string CastingName{ get; set; }
    }

    public class SetCastingCodeForStores
    {
        public Guid CastingId{ get; set; }
        public string CastingCode{ get; set; }
        public string CastingName{ get; set; }
    }
}
