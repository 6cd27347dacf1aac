/*
 * Request shapes for core production, sand consumption and batch stock, plus classes that map the
 * same data to and from nested XML through XmlSerializer attributes. Plain classes such as
 * CoreDetail and StockDetail hold their lists directly. Their Xml counterparts replace each list
 * with a wrapper whose DocumentElement holds repeated elements. The XML tree nests as
 * DocumentElement, then CoreDetailsTable rows, each with a StockXML wrapper holding StockXML rows,
 * each with a BatchDetails wrapper holding BatchDetails rows. Planning reasons and molding helpers
 * have their own DocumentElement roots, and the remaining classes are flat parameter bags.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace synoNor.Common.Models.Request.CoreProduction
{
    /// <summary>
    /// Has no members of its own; it only groups the nested request types, which callers name
    /// through it, for example CommonRequest.MergeStockDataRequest.
    /// </summary>
    public class CommonRequest
    {
        public class MergeStockDataRequest
        {
            public List<StockDetail> ReturnSandWastages { get; set; }
            public List<StockDetail> ReturnStockDetails { get; set; }
        }

        public class MergeSandWastageRequest
        {
            public List<CoreDetail> CoreDetails { get; set; }
            public List<StockDetail> ReturnSandWastages { get; set; }
        }

        public class CoreSandConsumedRequest
        {
            public List<CoreDetail> CoreDetails { get; set; }
        }

        public class ReturnSandDeductionRequest
        {
            public List<StockDetail> SandDetails { get; set; }
            public List<StockDetail> ReturnSandWastages { get; set; }
        }

        /// <summary>
        /// Batch-wise form of ReturnSandDeductionRequest: both lists hold BatchDetail rows instead
        /// of item-level StockDetail rows.
        /// </summary>
        public class ReturnSandDeductionBatchWiseRequest
        {
            public List<BatchDetail> SandDetails { get; set; }
            public List<BatchDetail> SandWastages { get; set; }
        }

        public class AssignBatchQuantityRequest
        {
            public StockDetail StockDetail { get; set; }
            public int ItemInvMethod { get; set; }
            public bool ReAssignStock { get; set; }
            /// <summary>
            /// Nullable, so a request may carry no wax part batch at all; read it through HasValue
            /// or a null check, since reading Value when it is empty throws.
            /// </summary>
            public Guid? WaxPartBatchID { get; set; }
            public int PlantId { get; set; }
            public List<BatchDetail> BatchDetails { get; set; }
        }

        public class ItemWiseBatchWiseStockRequest
        {
            public int PlantId { get; set; }
            public Guid purchaseItemId { get; set; }
            public List<BatchDetail> BatchDetails { get; set; }
        }

        public class ReasonByDepartmentRequest
        {
            public string DepartmentCode { get; set; }
            public int EntityId { get; set; }
        }
    }

    /// <summary>
    /// Full payload for saving one core production entry: header values, core rows with their
    /// per-core stock, returned sand wastage, planning reasons and helper operators.
    /// </summary>
    public class CoreProductionCreateRequest
    {
        public bool IsInsert { get; set; }
        public int CoreMakerId { get; set; }
        public Guid CoreBoxId { get; set; }
        public string CoreBoxName { get; set; }
        public Guid CastingId { get; set; }
        public Guid MachineId { get; set; }
        public int ShotsNumber { get; set; }
        public int SandTypeId { get; set; }
        public string SandTypeName { get; set; }
        public bool IsAutoCoreProduction { get; set; }
        /// <summary>
        /// ApproxConsumedSandWeight is double while NewSandConsumptionWeight and SandWastageInKg
        /// are decimal, so arithmetic across them needs an explicit conversion.
        /// </summary>
        public double ApproxConsumedSandWeight { get; set; }
        public decimal NewSandConsumptionWeight { get; set; }
        public decimal SandWastageInKg { get; set; }
        public int SandReasonId { get; set; }
        public string Remarks { get; set; }
        public DateTime CoreDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int CoreShiftId { get; set; }
        public int EntityId { get; set; }
        /// <summary>
        /// PlantId is text here, while PlantMasterId is an int and CorePlantId a long, so each must
        /// be filled in its own type.
        /// </summary>
        public string PlantId { get; set; }
        public int PlantMasterId { get; set; }
        public int UserId { get; set; }
        public bool IsInwardBatchWise { get; set; }
        public bool IsConsumptionMethod { get; set; }
        /// <summary>
        /// Held as a string, not a DateTime, so nothing parses or checks it when the request is
        /// bound.
        /// </summary>
        public string ModifiedDateTime { get; set; }
        public long CorePlantId { get; set; }
        public List<CoreDetail> CoreDetails { get; set; }
        public List<StockDetail> ReturnSandWastages { get; set; }
        public List<ReasonMaster> ReasonMaster { get; set; }
        public List<MoldingHelper> MoldHelpers { get; set; }
    }

    /// <summary>
    /// Inherits every create field and adds only the id of the production record being changed.
    /// </summary>
    public class CoreProductionUpdateRequest : CoreProductionCreateRequest
    {
        public Guid CoreProductionMasterId { get; set; }
    }

    /// <summary>
    /// One core row of a production entry; StockDetails lists the items consumed for that core, and
    /// each item may carry its own batch rows.
    /// </summary>
    public class CoreDetail
    {
        public string CoreName { get; set; }
        public int Cavity { get; set; }
        public string CoreCasting { get; set; }
        public int CoreQty { get; set; }
        /// <summary>
        /// Weight is decimal while OkWeight, RejectedWeight and ApproxWeight are float, so mixing
        /// them needs explicit casts.
        /// </summary>
        public decimal Weight { get; set; }
        public int OkQty { get; set; }
        public int RejectedQty { get; set; }
        public string ReasonXML { get; set; }
        public float OkWeight { get; set; }
        public float RejectedWeight { get; set; }
        public Guid CoreMasterId { get; set; }
        public Guid CoreBoxId { get; set; }
        public float ApproxWeight { get; set; }
        public int ReasonId { get; set; }
        public decimal NewSand { get; set; }
        public int OkTempQty { get; set; }
        public Guid CoreProductionId { get; set; }
        public int IsSandWastage { get; set; }
        public List<StockDetail> StockDetails { get; set; }
    }
    /// <summary>
    /// XML mirror of CoreDetail: XmlElement renames most properties to the element names of a
    /// CoreDetailsTable row, and the StockDetails list becomes a StockXML wrapper. Properties
    /// without an attribute, such as Cavity, corepercasting and ReasonID, use their property names
    /// as element names.
    /// </summary>
    public class XmlCoreDetail
    {
        public string CoreBoxName { get; set; }
        public int Cavity { get; set; }
        public string corepercasting { get; set; }
        [XmlElement("qtyCore")]
        public int CoreQty { get; set; }
        [XmlElement("WeightofCore")]
        public decimal Weight { get; set; }
        [XmlElement("qtyok")]
        public int OkQty { get; set; }
        [XmlElement("RejectedQuantity")]
        public int RejectedQty { get; set; }
        [XmlElement("ReasonXML")]
        public string ReasonXML { get; set; }
        [XmlElement("weightok")]
        public float OkWeight { get; set; }
        [XmlElement("RejectionWeight")]
        public float RejectedWeight { get; set; }
        [XmlElement("CoreMasterID")]
        public Guid CoreMasterId { get; set; }
        [XmlElement("CoreBoxID")]
        public Guid CoreBoxId { get; set; }
        [XmlElement("ApxWt")]
        public float ApproxWeight { get; set; }
        public int ReasonID { get; set; }
        [XmlElement("NewSand")]
        public decimal NewSand { get; set; }
        public int OkTempQty { get; set; }
        public Guid CoreProductionId { get; set; }
        public int IsSandWastage { get; set; }
        /// <summary>
        /// Serialises as a StockXML element containing a DocumentElement, which in turn holds one
        /// StockXML element per XmlStockDetail.
        /// </summary>
        [XmlElement("StockXML")]
        public StockXmlWrapper StockXML { get; set; }
    }
    /// <summary>
    /// Fields shared by StockDetail and XmlStockDetail, so the two differ only in how their batch
    /// rows are held.
    /// </summary>
    public class BaseStockDetail
    {
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public Guid PurchaseItemID { get; set; }
        public double Density { get; set; }
        public decimal Qty { get; set; }
        public string SandGroup { get; set; }
        public decimal Stock { get; set; }
        public bool Exclude { get; set; }
        public bool NewOrReturn { get; set; }
        public int SandTypeId { get; set; }
        public bool Mapping { get; set; }
        public bool PerCavity { get; set; }
        public bool PerMold { get; set; }
        public decimal ConsumedQty { get; set; }
        public decimal Consumption { get; set; }
        public decimal ReclaimPercentage { get; set; }
        public decimal OpeningStock { get; set; }
        public decimal UsagePer { get; set; }
    }
    public class StockDetail : BaseStockDetail
    {
        public List<BatchDetail> BatchDetails { get; set; }
    }
    /// <summary>
    /// Batch rows sit under a BatchDetails element whose DocumentElement repeats a BatchDetails
    /// element for each BatchDetail.
    /// </summary>
    public class XmlStockDetail : BaseStockDetail
    {
        [XmlElement("BatchDetails")]
        public BatchDetailXmlWrapper BatchDetailXmlWrapper { get; set; }
    }
    /// <summary>
    /// Used both in plain lists and inside BatchDetailXmlDocumentElement; its XmlElement attributes
    /// affect only the XML form.
    /// </summary>
    public class BatchDetail
    {
        public int RawBatchId { get; set; }
        public string RawBatchNo { get; set; }
        [XmlElement("PurchaseItemId")]
        public Guid PurchaseItemID { get; set; }
        [XmlElement("ReferenceID")]
        public Guid ReferenceId { get; set; }
        public decimal BatchStock { get; set; }
        /// <summary>
        /// Qty is double while the other quantities here are decimal, so arithmetic across them
        /// needs explicit conversion.
        /// </summary>
        public double Qty { get; set; }
        public decimal ActualQty { get; set; }
        public decimal ConsumptionQty { get; set; }
        public decimal TransactionQty { get; set; }
        public Guid ConsumptionBatchId { get; set; }
        public string UOM { get; set; }
    }
    public class MoldingHelper
    {
        [XmlElement("OperatorID")]
        public int OperatorId { get; set; }
        [XmlElement("OperatorName")]
        public string OperatorName { get; set; }
    }
    /// <summary>
    /// Pairs a wastage quantity with the id of its reason.
    /// </summary>
    public class ReturnSandWastage
    {
        public decimal SandWastage { get; set; }
        public int SandReasonId { get; set; }
    }
    /// <summary>
    /// Planning row written under PlanningReasonRoot as a PlanningReasonXMLTable element. Each
    /// XmlElement name equals its property name, which keeps the element names fixed even if a
    /// property is renamed.
    /// </summary>
    public class ReasonMaster
    {
        [XmlElement("CastingId")]
        public Guid CastingId { get; set; }
        [XmlElement("PatternId")]
        public Guid PatternId { get; set; }
        [XmlElement("Result")]
        public int Result { get; set; }
        [XmlElement("PlanDate")]
        public DateTime PlanDate { get; set; }
        [XmlElement("ActualDate")]
        public DateTime ActualDate { get; set; }
        [XmlElement("PlanQty")]
        public int PlanQty { get; set; }
        [XmlElement("ActualQty")]
        public int ActualQty { get; set; }
        /// <summary>
        /// Nullable ints, so a row may leave both mismatch values unset.
        /// </summary>
        [XmlElement("NotMatchedDate")]
        public int? NotMatchedDate { get; set; }
        [XmlElement("NotMatchedQty")]
        public int? NotMatchedQty { get; set; }
        [XmlElement("ReqCore")]
        public int ReqCore { get; set; }
        [XmlElement("PlanId")]
        public Guid PlanId { get; set; }
        [XmlElement("CoreBoxID")]
        public Guid CoreBoxID { get; set; }
        [XmlElement("CoreMasterID")]
        public Guid CoreMasterID { get; set; }
    }
    /// <summary>
    /// XmlRoot names the root DocumentElement, and each XmlCoreDetail becomes a sibling
    /// CoreDetailsTable element directly under it, with no container element for the list.
    /// </summary>
    [XmlRoot("DocumentElement")]
    public class CoreDetailsRoot
    {
        [XmlElement("CoreDetailsTable")]
        public List<XmlCoreDetail> CoreDetails { get; set; }
    }
    /// <summary>
    /// The constructor starts with an empty list, so items can be added straight after construction
    /// without a null check.
    /// </summary>
    public class StockXmlDocumentElement
    {
        public StockXmlDocumentElement()
        {
            StockDetails = new List<XmlStockDetail>();
        }
        [XmlElement("StockXML")]
        public List<XmlStockDetail> StockDetails { get; set; }
    }
    /// <summary>
    /// Extra level that places a DocumentElement inside the StockXML element of a core row.
    /// </summary>
    public class StockXmlWrapper
    {
        [XmlElement("DocumentElement")]
        public StockXmlDocumentElement DocumentElement { get; set; }
    }
    /// <summary>
    /// Shares the DocumentElement root name with CoreDetailsRoot and MoldingHelperRoot, so the root
    /// alone does not tell them apart and the target type must be known before deserialising.
    /// </summary>
    [XmlRoot("DocumentElement")]
    public class PlanningReasonRoot
    {
        [XmlElement("PlanningReasonXMLTable")]
        public List<ReasonMaster> ReasonMasters { get; set; }
    }
    [XmlRoot("DocumentElement")]
    public class MoldingHelperRoot
    {
        /// <summary>
        /// Each helper is read and written as a ModingHelper element directly under the root.
        /// </summary>
        [XmlElement("ModingHelper")]
        public List<MoldingHelper> Helpers { get; set; }
    }
    /// <summary>
    /// Like StockXmlDocumentElement, it starts with an empty list so batches can be added at once.
    /// </summary>
    public class BatchDetailXmlDocumentElement
    {
        public BatchDetailXmlDocumentElement()
        {
            BatchDetails = new List<BatchDetail>();
        }
        [XmlElement("BatchDetails")]
        public List<BatchDetail> BatchDetails { get; set; }
    }
    public class BatchDetailXmlWrapper
    {
        [XmlElement("DocumentElement")]
        public BatchDetailXmlDocumentElement DocumentElement { get; set; }
    }
    public class CoreBaseRequest
    {
        public int EntityId { get; set; }
        public DateTime Date { get; set; }
    }
    /// <summary>
    /// Base for fetch requests keyed by a core production id. FetchSandConsumption and
    /// FetchPlanningDetail add nothing, so they differ from it only by type.
    /// </summary>
    public class CoreProductBaseRequest
    {
        public Guid CoreProductionId { get; set; }
        public int SandProductionModule { get; set; }
    }
    public class FetchSandConsumption : CoreProductBaseRequest
    {

    }
    public class FetchPlanningDetail : CoreProductBaseRequest
    {

    }
    public class FetchCoreSandConsumptionMaster : CoreProductBaseRequest
    {
        public Guid CoreProductionMasterId { get; set; }
    }
    /// <summary>
    /// IsPOPlantWiseUser is an int, not a bool.
    /// </summary>
    public class FetchCoreEntryDetail : CoreBaseRequest
    {
        public string PlantId { get; set; }
        public int IsPOPlantWiseUser { get; set; }
    }
    /// <summary>
    /// Property names are lower camel case, and name-sensitive binding or serialisation uses them
    /// exactly as written.
    /// </summary>
    public class FetchPlanningRecord
    {
        public long planMasterId { get; set; }
        public Guid castingId { get; set; }
        public Guid coreMasterId { get; set; }
        public bool printOrderNumber { get; set; }
    }
    /// <summary>
    /// Identifies on-floor stock by item, raw batch and material issue transaction, scoped by plant
    /// and entity.
    /// </summary>
    public class FetchOnFloorStock
    {
        public Guid PurchaseItemId { get; set; }
        public int RawBatchId { get; set; }
        public Guid MaterialIssueTransId { get; set; }
        public long PlantId { get; set; }
        public int EntityId { get; set; }
    }
    /// <summary>
    /// Carries core rows, sand consumption rows and sand wastage batches together with flags and
    /// plant settings in one request.
    /// </summary>
    public class FetchSandMaterialConsumptionRequest
    {
        public List<decimal> Quantities { get; set; }
        public Guid CoreProductionId { get; set; }
        public bool CheckBatch { get; set; }
        public bool BOQInsertOrEdit { get; set; }
        public bool IsInwardBatchWise { get; set; }
        public int PlantId { get; set; }
        public int ItemInvMethod { get; set; }
        public bool IsUpdate { get; set; }
        public int EntityId { get; set; }
        public bool ReAssignStock { get; set; }
        public bool SetActual { get; set; }
        public bool IsFromBatch { get; set; }
        public int CoreDetailsGridRow { get; set; }
        public List<CoreDetail> CoreDetails { get; set; }
        public List<StockDetail> SandConsumptions { get; set; }
        public List<BatchDetail> SandWastages { get; set; }
    }
}
