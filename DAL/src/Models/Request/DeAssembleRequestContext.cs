/*
 * Carries, in one class, both a de-assembly entry (its header values and the items returned to
 * stock) and the date range and paging of a register request.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class DeAssembleRequestContext
    {
        public long DeAssembleId { get; set; }
        public string DeAssembleNo { get; set; }
        public DateTime DeAssembleDate { get; set; }
        public long RejectionId { get; set; }
        public Guid CastingId { get; set; }
        public string HeatNo { get; set; }
        /// <summary>
        /// Qty is a decimal here, while each item's quantity travels untyped inside the Items
        /// dictionaries.
        /// </summary>
        public decimal Qty { get; set; }
        public string Remark { get; set; }
        public Guid PurchaseItemId { get; set; }
        /// <summary>Items given back to stock: PurchaseItemId, RawBatchId, Qty, Rate.</summary>
        public List<Dictionary<string, object>> Items { get; set; }
        /// <summary>
        /// Register filter fields; they sit beside the entry fields and hold DateTime's default
        /// when omitted.
        /// </summary>
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int UserId { get; set; }
    }
}
