/*
 * Holds the same columns as MasterImport_CastingMasterTable, but typed: weights, safety stock and
 * tolerance are doubles. Several text columns also have an id or int beside them (PatternId,
 * MetalId, PriorityValue, ToleranceOnValue, ToleranceTypeValue). Beyond the sheet's columns it
 * carries PatternCode, OldCastingCode, PurchaseItemCategoryId and IsForging, plus the caller's
 * CreatedBy, EntityId and PlantId.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// A casting to add or change, with its pattern, metal and component.
    /// </summary>
    public partial class MasterImport_CastingMasterSaveRequest
    {
        public Guid CastingId { get; set; }
        public bool CheckForAddUpdate { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string OldCastingCode { get; set; }
        public string PatternCode { get; set; }
        public Guid PatternId { get; set; }
        public string MetalName { get; set; }
        public int MetalId { get; set; }
        public string Remarks { get; set; }
        public string Priority { get; set; }
        public int PriorityValue { get; set; }
        /// <summary>
        /// The weights are doubles, unlike the strings of the sheet row, and each reads as 0 when
        /// left unset.
        /// </summary>
        public double GrossWeight { get; set; }
        public double AfterFettlingWeight { get; set; }
        public double RoughMachiningWeight { get; set; }
        public double AfterMachiningWeight { get; set; }
        public double SafetyStock { get; set; }
        public string CastingDwgNo { get; set; }
        public string RoughMachiningDrawing { get; set; }
        public string FullMachiningDrawing { get; set; }
        public string ToleranceOn { get; set; }
        public int ToleranceOnValue { get; set; }
        public string ToleranceType { get; set; }
        public int ToleranceTypeValue { get; set; }
        public double Tolerance { get; set; }
        public string ComponentName { get; set; }
        public Guid PurchaseItemCategoryId { get; set; }
        public string HSNCode { get; set; }
        /// <summary>
        /// This is an int, not a bool like the ISCHARGE, ISBOQ and ISMoldingMaterial flags of the
        /// item save request.
        /// </summary>
        public int IsForging { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}
