/*
 * Query values for the PatternDimInsp register: a pattern and an inward by Guid, a date window,
 * paging, and entity and plant scope.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PatternDimInspRegisterRequestContex
    {
        public Guid PatternId { get; set; }
        public Guid InwardId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
}
