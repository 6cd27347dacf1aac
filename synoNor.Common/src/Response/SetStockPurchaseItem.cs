/*
 * Three parallel lookup shapes for purchase item group, sub-group and type, each a GUID plus code,
 * name and short code strings; the sub-group's GUID is named PurchaseItemCategoryId, matching the
 * member of that name in SetInvemtoryValue.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetItemGroup
    {
        public Guid PurchaseItemGroupId { get; set; }
        public string GroupCode { get; set; }
        public string GroupName { get; set; }
        public string GroupShortCode { get; set; }
    }
    public class SetItemSubGroup
    {
        public Guid PurchaseItemCategoryId { get; set; }
        public string CategoryCode { get; set; }
        public string CategoryName { get; set; }
        public string CategoryShortCode { get; set; }
    }
    public class SetItemType
    {
        public Guid PurchaseItemTypeId { get; set; }
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
        public string TypeShortCode { get; set; }
    }
}
