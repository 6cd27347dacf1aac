/*
 * Pairs inward, challan and invoice references for one pending-invoice row with the purchase order
 * number and key, and keeps all of its dates as strings.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPendingInvoiceReport
    {
        public string SupplierName { get; set; }
        public string InwardNo { get; set; }
        public string InwardDate { get; set; }
        public string ChallanNo { get; set; }
        public string ChallanDate { get; set; }
        public string InvoiceDate { get; set; }
        public string PONo { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string InvoiceNo { get; set; }
        /// <summary>
        /// The four amounts are decimal, so sums over many rows keep exact base-ten values without
        /// binary rounding.
        /// </summary>
        public decimal Quantity { get; set; }
        public decimal AcceptedQuantiy { get; set; }
        public decimal RejectedQuantity { get; set; }
        public decimal Pendingvalue { get; set; }
        public string UOM { get; set; }
        public Guid PurchaseOrder_Id { get; set; }
    }
}
