/*
 * Query values for the pattern return register: a return, its issue and its pattern by Guid, a
 * date window, paging, and entity and plant scope.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PatternReturnRegisterRequestContext
    {
        public Guid PatternReturnId { get; set; }
        public Guid PatternIssueId { get; set; }
        public Guid PatternId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
}
