/*
 * Query values for the pattern GRN register: inward, pattern, supplier and purchase order keys, an
 * inward number, a date window, paging and scope.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PatternGRNRegisterRequestContext
    {
        public Guid InwardId { get; set; }
        public Guid PatternId { get; set; }
        public Guid SupplierId { get; set; }
        public Guid PurchaseOrderId { get; set; }
        public string InwardNo { get; set; }
        public bool JobOrderEnable { get; set; }
        public bool IsMatInwJobWork { get; set; }
        /// <summary>
        /// A string, not a bool like JobOrderEnable and IsMatInwJobWork beside it.
        /// </summary>
        public string CustomerFlag { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
}
