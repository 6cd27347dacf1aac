/*
 * Holds one production schedule balance row per customer and casting, with row counters, order,
 * dispatch, plan, stock, production and rejection figures, and weights. Most quantities are
 * strings, while ScheduleQty and ScheduleWeight are long and the other weights are float, so
 * arithmetic across them needs parsing or casts first.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPendingProductionScheduleBal
    {

        public string CustomerCount { get; set; }
        public string rwNO { get; set; }
        public string Rownum2 { get; set; }
        public string SrNo { get; set; }
        public Guid customerid { get; set; }
        public Guid CastingID { get; set; }
        public string CustomerName { get; set; }
        public string CastingName { get; set; }
        public string MEtalname { get; set; }
        public long MetalId { get; set; }
        public long ScheduleQty { get; set; }
        /// <summary>
        /// ScheduleWeight is a long, so any fractional part of a weight is lost when a value is
        /// stored here.
        /// </summary>
        public long ScheduleWeight { get; set; }
        public string OrderQty { get; set; }
        public string OrderWeight { get; set; }
        public string SafetyStock { get; set; }
        public string DispatchQty { get; set; }
        public string DispatchWeight { get; set; }
        public string PlanQty { get; set; }
        public string Stock { get; set; }
        public string ShortQty { get; set; }
        /// <summary>
        /// A float keeps only about seven significant digits, so large weight totals held in these
        /// fields can lose their last digits.
        /// </summary>
        public float Weight { get; set; }
        public float TotalGrossWeight { get; set; }
        public string ProductionQty { get; set; }
        public float ProductionWeight { get; set; }
        public string RejectionQtyInHouse { get; set; }
        public string RejectionQtyCustomer { get; set; }
        public float RejectionWeightInhouse { get; set; }
        public float RejectionWeightCustomer { get; set; }
        public string ProductionGradeId { get; set; }
        public string ProductionGrade { get; set; }
        public string Priority { get; set; }
        public string InvoiceWeight { get; set; }
    }
}
