/*
 * Unset group, subgroup and type Guids stay Guid.Empty, and EntityId stays 0.
 */
using System;

namespace DAL.Models
{
    /// <summary>
    /// Purchase item lookup filter.
    /// </summary>
    public partial class ItemRequestContext
    {
        public int EntityId { get; set; }
        public Guid ItemGroupId { get; set; }
        public Guid ItemSubGroupId { get; set; }
        public Guid ItemTypeId { get; set; }
    }
}
