/*
 * Bundles paging, date range, status and item-hierarchy filters for a purchase indent lookup into
 * one mutable object that does no validation.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class GetPurchaseIndentDetail
    {
        /// <summary>
        /// PageNumber and PageSize are long and unchecked, so zero or negative values pass through
        /// unchanged to whatever consumes them.
        /// </summary>
        public long PageNumber { get; set; }
        public long PageSize { get; set; }
        /// <summary>
        /// The dates are strings, not DateTime, so their format is whatever the sender and the
        /// consumer agree on; nothing here parses or checks them.
        /// </summary>
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public long EmployeeId { get; set; }
        public string IndentStatus { get; set; }
        public long IndentID { get; set; }
        public long UserId { get; set; }
        public string PlantId { get; set; }
        public int PIA { get; set; }
        public Guid PurchaseItemTypeId { get; set; }
        public Guid PurchaseItemGroupId { get; set; }
        public Guid PurchaseItemCategoryId { get; set; }
        public Guid PurchaseItemId { get; set; }
        public int EntityId { get; set; }
        public int OnlyPurchaseItem { get; set; }
        public Guid DepartmentID { get; set; }
        public string Type { get; set; }
        public int InitialLoad { get; set; }
        public string IndentCode { get; set; }
        public string RequiredBy { get; set; }
        public Guid PurchaseItemSubGroupId { get; set; }
        public bool IsShortClose { get; set; }
        public bool IsDelivered { get; set; }
        public bool IsALL { get; set; }
        public int IsPendingRequired { get; set; }
        public string Reason { get; set; }
    }
}
