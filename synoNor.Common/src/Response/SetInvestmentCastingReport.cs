/*
 * Row for a casting's job card with assembly and coat counts. AssemblyToBeMade and Total are longs
 * while the other counts are ints, and CastingNameCode is a separate string beside CastingName and
 * CastingCode.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetInvestmentCastingReport
    {
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string CastingNameCode { get; set; }
        public string JobCardNo { get; set; }
        public long AssemblyToBeMade { get; set; }
        public int NoofAssembly { get; set; }
        public string CoatName { get; set; }
        public int CoatQty { get; set; }
        public int AfterDewax { get; set; }
        public long Total { get; set; }
    }
}
