/*
 * Models accounts receivable at three levels: a per-customer summary, invoice rows that carry the
 * customer name, and customer-wise invoice rows that add a dispatch date. Amounts are decimal and
 * stored as given, never derived here.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetAccountReceivable
    {
        public Guid customerID { get; set; }
        public String CustomerName { get; set; }
        public decimal PaymentAmount { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal DueAmount { get; set; }
    }
    public class SetAccountReceivableReports
    {
        public String CustomerName { get; set; }
        public string Invoicedate { get; set; }
        /// <summary>
        /// Dispatchslipno and the dates are strings, so they pass through as supplied.
        /// </summary>
        public string Dispatchslipno { get; set; }
        public decimal BilledAmount { get; set; }
        public decimal ReceivedAmount { get; set; }
        public decimal DueAmount { get; set; }
        /// <summary>
        /// DueDays and OverDue are int here but long in the customer-wise row.
        /// </summary>
        public int DueDays { get; set; }
        public int OverDue { get; set; }
        public string DueDate { get; set; }

    }
    public class SetAccountReceivableReportCustomrtWise
    {
       
        public string Dispatchslipno { get; set; }
        public string Invoicedate { get; set; }
        public decimal BilledAmount { get; set; }
        public decimal ReceivedAmount { get; set; }
        public decimal DueAmount { get; set; }
        public string DueDate { get; set; }
        public long DueDays { get; set; }
        public long OverDue { get; set; }
        /// <summary>
        /// dispatchdate is a string, like Invoicedate and DueDate.
        /// </summary>
        public string dispatchdate { get; set; }

    }
}
