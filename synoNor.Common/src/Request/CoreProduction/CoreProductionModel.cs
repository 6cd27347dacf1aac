/*
 * Plain data-transfer classes for core production requests, with no logic of their own.
 * CoreProductionSaveRequest and CoreProductionRequestModel carry one production header each, with
 * its detail rows held as DataTable properties. XMLCoreDetail describes one core row and holds a
 * list of StockXML item lines. Unset Guid properties stay Guid.Empty, DateTime properties stay
 * DateTime.MinValue, and strings, tables and lists stay null, so callers must fill every value
 * they rely on.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace synoNor.Common.Models.Request.CoreProduction
{
    /// <summary>
    /// Header for a new entry: it has creator fields (CreatedBy, CreatedOn), EntryNo, IsDeleted and
    /// PlantId, which CoreProductionRequestModel lacks.
    /// </summary>
    public class CoreProductionSaveRequest
    {
        public int Parameter { get; set; }

        public Guid CoreId { get; set; }

        public int SandTypeId { get; set; }

        public int CoreMakerId { get; set; }

        public DateTime Date { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }
        
        public string EntryNo { get; set; }
        public bool IsDeleted { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public int EntityID { get; set; }
        public int ProductionType { get; set; }

        /// <summary>
        /// SandWeight is a double while NewSandWeight and SandWastage are decimal, so any
        /// arithmetic that mixes them needs an explicit cast.
        /// </summary>
        public double SandWeight { get; set; }

        public decimal NewSandWeight { get; set; }

        public Guid MachineId { get; set; }

        public decimal SandWastage { get; set; }
        public int SandReasonId { get; set; }
        public Guid CoreCastingId { get; set; }
        public string Remarks { get; set; }
        public int ShiftId { get; set; }
        /// <summary>
        /// Each of these four DataTable properties is null until assigned; no column layout is
        /// defined here.
        /// </summary>
        public DataTable XMLCoreDetails { get; set; }
        public DataTable XMLSandWastageDetails { get; set; }
        public int NoOfShots { get; set; }
        public int PlanType { get; set; }
        public int PlanMasterID { get; set; }
        public bool IsInwardBatchWise { get; set; }
        public bool ConsumptionMethod { get; set; }
        public int PlantId { get; set; }

        public DataTable XMLModingHelper { get; set; }
        public DataTable XmlPlanningReason { get; set; }
    }

    /// <summary>
    /// Keyed by CoreProductionMasterId and carrying modifier fields instead of creator fields;
    /// otherwise it mirrors most of the save request.
    /// </summary>
    public class CoreProductionRequestModel
    {
        public int Parameter { get; set; }

        public Guid CoreProductionMasterId { get; set; }

        public int SandTypeId { get; set; }

        public int CoreMakerId { get; set; }

        public DateTime Date { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public int ProductionType { get; set; }
        /// <summary>
        /// This string sits beside the DateTime ModifiedOn, and nothing here keeps the two in step.
        /// </summary>
        public string ModifiedDateTime { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public int EntityID { get; set; }

        public double SandWeight { get; set; }

        public decimal NewSandWeight { get; set; }

        public Guid MachineId { get; set; }

        public decimal SandWastage { get; set; }
        public int SandReasonId { get; set; }
        public Guid CoreCastingId { get; set; }
        public string Remarks { get; set; }
        public int ShiftId { get; set; }
        public DataTable XMLCoreDetails { get; set; }
        public DataTable XMLSandWastageDetails { get; set; }
        public DataTable XMLModingHelper { get; set; }
        public DataTable XmlPlanningReason { get; set; }
        public int PlanType { get; set; }
        public int PlanMasterID { get; set; }
        public int NoOfShots { get; set; }
        public bool IsInwardBatchWise { get; set; }
        public bool ConsumptionMethod { get; set; }
    }

    /// <summary>
    /// One row per core box, with counts as int and weights as decimal; the class holds no checks
    /// tying QtyCore, QtyOk and RejectedQuantity together.
    /// </summary>
    public class XMLCoreDetail
    {
        public string CoreBoxName { get; set; }
        public int Cavity { get; set; }
        /// <summary>
        /// Held as a string, unlike the other per-core counts, so it must be parsed before any
        /// arithmetic.
        /// </summary>
        public string CorePerCasting { get; set; }
        public int QtyCore { get; set; }
        public decimal WeightOfCore { get; set; }
        public int QtyOk { get; set; }
        public decimal WeightOk { get; set; }
        public int RejectedQuantity { get; set; }
        public decimal RejectionWeight { get; set; }
        public Guid CoreMasterID { get; set; }
        public Guid CoreBoxID { get; set; }
        public int ReasonID { get; set; }
        public decimal ApxWt { get; set; }
        public decimal NewSand { get; set; }

        /// <summary>
        /// The list is null until assigned. The property shares its type's name, but inside
        /// List&lt;&gt; the name still resolves to the StockXML class.
        /// </summary>
        public List<StockXML> StockXML { get; set; }

        public int OKTempQty { get; set; }

        public Guid CoreProductionId { get; set; }

        public string ReasonXML { get; set; }
    }
    /// <summary>
    /// One stock item line, with its quantities, stock and consumption figures as decimals; its
    /// three flags default to false.
    /// </summary>
    public class StockXML
    {
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public Guid PurchaseItemID { get; set; }
        public decimal Density { get; set; }
        public decimal Qty { get; set; }
        public string SandGroup { get; set; }
        public decimal Stock { get; set; }
        public bool Exclude { get; set; }
        public bool NewOrReturn { get; set; }
        public bool Mapping { get; set; }
        public int PerCavity { get; set; }
        public int PerMold { get; set; }
        public decimal ConsumedQty { get; set; }
        public decimal Consumption { get; set; }
        /// <summary>
        /// Free-form string with no structure defined here.
        /// </summary>
        public string BatchDetails { get; set; }
    }
}
