/*
 * Holds a charge with its metal, a default switch, a text RRType and a list of ChargeMasterItem,
 * each an item Guid with a decimal Ratio and an IsRR switch.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class ChargeMasterRequestContext
    {
        public long ChargeId { get; set; }
        public string ChargeName { get; set; }
        public long MetalId { get; set; }
        public bool IsDefault { get; set; }
        public string RRType { get; set; }
        /// <summary>
        /// Null unless the caller sets it.
        /// </summary>
        public List<ChargeMasterItem> Items { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public int UserId { get; set; }
    }

    public partial class ChargeMasterItem
    {
        public Guid ItemId { get; set; }
        public decimal Ratio { get; set; }
        public bool IsRR { get; set; }
    }
}
