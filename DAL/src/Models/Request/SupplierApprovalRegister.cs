/*
 * Carries paging, supplier, purchase item, GRN number, date range and evaluation key for the
 * supplier approval register. All members are plain settable properties.
 */
using System;

namespace DAL.Models.Request
{
    public partial class SupplierApprovalRegister
    {
        public int EntityId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public Guid SupplierId { get; set; }
        public Guid PurchaseItemId { get; set; }
        public string GRNNo { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public Guid EvaluationId { get; set; }
    }
}
