/*
 * Defines purchase order and stock report rows: a per-item stock breakdown, an order list and its
 * item lines, a rate trend point, and order summaries by order, by item and by supplier. The
 * classes share no code and only hold settable values. Numeric columns mix float, double, decimal
 * and long, and several amounts are strings, so arithmetic across properties needs explicit
 * conversions and string values must be parsed first.
 */
using System;

namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Quantities here use four numeric types: OpeningQty is double, InwardQty is decimal, MinStock
    /// is float and the gate pass counts are long. Summing them, for example into a balance, needs
    /// casts between decimal and floating types.
    /// </summary>
    public class SetPurchaseItemWiseStockBreakUp
    {
        public long SrNo { get; set; }
        public string GroupName { get; set; }
        public string SubGroupName { get; set; }
        public string ItemName { get; set; }
        public float MinStock { get; set; }
        public double OpeningQty { get; set; }
        public decimal InwardQty { get; set; }
        public decimal RejectedQty { get; set; }
        public float OpeningStockKG { get; set; }
        public double IssueQty { get; set; }
        public long IssueForOtherPurposeQty { get; set; }
        public long GatePassOutQty { get; set; }
        public long GatePassInQty { get; set; }
        public double OnFloorStock { get; set; }
        public decimal BalancedQty { get; set; }
        /// <summary>
        /// Rate and Amount are float, which keeps about seven significant digits, so 1234567.89
        /// stored here reads back as 1234567.875.
        /// </summary>
        public float Rate { get; set; }
        public float Amount { get; set; }
        public string UOM { get; set; }
        public double PendingQty { get; set; }
    }

    public class SetPurchaseOrderList
    {
        public Guid PurchaseOrderId { get; set; }
        public string CustomerName { get; set; }
        public string PONo { get; set; }
        public string OrderDate { get; set; }
        /// <summary>
        /// The approval fields are ints, not bools, so any integer value is carried as given, and
        /// unset ones read 0.
        /// </summary>
        public int IsApprove { get; set; }
        public int IsDisapprove { get; set; }
        public int IsApproveFinal { get; set; }
        public int DisapproveUserId { get; set; }
        public string reason { get; set; }
        /// <summary>
        /// TotalAmount is a string kept beside CurrencySymbol, so it is not numeric and must be
        /// parsed before any arithmetic.
        /// </summary>
        public string TotalAmount { get; set; }
        public int AccessRight { get; set; }
        public int AppCon_IsApprove { get; set; }
        public int pageCon_ApproveLevel { get; set; }
        public int IsAccessRights { get; set; }
        public string CurrencySymbol { get; set; }
    }

    /// <summary>
    /// Every column, quantities and money included, is a string, so these rows carry text as given
    /// rather than values to calculate with.
    /// </summary>
    public class SetPurchaseOrderItemList
    {
        public string ItemName { get; set; }
        public string POQty { get; set; }
        public string PendingQty { get; set; }
        public string Rates { get; set; }
        public string Amount { get; set; }
    }

    public class SetPurchasePriceTrendChart
    {
        public string Day { get; set; }
        public decimal Rate { get; set; }
    }

    public class SetPurchaseSummary
    {
        public long SrNo { get; set; }
        public string CustomerName { get; set; }
        public string PONO { get; set; }
        /// <summary>
        /// OrderDate and Date are strings, while DeliveryDate is a DateTime that reads
        /// DateTime.MinValue when never set.
        /// </summary>
        public string OrderDate { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string UOM { get; set; }
        public decimal OrderQuantity { get; set; }
        public decimal ReceivedQty { get; set; }
        /// <summary>
        /// PendingQty is double while OrderQuantity and ReceivedQty are decimal, so comparing it
        /// with their difference crosses floating and decimal types.
        /// </summary>
        public double PendingQty { get; set; }
        public decimal Rates { get; set; }
        public decimal PendingValue { get; set; }
        public Guid PurchaseOrderId { get; set; }
        public DateTime DeliveryDate { get; set; }
        public decimal Stock { get; set; }
        public string Date { get; set; }
    }

    /// <summary>
    /// Unlike SetPurchaseSummary, every quantity here and Amount are double.
    /// </summary>
    public class SetPurchaseSummaryItemWise
    {
        public long SrNo { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string UOM { get; set; }
        public double OrderQuantity { get; set; }
        public double ReceivedQty { get; set; }
        public double PendingQty { get; set; }
        public double Amount { get; set; }
        public string FilePath { get; set; }
        public Guid PurchaseItemId { get; set; }
    }

    /// <summary>
    /// CustomerId is a Guid, while the name column is SupplierName; the class only holds both
    /// values.
    /// </summary>
    public class SetPurchaseSummaryCustomerWise
    {
        public long SrNo { get; set; }
        public string SupplierName { get; set; }
        public double Amount { get; set; }
        public Guid CustomerId { get; set; }
    }
}
