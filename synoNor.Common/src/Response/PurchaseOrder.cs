/*
 * Holds lookup pairs for customers, companies and purchase items; PurchaseOrder declares no
 * members.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class PurchaseOrder
    {
    }
    public class CustomerLookup
    {
        /// <summary>
        /// The id property is spelled CutomerId, so serialized output and binders use that exact
        /// name.
        /// </summary>
        public Guid CutomerId { get; set; }
        public string CustomerName { get; set; }
    }
    public class SetCompanyLookup
    {
        public int EntityId { get; set; }
        public string NameOfOrganization { get; set; }
    }
    public class PurchaseItemLookup
    {
        public Guid PurchaseItemId { get; set; }
        public string ItemCode { get; set; }
    }
}
