/*
 * Request model for a melting log sheet by batch, metal and casting, with two boolean switches.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMeltingLogSheet
    {
        public int batchId { get; set; }
        public bool active { get; set; }
        public bool totalCastingInLogSheet { get; set; }
        public int MetalId { get; set; }
        public Guid CastingId { get; set; }
    }
}
