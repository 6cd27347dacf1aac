/*
 * Request model for average purchase rates over an invoice date range, with item, supplier and
 * item classification fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetAvgPurchaseRate
    {
        public DateTime invoiceDateFrom { get; set; }
        public DateTime invoiceDateTo { get; set; }
        public Guid itemId { get; set; }
        public Guid supplierId { get; set; }
        public Guid groupId { get; set; }
        public Guid subGroupId { get; set; }
        public Guid typeId { get; set; }
        public int entityID { get; set; }
        public String CreatedBy { get; set; }
        /// <summary>
        /// The item and each classification appear twice: as a Guid above and as a name or code
        /// string here. The class does not link the two forms.
        /// </summary>
        public string itemName { get; set; }
        public string itemCode { get; set; }
        public string groupName { get; set; }
        public string subGroupName { get; set; }
        public string typeName { get; set; }
    }
}
