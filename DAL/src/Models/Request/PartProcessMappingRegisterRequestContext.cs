/*
 * Query values for the part process mapping register: a casting by id, code or name, entity and
 * plant scope, and paging.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PartProcessMappingRegisterRequestContext
    {
        public Guid CastingId { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
}
