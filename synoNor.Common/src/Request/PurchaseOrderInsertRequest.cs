/*
 * Defines two shapes: PurchaseOrderInsertRequest flattens one purchase order line and its goods
 * receipt into a single row, and PurchaseOrder holds an order header with versioning, approval
 * flags, amounts and tax settings.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class PurchaseOrderInsertRequest
    {
        public string CompanyName { get; set; }
        public string SupplierName { get; set; }
        public string SupplierAddress { get; set; }
        /// <summary>
        /// Voucher types are plain strings here, whereas a GRN row in InsertGRN splits numbering
        /// into prefix and suffix fields.
        /// </summary>
        public string POVoucherType { get; set; }
        public string PONo { get; set; }
        public DateTime PODate { get; set; }
        public string ItemCode { get; set; }
        public string UOM { get; set; }
        public double Rate { get; set; }
        public string GRNVoucherType { get; set; }
        public string GRNNo { get; set; }
        public DateTime GRNDate { get; set; }
        public string ChallanNo { get; set; }
        public DateTime ChallanDate { get; set; }
        public string InvoiceNo { get; set; }
        public DateTime InvoiceDate { get; set; }
        public string VehicleNo { get; set; }
        public double InwardQty { get; set; }
    }
    public class PurchaseOrder
    {
        public string OANo { get; set; }
        public string OASRNo { get; set; }
        /// <summary>
        /// Version is int but MaxVersion is short, so MaxVersion tops out at 32767 and assigning a
        /// Version to it needs a cast.
        /// </summary>
        public int Version { get; set; }
        public short MaxVersion { get; set; }
        public Guid CustId { get; set; }
        public string CustAddress { get; set; }
        public DateTime OrderDate { get; set; }
        public string CustOrderNo { get; set; }
        public int IsDeleted { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string PONo { get; set; }
        public int EntityId { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        /// <summary>
        /// IsApprove and IsApproveFinal are short flags and IsDeleted is an int, so their allowed
        /// values are set by the consumer and not enforced here.
        /// </summary>
        public short IsApprove { get; set; }
        public short IsApproveFinal { get; set; }
        /// <summary>
        /// NetAmount and TotalAmount are double, so they carry binary floating-point rounding, and
        /// nothing here derives one from the other.
        /// </summary>
        public double NetAmount { get; set; }
        public double TotalAmount { get; set; }
        public int SupplierStateCode { get; set; }
        public bool IsGST { get; set; }
        public int SeriesId { get; set; }
        public long POPLantId { get; set; }
    }
}
