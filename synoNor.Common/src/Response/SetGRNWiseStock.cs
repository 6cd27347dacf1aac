/*
 * A row of GRN-wise stock per item and GRN, holding inward, issue, rejected and balance
 * quantities, plus fields for the store-wise view.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetGRNWiseStock
    {
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string GRNNo { get; set; }
        /// <summary>
        /// GRNDate and InwardDate are DateTime values, so when unset they read as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime GRNDate { get; set; }
        public double InwardQty { get; set; }
        public double IssueQty { get; set; }
        public double IssueForOtherQty { get; set; }
        public double RejQty { get; set; }
        /// <summary>
        /// BalanceQty is a stored value and is not computed from the other quantities here.
        /// </summary>
        public double BalanceQty { get; set; }

        // Used for Store Wise Report
        public string StoreId { get; set; }
        public string StoreName { get; set; }
        public string Location { get; set; }
        public DateTime InwardDate { get; set; }
        public double OutWardQty { get; set; }
        public double OnFloorStock { get; set; }
        public double TransferQty { get; set; }
    }
}
