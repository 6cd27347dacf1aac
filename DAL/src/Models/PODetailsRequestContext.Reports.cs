/*
 * Adds report filters: item, casting, group, subgroup and type, series, a store summary int,
 * pending-inward and zero-value switches, and a text PO status.
 */
using System;

namespace DAL.Models
{
    public partial class PODetailsRequestContext
    {
        public Guid Itemid { get; set; }
        public string ItemName { get; set; }
        public string CastingName { get; set; }
        public Guid GroupId { get; set; }
        public Guid SubGroupId { get; set; }
        public Guid TypeId { get; set; }
        public int SeriesId { get; set; }
        public int storeSummary { get; set; }
        public bool IsPendingInward { get; set; }
        public string POStatus { get; set; }
        public bool ExcludeZeroValues { get; set; }
    }
}
