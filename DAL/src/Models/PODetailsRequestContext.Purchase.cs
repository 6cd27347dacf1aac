/*
 * Adds casting, metal and supplier filters to PODetailsRequestContext.
 */
using System;

namespace DAL.Models
{
    public partial class PODetailsRequestContext
    {
        public Guid CastingId { get; set; }
        public int MetalId { get; set; }
        public Guid SupplierId { get; set; }
    }
}
