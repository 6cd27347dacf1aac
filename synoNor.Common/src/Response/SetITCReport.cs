/*
 * Flat row combining a received-job record, its job order, the goods, quantities, weights and tax
 * figures. Identifiers and dates are mostly strings, quantities mix long, int and decimal, and
 * money and tax values are decimals.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetITCReport
    {
        public long SRNO { get; set; }
        public long JRID { get; set; }
        public string JRNO { get; set; }
        public string JRDate { get; set; }
        public Guid SupplierID { get; set; }
        public string CustomerName { get; set; }
        public int IsDeleted { get; set; }
        public string ChallanNo { get; set; }
        public string ChallanDate { get; set; }
        public string LRDetails { get; set; }
        public string GatePassNo { get; set; }
        public string GatePassDate { get; set; }
        public string VehicleNo { get; set; }
        public string BroughtBy { get; set; }
        public string InvoiceNo { get; set; }
        public string InvoiceDate { get; set; }
        public int SerialNo { get; set; }
        public string JONO { get; set; }
        public string JODate { get; set; }
        public string ProcessName { get; set; }
        public string DescriptionOfGoods { get; set; }
        public string TariffClassification { get; set; }
        public string Identification { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        /// <summary>
        /// OutwardQty is a decimal, while InwardQty, PendingQty and OkQty are longs and RejQty is
        /// an int, so deriving a long from OutwardQty needs an explicit cast.
        /// </summary>
        public decimal OutwardQty { get; set; }
        public long PendingQty { get; set; }
        public int RejQty { get; set; }
        public long InwardQty { get; set; }
        public long OkQty { get; set; }
        /// <summary>
        /// RejectedQty is a second int reject count beside RejQty, and nothing here relates the
        /// two.
        /// </summary>
        public int RejectedQty { get; set; }
        public decimal OutwardWeight { get; set; }
        public decimal InwardWeight { get; set; }
        public string DeliveryDate { get; set; }
        /// <summary>
        /// JRTranseID and JOTranseID are longs, while JoParentTransId is a string.
        /// </summary>
        public long JRTranseID { get; set; }
        public long JOTranseID { get; set; }
        public long MetalId { get; set; }
        public Guid CastingId { get; set; }
        public string TCNo { get; set; }
        public string JoParentTransId { get; set; }
        /// <summary>
        /// SGST, CGST and IGST are all stored, and IsIGST is a separate flag; nothing here zeroes
        /// the other taxes when that flag is set.
        /// </summary>
        public decimal SGST { get; set; }
        public decimal CGST { get; set; }
        public decimal IGST { get; set; }
        public bool IsIGST { get; set; }
        public decimal Rate { get; set; }
        public decimal PerPcWeight { get; set; }
        public decimal CastingValue { get; set; }
        public string SupplierGST { get; set; }
        public string UOM { get; set; }
        public string State { get; set; }
        public string TypeOfGoods { get; set; }
    }
}
