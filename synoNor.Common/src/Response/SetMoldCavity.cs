/*
 * Casting row for mold planning: total and available cavities, net and gross weights as double,
 * casting and pattern ids, and an int casting stock.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetMoldCavity
    {
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public long Cavity { get; set; }
        public long AvailableCavity { get; set; }
        public double CastingNetWeight { get; set; }
        public double GrossWeight { get; set; }
        public Guid CastingId { get; set; }
        public Guid PatternId { get; set; }
        public int CastingStock { get; set; }
    }
}
