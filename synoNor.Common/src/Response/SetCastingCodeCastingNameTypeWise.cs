/*
 * Pairs a casting's code and name with its Guid id, one row per casting.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetCastingCodeCastingNameTypeWise
    {
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public Guid CastingId { get; set; }
    }
}
