/*
 * Request model for GRN numbers within a date range, with purchase order, supplier and inward
 * Guids and a report type string.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetGRNNo
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public Guid PurchaseOrderId { get; set; }
        public Guid SupplierID { get; set; }
        public Guid InwardId { get; set; }
        public String ReportType { get; set; }
    }
}
