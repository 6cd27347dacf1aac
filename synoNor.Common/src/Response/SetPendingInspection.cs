/*
 * Holds one pending-inspection row with supplier, GRN details, quantity as text, and the inward
 * and purchase order keys. Code that binds by property name must use the exact underscored names.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPendingInspection
    {
        public long SrNo { get; set; }
        public string SupplierName { get; set; }
        public string GrnNo { get; set; }
        public string GrnDate { get; set; }
        public string Quantity { get; set; }
        public Guid Inward_Id { get; set; }
        public string PONo { get; set; }
        public Guid PurchaseOrder_Id { get; set; }
    }
}
