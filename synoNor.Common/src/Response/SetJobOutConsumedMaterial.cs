/*
 * Material consumption row for one job order and item, with BOM, transferred, returned, used and
 * pending quantities.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetJobOutConsumedMaterial
    {
        public string SupplierName { get; set; }
        public string JONO { get; set; }
        public string ItemName { get; set; }
        public decimal BOMQty { get; set; }
        public decimal TransferQty { get; set; }
        public decimal ReturnQty { get; set; }
        /// <summary>
        /// UsedQty is long while the other quantities are decimal, so a fractional used amount
        /// cannot be stored here.
        /// </summary>
        public long UsedQty { get; set; }
        public decimal PendingQty { get; set; }
        public Guid JOID { get; set; }
    }
}
