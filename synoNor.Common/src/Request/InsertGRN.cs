/*
 * Batches goods receipt notes under one company and plant code. InsertGRN holds the codes and a
 * list of GRN rows, and each GRN repeats its purchase order fields next to the receipt fields.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    public class InsertGRN
    {
        public String CompanyCode { get; set; }
        public String PlantCode { get; set; }
        public List<GRN> GRNs { get; set; }
    }
    public class GRN
    {
        // PO Detail
        public String SupplierName { get; set; }
        public String VenderCode { get; set; }
        public String SupplierAddress { get; set; }
        public String POPrefix { get; set; }
        public String POSuffix { get; set; }
        public String PONo { get; set; }
        public DateTime PODate { get; set; }
        public String ItemCode { get; set; }
        public String UOM { get; set; }
        /// <summary>
        /// Rate and InwardQty are double, so fractional amounts pass through, subject to binary
        /// floating-point rounding.
        /// </summary>
        public Double Rate { get; set; }

        // GRN Details
        public String GRNNo { get; set; }
        public String GRNPrefix { get; set; }
        public String GRNSuffix { get; set; }
        /// <summary>
        /// The GRN, challan and invoice dates are non-nullable DateTime values, so an unset date
        /// reads as DateTime.MinValue and never as null.
        /// </summary>
        public DateTime GRNDate { get; set; }
        public String ChallanNo { get; set; }
        public DateTime ChallanDate { get; set; }
        public String InvoiceNo { get; set; }
        public DateTime InvoiceDate { get; set; }
        public String VehicleNo { get; set; }
        public String LRNo { get; set; }
        public Double InwardQty { get; set; }
    }
}
