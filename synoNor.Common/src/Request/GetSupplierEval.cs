/*
 * Carries supplier evaluation filters by invoice date, supplier, item hierarchy and casting, along
 * with a display name for several ids, a detail switch and a page name.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetSupplierEval
    {
        public bool isDetail { get; set; }
        public DateTime invoiceDateFrom { get; set; }
        public DateTime invoiceDateTo { get; set; }
        public Guid supplierId { get; set; }
        public Guid itemGroupId { get; set; }
        public Guid itemSubGroupId { get; set; }
        public Guid itemTypeId { get; set; }
        public int entityId { get; set; }
        public Guid castingID { get; set; }
        /// <summary>
        /// The name fields repeat the Guid filters in readable form; nothing ties them together, so
        /// a name can disagree with its id.
        /// </summary>
        public string CreatedBy { get; set; }
        public string supplierName { get; set; }
        public string itemGroupName { get; set; }
        public string itemSubGroupName { get; set; }
        public string itemTypeName { get; set; }
        public string pageName { get; set; }
    }
}
