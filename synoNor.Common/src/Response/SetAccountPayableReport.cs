/*
 * Models accounts payable at three levels: a per-supplier summary, per-invoice detail, and a row
 * shaped for download. None of them computes amounts; DueAmount, Duedays and OverDue hold whatever
 * the producer sets.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetAccountPayableReport
    {
        /// <summary>
        /// Keyed by SupplierID, yet the name property is called CustomerName.
        /// </summary>
        public Guid SupplierID { get; set; }
        public String CustomerName { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal PaymentAmount { get; set; }
        public decimal DueAmount { get; set; }
    }
    public class SetAccountPayableDetails
    {
        public string SupplierInvoiceNo { get; set; }
        public string Invoicedate { get; set; }
        /// <summary>
        /// Detail amounts are float and day counts are long, whereas the download row uses decimal
        /// amounts and int days.
        /// </summary>
        public float BilledAmount { get; set; }
        public float ReceivedAmount { get; set; }
        public float DueAmount { get; set; }
        public string DueDate { get; set; }
        public long Duedays { get; set; }
        public long OverDue { get; set; }
    }
    public class SetAccountPayableReportDownload
    {
        public String Customername { get; set; }
        public String Invoicedate { get; set; }
        public String SupplierInvoiceNo { get; set; }
        public decimal BilledAmount { get; set; }
        public decimal ReceivedAmount { get; set; }
        public decimal DueAmount { get; set; }
        public int Duedays { get; set; }
        public int OverDue { get; set; }
        public string DueDate { get; set; }
    }
}
