/*
 * Carries the casting register's filters: casting id, code and name, customer, metal, pattern, the
 * entity with plants as text, paging and the user.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CastingRegisterRequestContext
    {
        public Guid CastingId { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public Guid CustomerId { get; set; }
        public int MetalId { get; set; }
        public Guid PatternId { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int UserId { get; set; }
    }
}
