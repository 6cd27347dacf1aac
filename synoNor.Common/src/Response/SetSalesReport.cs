/*
 * Holds one flat sales report line that repeats dispatch, customer, billing and shipping address,
 * item, tax, transport and order details on every row. Money and quantities use decimal, tax
 * percentages use double, and dates appear both as strings and as DateTime values. No property is
 * computed from another, so totals such as GrossAmount and GrandTotal are only as consistent as
 * the values assigned to them.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetSalesReport
    {
        public string DispatchSlipNo { get; set; }
        public string DispatchDate { get; set; }
        public string CustomerName { get; set; }
        public string GSTNo { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string MetalName { get; set; }
        public string ComponentName { get; set; }
        public string CondOfSupplyName { get; set; }
        public string OrderNo { get; set; }
        public string OrderDate { get; set; }
        public string ItemDescription { get; set; }
        public decimal dispatchqty { get; set; }
        public decimal Rate { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal weight { get; set; }
        public decimal TotalWeight { get; set; }
        /// <summary>
        /// IsIGST is stored beside all three tax amounts and their percentages, and nothing here
        /// ties the flag to which amounts are non-zero.
        /// </summary>
        public bool IsIGST { get; set; }
        public decimal SGST { get; set; }
        public decimal CGST { get; set; }
        public decimal IGST { get; set; }
        public long SrNo { get; set; }
        public decimal GrossAmount { get; set; }
        public decimal GrandTotal { get; set; }
        public string BiilingAddressLIne1 { get; set; }
        public string BiilingAddressLIne2 { get; set; }
        public string BillingCityName { get; set; }
        public string BillingState { get; set; }
        public string BillingPinCode { get; set; }
        public string ConsigneeName { get; set; }
        public string ConsigneeGST { get; set; }
        public string ShippingAddressLIne1 { get; set; }
        public string ShippingAddressLIne2 { get; set; }
        public string ShippingCityName { get; set; }
        public string ShippingState { get; set; }
        public string ShippingPincode { get; set; }
        /// <summary>
        /// RatePerKg is a string, while Rate is decimal.
        /// </summary>
        public string RatePerKg { get; set; }
        /// <summary>
        /// The tax percentages are double while the tax amounts are decimal, so deriving an amount
        /// needs a cast; for example, (decimal)9.0 * 1000m / 100 gives 90.
        /// </summary>
        public double SGSTPer { get; set; }
        public double CGSTPer { get; set; }
        public double IGSTPer { get; set; }
        public string InvoiceTYpe { get; set; }
        public int PaymentTermsDays { get; set; }
        public string PaymentTerms { get; set; }
        public string TransporterId { get; set; }
        public string TransporterName { get; set; }
        public string ModeOfTransport { get; set; }
        public string VehicleType { get; set; }
        public string VehicleNo { get; set; }
        public long DistanceInKM { get; set; }
        public string LrNo { get; set; }
        public string OrderNumber { get; set; }
        /// <summary>
        /// An unset DateTime property reads DateTime.MinValue, not null, while string dates such as
        /// OrderDate and DispatchDate stay null when unset.
        /// </summary>
        public DateTime CustomerOrderDate { get; set; }
        public DateTime ReceivedDate { get; set; }
        public DateTime SalesDate { get; set; }
        public string TariffCode { get; set; }
        public string MetalType { get; set; }
        public decimal OtherCharges { get; set; }
    }
}
