/*
 * Describes one pending-production line for a casting: order, dispatch, plan, rejection, stock,
 * safety-stock and production counts as long, decimal weights, the delivery date as text, and keys
 * for casting, metal, grade and order line.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPendingProduction
    {
        public long SrNo { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public string MEtalname { get; set; }
        public string OrderNo { get; set; }
        public long ShortQty { get; set; }
        public long OrderQty { get; set; }
        public long DispatchQty { get; set; }
        public long PlanQty { get; set; }
        public long RejectionQty { get; set; }
        public long Stock { get; set; }
        public decimal Weight { get; set; }
        public decimal GrossWeight { get; set; }
        public decimal TotalGrossWeight { get; set; }
        public string DeliveryDate { get; set; }
        /// <summary>
        /// Priority is a string here but an int in SetPendingProductionCustomerWise, so copying a
        /// value between the two requires parsing or formatting.
        /// </summary>
        public string Priority { get; set; }
        public string MoldLine { get; set; }
        public long SafetyStock { get; set; }
        public Guid CastingId { get; set; }
        public long MetalId { get; set; }
        public decimal TotalWeight { get; set; }
        public long ProductionGradeId { get; set; }
        /// <summary>
        /// ProductionGrade is a bool beside the long ProductionGradeId, so the flag and the id are
        /// stored independently.
        /// </summary>
        public bool ProductionGrade { get; set; }
        public string CustomerName { get; set; }
        public Guid OrderTranseId { get; set; }
        public string DieCode { get; set; }
        public string SandType { get; set; }
        public long ProductionQty { get; set; }

    }
}
