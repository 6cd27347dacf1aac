/*
 * Holds a casting's Guid id, code and name as one lookup row.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetCastingFromSupplier
    {
        public Guid CastingId { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
    }
}
