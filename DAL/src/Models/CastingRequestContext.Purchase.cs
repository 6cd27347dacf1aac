/*
 * Adds CastingId to CastingRequestContext; it stays Guid.Empty when not set.
 */
using System;

namespace DAL.Models
{
    public partial class CastingRequestContext
    {
        public Guid CastingId { get; set; }
    }
}
