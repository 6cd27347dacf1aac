/*
 * Adds item, department and customer Guids, a page type and switches to ItemRequestContext;
 * IsAllLoad is an int while the others are bools.
 */
using System;

namespace DAL.Models
{
    public partial class ItemRequestContext
    {
        public bool AllItem { get; set; }
        public Guid PurchaseItemId { get; set; }
        public Guid SysDepartmentId { get; set; }
        public int IsAllLoad { get; set; }
        public bool OnlyIssueAsConsumed { get; set; }
        public string PageType { get; set; }
        public Guid CustomerId { get; set; }
    }
}
