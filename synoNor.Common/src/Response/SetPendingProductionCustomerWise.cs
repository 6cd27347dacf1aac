/*
 * Holds the same members as SetPendingProduction in the same order, except that Priority is an
 * int. The two classes share no base type, so converting one to the other means copying each
 * property.
 */
using System;

namespace synoNor.Common.Models.Response
{
   public class SetPendingProductionCustomerWise
   {
        /// <summary>
        /// MEtalname keeps this exact casing, and case-sensitive name binding has to match it.
        /// </summary>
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
        /// Because int cannot be null, an unset Priority reads as 0.
        /// </summary>
        public int Priority { get; set; }
        public string MoldLine { get; set; }
        public long SafetyStock { get; set; }
        public Guid CastingId { get; set; }
        public long MetalId { get; set; }
        public decimal TotalWeight { get; set; }
        public long ProductionGradeId { get; set; }
        public bool ProductionGrade { get; set; }
        public string CustomerName { get; set; }
        public Guid OrderTranseId { get; set; }
        public string DieCode { get; set; }
        public string SandType { get; set; }
        public long ProductionQty { get; set; }

    }
}
