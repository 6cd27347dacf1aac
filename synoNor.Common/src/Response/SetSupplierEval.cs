/*
 * Holds supplier evaluation data. One class is a delivery performance row for each order inward.
 * The other is an evaluation result grouping three lists: scored rows and two parameter lists, of
 * EvaluationParameter and EvaParameter. These lists read null until assigned.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetSupplierDeliveryPerfomance
    {
        public long RowNo { get; set; }
        public string PONo { get; set; }
        public string PODate { get; set; }
        public string SupplierName { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string RequiredDate { get; set; }
        public string InwardNo { get; set; }
        public string InwardDate { get; set; }
        /// <summary>
        /// Delay is a stored long, not computed from RequiredDate and InwardDate, which are
        /// strings.
        /// </summary>
        public long Delay { get; set; }
        public string UOM { get; set; }
        public double POQty { get; set; }
        public double Quantity { get; set; }
        public Guid PurchaseOrder_Id { get; set; }
        /// <summary>
        /// The accepted and rejected quantities are double, like POQty and Quantity, and nothing
        /// here checks that they add up to Quantity.
        /// </summary>
        public double AcceptedQuantiy { get; set; }
        public double RejectedQuantity { get; set; }
    }

    public class SetSupplierEval
    {
        public List<SupplierEval> SupplierEval { get; set; }
        public List<EvaluationParameter> SetEvaluationParameter { get; set; }
        public List<EvaParameter> SetParameter { get; set; }
    }

    public class SupplierEval
    {
        public int SrNo { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string SupplierName { get; set; }
        public long DeliveryMarks { get; set; }
        public long QualityMarks { get; set; }
        /// <summary>
        /// TotalMarks is long while ServiceMarks, TypeOfVendorMarks and PriceMarks are float, so
        /// adding those into the total needs a cast that drops fractions; for example, (long)7.5f
        /// gives 7.
        /// </summary>
        public long TotalMarks { get; set; }
        public float ServiceMarks { get; set; }
        public float TypeOfVendorMarks { get; set; }
        public float PriceMarks { get; set; }
        public string Rank { get; set; }
    }
}
