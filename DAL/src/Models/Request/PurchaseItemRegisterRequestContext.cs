/*
 * Carries paging and Guid filters by item, group, category and type for the purchase item
 * register.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PurchaseItemRegisterRequestContext
    {
        public int EntityId { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public Guid PurchaseItemId { get; set; }
        public Guid PurchaseItemGroupId { get; set; }
        public Guid PurchaseItemCategoryId { get; set; }
        public Guid PurchaseItemTypeId { get; set; }
        /// <summary>
        /// IsActive is an int that starts at -1 rather than a bool. An instance the caller never
        /// touches therefore holds neither 0 nor 1.
        /// </summary>
        public int IsActive { get; set; } = -1;
        public long UserId { get; set; }
    }
}
