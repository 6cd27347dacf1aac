/*
 * Property-only data classes in the Request namespace that carry selection values and row figures
 * for stock, production, melting, machine-shop, inventory, order and purchase screens. None of
 * them has methods, constructors or validation, so every member holds its C# default until a
 * caller or serializer assigns it. Most classes are flat, but GetMachineShopEntry carries five
 * lists of its own nested detail types, and GetMeltingEntry carries tapping rows plus a
 * ChargingTable array whose rows each hold their own batch array. Identifiers are typed
 * inconsistently across classes (Guid, int, long or string), so a value copied from one class to
 * another may need conversion.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    /// <summary>
    /// Flat row of casting stock figures in which weights are float and most quantities are long;
    /// ProductionQtyOpening, ProductionQty and InwardQty are float instead. No member is computed
    /// from another, so a balance or percentage is only as consistent as the code that fills the
    /// row.
    /// </summary>
    public class SetCustomerwiseCastingwiseStockBreakup
    {
        public long SrNo { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string PatternCode { get; set; }
        /// <summary>
        /// float keeps about seven significant digits, so a large weight loses its fraction:
        /// 1234567.8 assigned here is stored as 1234568.
        /// </summary>
        public float OpeningStock { get; set; }
        public long OpeningStockQuantity { get; set; }
        public float ProductionKGOpening { get; set; }
        public float ProductionQtyOpening { get; set; }
        public float InwardKGOpening { get; set; }
        public long InwardQtyOpening { get; set; }
        public float RejectionKG { get; set; }
        public long RejectionQty { get; set; }
        /// <summary>
        /// Stored as given, not derived here from RejectionKG or RejectionQty, so it can disagree
        /// with them if they are set separately.
        /// </summary>
        public float RejectionPer { get; set; }
        public float PartyRejectionKG { get; set; }
        public long PartyRejectionQty { get; set; }
        public float PartyRejectionPer { get; set; }
        public float StockTransferKG { get; set; }
        public long StockTransferQty { get; set; }
        public float DispatchedKG { get; set; }
        public long DispatchedQty { get; set; }
        public float BalancedStock { get; set; }
        public long BalancedStockQty { get; set; }
        /// <summary>
        /// Unlike its neighbours this name starts lower-case, so a case-sensitive serializer fills
        /// it only from a key spelled castingId; unset it is Guid.Empty.
        /// </summary>
        public Guid castingId { get; set; }
        public string CastingValue { get; set; }
        public float ProductionKG { get; set; }
        public float ProductionQty { get; set; }
        public float InwardKG { get; set; }
        public float InwardQty { get; set; }
    }

    /// <summary>
    /// Every DateTime and Guid here is non-nullable, so an omitted date reads as DateTime.MinValue
    /// and an omitted id as Guid.Empty, indistinguishable from those values sent explicitly.
    /// </summary>
    public class GetCustomerWiseStockBreakup
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public Guid customerId { get; set; }
        public Guid customerOrderId { get; set; }
        public bool active { get; set; }
        /// <summary>
        /// Both flags default to false when the key is absent.
        /// </summary>
        public bool isProductionDate { get; set; }
        public bool isUOM { get; set; }
        public int entityId { get; set; }
        /// <summary>
        /// plantId is text while entityId is an int, so the two identifiers are not
        /// interchangeable.
        /// </summary>
        public string plantId { get; set; } 
    }

    /// <summary>
    /// Dates, furnace and shift are all plain strings, so no date format is checked when this
    /// object is filled.
    /// </summary>
    public class GetDailyProductionData
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public int EntityID { get; set; }
        public string PlantId { get; set; }
    }

    /// <summary>
    /// CustomerId is a string here, not a Guid as in most other classes, so any value, including an
    /// empty string, is accepted.
    /// </summary>
    public class GetDashboardData
    {
        public string PageName { get; set; }
        public string PageCycle { get; set; }
        public string CustomerId { get; set; }

        public long EntityID { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// An int rather than a bool, so it can carry values other than 0 and 1; what those mean is
        /// decided by whoever reads it.
        /// </summary>
        public int ShowCastingName { get; set; }

        public bool IsInActive { get; set; }

        /// <summary>
        /// Guid.Empty when not supplied.
        /// </summary>
        public Guid SysDepartmentId { get; set; }

    }

    /// <summary>
    /// PurchaseOrderId is held as text, so it is not checked as a Guid when assigned.
    /// </summary>
    public class GetDownloadPO
    {
        public string PurchaseOrderId { get; set; }
        public long EntityId { get; set; }
        public bool ShowSPDescription { get; set; }
    }

    public class GetEmployee
    {
        public string departmentCode { get; set; }
        public int entityId { get; set; }
    }

    /// <summary>
    /// Holds one date as a string (Date) and two as DateTime, so only the first can be missing as
    /// null; the others fall back to DateTime.MinValue.
    /// </summary>
    public class GetEntryNo
    {
        public string Date { get; set; }
        public long EntityId { get; set; }
        public int FinancialMonth { get; set; }
        public long SeriesId { get; set; }
        /// <summary>
        /// An int, defaulting to 0 when not sent.
        /// </summary>
        public int EditId { get; set; }
        public DateTime Applydate { get; set; }
        public DateTime ProductionDate { get; set; }

    }

    public class GetFurnaceDetails
    {
        public long FurnaceId { get; set; }

    }

    /// <summary>
    /// Both identifiers are strings rather than the Guid type used for casting ids elsewhere in
    /// this file, so no Guid format is enforced on them.
    /// </summary>
    public class GetGetCoreByCastingId
    {
        public string CastingIdString { get; set; }
        public string PatternIdString { get; set; }
        public long BatchId { get; set; }
    }

    /// <summary>
    /// IncldPlan is an int flag while the ids beside it are long or Guid.
    /// </summary>
    public class GetGetMoldType
    {
        public int IncldPlan { get; set; }
        public long EntityID { get; set; }
        public long BatchId { get; set; }
        public long MetalId { get; set; }
        public Guid PatternId { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public Guid MoldTypeId { get; set; }
    }

    public class GetGradeWiseProductionChart
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public Guid CustomerId { get; set; }
        public int EntityID { get; set; }
        public string PlanID { get; set; }

    }

    /// <summary>
    /// PlantId is an int here, whereas most classes in this file hold a plant id as a string.
    /// </summary>
    public class GetHeatDetail
    {
        public long batchID { get; set; }
        public long UserId { get; set; }
        public long MenuId { get; set; }
        public long EntityId { get; set; }
        public Guid ProcessId { get; set; }
        public int PlantId { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }

    }

    /// <summary>
    /// PurchaseReturnFlag is a bool but WithProdGrade is an int, so the two switches are read in
    /// different ways.
    /// </summary>
    public class GetHeatNumber
    {
        public Guid CastingId { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public long MetalId { get; set; }
        public Guid ProcessId { get; set; }
        public bool PurchaseReturnFlag { get; set; }
        public int WithProdGrade { get; set; }
    }
    /// <summary>
    /// batchId is an int, so it holds at most 2,147,483,647, while batch ids in GetHeatDetail,
    /// GetMeltingEntry and GetMeltingSummary are long.
    /// </summary>
    public class GetHeatWiseInventory
    {
        public Guid castingId { get; set; }
        public int batchId { get; set; }
    }

    public class GetInhouseVsPurchaseCastingStock
    {
        public Guid castingId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }

    /// <summary>
    /// Combines a DateTime range, several Guid selectors and two bool switches; every unset Guid is
    /// Guid.Empty, so consumers see no difference between an unselected filter and an explicit
    /// Guid.Empty.
    /// </summary>
    public class GetInvemtoryValue
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public bool isCasting { get; set; }
        public bool isInwardBatchWise { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public string castingName { get; set; }
        public Guid itemGroupId { get; set; }
        public Guid itemSubGroupId { get; set; }
        public Guid itemtypeId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        /// <summary>
        /// An int, so it can carry more than two states; it defaults to 0.
        /// </summary>
        public int stockFlag { get; set; }
        public Guid itemid { get; set; }




    }

    /// <summary>
    /// IncludeZero defaults to false, and PageType and CastingName default to null.
    /// </summary>
    public class GetInventoryRM
    {
        public long EntityId { get; set; }
        public Guid PurchaseItemGroupId { get; set; }
        public Guid PurchaseItemSubGroupId { get; set; }
        public Guid PurchaseItemTypeId { get; set; }
        public Guid PurchaseItemId { get; set; }
        public string PlantId { get; set; }
        public bool IncludeZero { get; set; }
        public string PageType { get; set; }
        public string CastingName { get; set; }
    }

    /// <summary>
    /// Mixes int flags (IsRejection, IsExport, IsCasting, IsMatInwForJobWork) with bool flags, and
    /// holds a plant id twice: PlantId as text and pi_PlantID as an int, with nothing keeping the
    /// two in step.
    /// </summary>
    public class GetInvoiceSeriesDetail
    {
        public int Dispatch_ID { get; set; }
        public int SeriesType { get; set; }
        public int IsRejection { get; set; }
        public int IsExport { get; set; }
        public int IsCasting { get; set; }
        public string PlantId { get; set; }
        public int IsMatInwForJobWork { get; set; }
        public bool IsSRNDetailWiseSeries { get; set; }
        public bool IsInwardForPlant { get; set; }
        public int EntityId { get; set; }
        public int pi_PlantID { get; set; }
        public bool isPOImport { get; set; }
        public bool isReturnAgainstTransfer { get; set; }
        public bool IsSeriesActive { get; set; }
        
    }

    /// <summary>
    /// Selection values with a production date range; a DateTime left unset reads as
    /// DateTime.MinValue.
    /// </summary>
    public class GetItemwiseProduction
    {
        public Int64 EntityId { get; set; }
        public int MetalId { get; set; }
        public Guid CustomerId { get; set; }
        public Guid CastingId { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public DateTime ProductionFromDate { get; set; }
        public DateTime ProductionToDate { get; set; }
        public string PlantId { get; set; }
        public bool RejProductionDateWise { get; set; }
    }

    /// <summary>
    /// Keeps the casting, metal, date range and rejection switch but drops customer, furnace, shift
    /// and plant.
    /// </summary>
    public class GetItemwiseProductionChild
    {
        public Guid CastingId { get; set; }
        public DateTime ProductionFromDate { get; set; }
        public DateTime ProductionToDate { get; set; }
        public int MetalId { get; set; }
        public bool IsRejectionDateWise { get; set; }
    }
    /// <summary>
    /// Same as GetItemwiseProductionChild except that a single ProductionDate replaces the from/to
    /// range.
    /// </summary>
    public class GetItemwiseProductionGrandChild
    {
        public Guid CastingId { get; set; }
        public DateTime ProductionDate { get; set; }
        public int MetalId { get; set; }
        public bool IsRejectionDateWise { get; set; }
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal and usable only inside its own
    /// assembly, unlike every other class in this file.
    /// </summary>
    class GetItemWiseProductionReport
    {
        public Guid CastingId { get; set; }
        public int MetalId { get; set; }
        public DateTime RejectionDateFrom { get; set; }
        public DateTime RejectionDateTo { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public Guid CustomerId { get; set; }
        public Int64 EntityId { get; set; }
        public bool IsRejectionDateWise { get; set; }
        public string PlantId { get; set; }
    }

    /// <summary>
    /// PageSize and PageNumber default to 0 and nothing here requires them to be positive or fixes
    /// whether numbering starts at 0 or 1.
    /// </summary>
    public class GetItemwiseSales
    {
        public int EntityId { get; set; }
        public int MetalId { get; set; }
        public Guid CustomerId { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string MetalGroup { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string PlantId { get; set; }
        public bool IsPartWise { get; set; }
        public int SeriesId { get; set; }
        public int PageSize { get; set; }
        public int PageNumber { get; set; }
        public int userId { get; set; }
        /// <summary>
        /// An int rather than a bool, defaulting to 0.
        /// </summary>
        public int printCustomerCode { get; set; }
        public bool isRequestFromApp { get; set; }
        public int condOfSupply { get; set; }
    }

    /// <summary>
    /// EntityId is Int64 here but int in GetItemwiseSales.
    /// </summary>
    public class GetItemwiseSalesInvoice
    {
        public Int64 EntityId { get; set; }
        public Guid CastingId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int PageSize { get; set; }
        public int PageNumber { get; set; }
    }

    /// <summary>
    /// SYSDE is an int and DepartmentCode is text; MachineId is Guid.Empty when unset.
    /// </summary>
    public class GetMachineDetail
    {
        public long MenuId { get; set; }
        public Guid ProcessId { get; set; }
        public int SYSDE { get; set; }
        public Guid MachineId { get; set; }
        public string DepartmentCode { get; set; }
        public long EntityId { get; set; }
        
    }

    /// <summary>
    /// Carries one machine-shop entry plus five lists of nested detail types; each list is null,
    /// not empty, until assigned, so a reader must allow for null before iterating.
    /// </summary>
    public class GetMachineShopEntry
    {
        /// <summary>
        /// MsConsuptionId is text while MSProcessPerformID is a Guid; the BatchDetails member here
        /// is a string, not a list of the sibling BatchDetails class.
        /// </summary>
        public class ConsumptionDetail
        {
            public string MsConsuptionId { get; set; }
            public string ItemName { get; set; }
            public int Qty { get; set; }
            public Guid PurchaseitemID { get; set; }
            public Guid MSProcessPerformID { get; set; }
            public string BatchDetails { get; set; }
            public int TransQty { get; set; }
        }

        /// <summary>
        /// A separate type from ChargingTable.BatchDetails despite the same simple name; outside
        /// their parents they have to be written GetMachineShopEntry.BatchDetails and
        /// ChargingTable.BatchDetails.
        /// </summary>
        public class BatchDetails
        {
            public long stockbatchid { get; set; }
            public long batchID { get; set; }
            public long HeatCodeId { get; set; }
            public int TransferQty { get; set; }
            /// <summary>
            /// BatchWeight is a double, while OldBatchStock and TransferQty are ints.
            /// </summary>
            public double BatchWeight { get; set; }
            public int OldBatchStock { get; set; }
            public Guid ProcessId { get; set; }
            
        }
        /// <summary>
        /// Start, end and reason are all text, so no time format or ordering of start before end is
        /// enforced.
        /// </summary>
        public class BreakTimeDetails
        {
            public string StartTime { get; set; }
            public string EndTime { get; set; }
            public string Reason { get; set; }
        }
        /// <summary>
        /// Has the same three text members as BreakTimeDetails, plus an item id and a long
        /// quantity.
        /// </summary>
        public class ToolMappingDetails
        {
            public string StartTime { get; set; }
            public string EndTime { get; set; }
            public string Reason { get; set; }
            public Guid PurchaseitemID { get; set; }
            public long Qty { get; set; }
        }
        /// <summary>
        /// Hours and minutes are separate ints and nothing caps TimeInMin below 60, so 1 h 75 min
        /// and 2 h 15 min are both representable for the same duration.
        /// </summary>
        public class TimeDetails
        {
            public int TimeInHr { get; set; }
            public int TimeInMin { get; set; }
            public int ReasonId { get; set; }
        }

        public Guid MSProcessPerformID { get; set; }
        public Guid PartId { get; set; }
        public Guid Process_ID { get; set; }
        public Guid ProcessFrom { get; set; }
        public long Metal_ID { get; set; }
        public long Transfer_Qty { get; set; }
        /// <summary>
        /// Dates and times of the entry are strings, so their format is not checked when they are
        /// assigned.
        /// </summary>
        public string ProcessTransfer_Date { get; set; }
        public string ProcessTransfer_EndDate { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public double Weight { get; set; }
        public int ContractorID { get; set; }
        public int UserID { get; set; }
        public int EntityID { get; set; }
        public int PlantID { get; set; }
        public Guid MachineId { get; set; }
        public Guid Casting_ID { get; set; }
        public string SetupStartTime { get; set; }
        public string SetupEndTime { get; set; }
        /// <summary>
        /// Defaults to false when not sent.
        /// </summary>
        public bool IsSetupNotRequired { get; set; }
        public Guid ConvertToPartId { get; set; }

        public long TargetQty { get; set; }
        public int LastFewEntriesForWt { get; set; }

        public int ShiftId { get; set; }

        public string Remarks { get; set; }

        public List<ConsumptionDetail> ConsumptionDetails { get; set; }
        public List<BatchDetails> lstBatchDetails { get; set; }
        public List<BreakTimeDetails> lstBreakTimeDetails { get; set; }
        public List<ToolMappingDetails> lstToolMappingDetails { get; set; }
        public List<TimeDetails> lstTimeDetails { get; set; }

    }

    /// <summary>
    /// rateType and parameter are ints whose allowed values are not constrained here.
    /// </summary>
    public class GetMaterialIssueValueWiseReport
    {
        public DateTime startDate { get; set; }
        public DateTime endDate{ get; set; }
        public Guid purchaseItemId { get; set; }
        public Guid itemGroup { get; set; }
        public Guid itemSubGroup { get; set; }
        public int rateType { get; set; }
        public bool inwardBatchWise { get; set; }
        public int parameter { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }

    /// <summary>
    /// Paging members are long here, unlike the int paging in GetItemwiseSales.
    /// </summary>
    public class GetMaterialRequisitionDetail
    {
        public long PageNumber { get; set; }
        public long PageSize { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public long EmployeeId { get; set; }
        public string MR_Status { get; set; }
        public Guid PurchaseItemId { get; set; }
        public long EntityID { get; set; }
        public long MRID { get; set; }
        public long UserId { get; set; }
        public string Reason { get; set; }
        public string PlantId { get; set; }
        public int MRA { get; set; }
        public string MRCode { get; set; }
        public Guid PurchaseItemGroupId { get; set; }
        public Guid PurchaseItemSubGroupId { get; set; }
        public Guid PurchaseItemTypeId { get; set; }
    }

    /// <summary>
    /// Carries no entity or plant member, unlike most selection classes in this file.
    /// </summary>
    public class GetMaterialWithExpDate
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid itemId { get; set; }
        public Guid itemTypeId { get; set; }
        public Guid itemCategoryId { get; set; }
        public Guid itemGroupId { get; set; }
        public bool checkExpired { get; set; }
        public bool shelfLife { get; set; }

    }

    /// <summary>
    /// Every reading is stored as sent: FurnaceReadingDiff is not derived from FurnaceReadingStart
    /// and FurnaceReadingEnd here, so with start 100.5 and end 130.0 the caller must set 29.5
    /// itself, and the same holds for the meter readings and the consumed units.
    /// </summary>
    public class GetMeltingEntry
    {
        public string BatchNo { get; set; }
        public string Furnace { get; set; }
        public int Furnaceid { get; set; }
        public string Shift { get; set; }
        public string ProductionDate { get; set; }
        public int MetalId { get; set; }
        public long BatchId { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public int EntityID { get; set; }
        public string LogsheetNo { get; set; }
        public string TimeDuration { get; set; }
        public string Reason { get; set; }
        public float FurnaceReadingStart { get; set; }
        public float FurnaceReadingEnd { get; set; }
        public float FurnaceReadingDiff { get; set; }
        public float MeterReadingDiff { get; set; }
        public float FurnaceMultiplicationFactor { get; set; }
        public float MeterMultiplicationFactor { get; set; }
        public float MeltingTemp { get; set; }
        public float FirstBoxPouringTemp { get; set; }
        public float LastBoxPouringTemp { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public float MeterReadingStart { get; set; }
        public float MeterReadingEnd { get; set; }
        public float FurnaceUnitConsumed { get; set; }
        public float ElectricMeterReadingUnitConsumed { get; set; }
        public int EmployeeId { get; set; }
        public int NoofHeat { get; set; }
        /// <summary>
        /// Null until assigned; each element is a TappingDetails row.
        /// </summary>
        public List<TappingDetails> TappingDetails { get; set; }
        public Guid purchaseitemid { get; set; }
        public float chargingQnty { get; set; }
        public string ChargeName { get; set; }
        public int IsExclude { get; set; }
        public int ConsumptionID { get; set; }
        public string ProcessDate { get; set; }
        public float TotalChargingEntry { get; set; }
        public int PlantId { get; set; }
        public int PlanMasterID { get; set; }

        public int CM { get; set; }
        public int IBW { get; set; }
        /// <summary>
        /// An array rather than a List, so its length is fixed once assigned; each ChargingTable
        /// row carries its own LstBatchDetails array.
        /// </summary>
        public ChargingTable[] ChargeTable { get; set; }

    }

    /// <summary>
    /// SrNo is text, so an ordinal string sort puts "10" before "2".
    /// </summary>
    public class TappingDetails
    {
        public string SrNo { get; set; }
        public Guid LadleId { get; set; }
        public float Temp { get; set; }
        public string TappingTime { get; set; }
    }

    /// <summary>
    /// One charging row; its nested BatchDetails array is null until assigned.
    /// </summary>
    public class ChargingTable
    {
        public class BatchDetails
        {
            public long RawBatchId { get; set; }
            public string RawBatchNo { get; set; }
            /// <summary>
            /// BatchStock, Qty, TransactionQty and ConsumptionQty are independent floats; none is
            /// computed from the others here.
            /// </summary>
            public float BatchStock { get; set; }
            public Guid PurchaseItemId { get; set; }
            public float Qty { get; set; }
            public float TransactionQty { get; set; }
            public float ConsumptionQty { get; set; }
            public Guid ConsumptionBatchId { get; set; }
        }
        public long batchid { get; set; }
        public Guid purchaseitemid { get; set; }
        public long metalid { get; set; }
        public float chargingQnty { get; set; }
        public string Charge { get; set; }
        /// <summary>
        /// An int rather than a bool, like IsExclude in GetMeltingEntry.
        /// </summary>
        public int ExcludeInConsumption { get; set; }
        public BatchDetails[] LstBatchDetails { get; set; }
    }

    /// <summary>
    /// Melting date range as DateTime, so an unset bound reads as DateTime.MinValue.
    /// </summary>
    public class GetMeltingSummary
    {
        public long EntityId { get; set; }
        public long MelterId { get; set; }
        public long BatchId { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public DateTime MeltingFromDate { get; set; }
        public DateTime MeltingToDate { get; set; }
    }

    /// <summary>
    /// isPlan and moldPlanAuto default to false; patternId and castingId to Guid.Empty.
    /// </summary>
    public class GetMoldRequiredForProduction
    {
        public Guid patternId { get; set; }
        public Guid castingId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public bool isPlan { get; set; }
        public int entityID { get; set; }
        public string plantId { get; set; }
        public bool moldPlanAuto { get; set; }
    }

    /// <summary>
    /// Has no entity or plant member; the DateTime range defaults to DateTime.MinValue when unset.
    /// </summary>
    public class GetMonthlyBillLetter
    {
        public Guid purchaseItemId { get; set; }
        public Guid supplierId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }

    }

    /// <summary>
    /// Weight is decimal, so it is held exactly in base ten, unlike the float weights elsewhere in
    /// this file; the dates stay as text.
    /// </summary>
    public class SetMonthlyBillLetter
    {
        public string InwardNo { get; set; }
        public string GRNDate { get; set; }
        public string ChallanNo { get; set; }
        public string ChallanDate { get; set; }
        public string VehicleNo { get; set; }
        public decimal Weight { get; set; }

    }

    /// <summary>
    /// UserId and UserIdTo are both ints defaulting to 0.
    /// </summary>
    public class GetNotificationLog
    {
        public int UserId { get; set; }
        public int UserIdTo { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    /// <summary>
    /// Holds ids alongside display names for the same things (customer, metal, series, mold line,
    /// sand type, customer group), and nothing here keeps an id and its name consistent.
    /// </summary>
    public class GetOrderStatus
    {
        public Guid customerId { get; set; }
        public int entityId { get; set; }
        public Guid castingId { get; set; }
        public int metalId { get; set; }
        public string castingName { get; set; }
        public string plantId { get; set; }
        public string customerOrderNo { get; set; }
        public string metalType { get; set; }
        public Guid moldLineId { get; set; }
        public int priority { get; set; }
        public int sandTypeId { get; set; }
        public int seriesId { get; set; }
        /// <summary>
        /// isDelivered is a string, not a bool, so it can be null or any text.
        /// </summary>
        public string isDelivered { get; set; }
        public string pageType { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }
        public int core { get; set; }
        public string OStatus { get; set; }
        public string portCode { get; set; }
        public bool OrderApprovalRequire { get; set; }
        public Guid CustomerGroupId { get; set; }

        public string CustomerName { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string MetalGroup { get; set; }
        public string PriorityName { get; set; }
        public string SandTypeName { get; set; }
        public string MoldLineName { get; set; }
        public string SeriesName { get; set; }
        public string MetalGrade { get; set; }
        public string CustomerGroupName { get; set; }
        /// <summary>
        /// These four switches default to false when their keys are absent.
        /// </summary>
        public bool chkCustomerGroupWise { get; set; }
        public bool chkCusSummary { get; set; }
        public bool chkItemWiseSummary { get; set; }
        public bool FlagForCustomerGroup { get; set; }
        public string CreatedBy { get; set; }
        public string status { get; set; }
        public string coreType { get; set; }
    }

    /// <summary>
    /// fYear is free text; inkg and OrderApprovalRequire default to false.
    /// </summary>
    public class GetOrderVsSalesDetails
    {
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public string fYear { get; set; }
        public bool inkg { get; set; }

        public bool OrderApprovalRequire { get; set; }




    }

    /// <summary>
    /// EntityId and MenuId are Int64, and processId is a Guid.
    /// </summary>
    public class GetPageConfig
    {
        public Int64 EntityId { get; set; }
        public Guid processId { get; set; }
        public Int64 MenuId { get; set; }
    }

    /// <summary>
    /// CastingId and CustomerId are Guid.Empty when not sent.
    /// </summary>
    public class GetPatternCode
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public Guid CastingId { get; set; }
        public Guid CustomerId { get; set; }
        public string CastingName { get; set; }
    }

    /// <summary>
    /// Pairs a pattern id with its code; nothing here checks that the two belong together.
    /// </summary>
    public class SetPatternCode
    {
        public Guid PatternId { get; set; }
        public string PatternCode { get; set; }
    }

    /// <summary>
    /// Has the same five members as GetPendingInspection but is a separate type, so an instance of
    /// one cannot be passed where the other is expected.
    /// </summary>
    public class GetPenddingRejectionReport
    {
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public Guid supplierId { get; set; }
        public Guid purchasOrderId { get; set; }
        public Guid inwardId { get; set; }
    }

    /// <summary>
    /// dateFrom and dateTo are DateTime, so an unset bound reads as DateTime.MinValue.
    /// </summary>
    public class GetPendingInspection
    {
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public Guid supplierId { get; set; }
        public Guid purchasOrderId { get; set; }
        public Guid inwardId { get; set; }
    }

    /// <summary>
    /// Carries both itemId and itemName, and both castingId and castingName, with nothing requiring
    /// either pair to agree.
    /// </summary>
    public class GetPendingInvoice
    {

        public Guid supplierId { get; set; }
        public Guid itemId { get; set; }
        public string itemName { get; set; }
        public Guid purchaseOrderId { get; set; }
        public Guid castingId { get; set; }
        public Guid groupId { get; set; }
        public Guid subGroupId { get; set; }
        public Guid typeId { get; set; }
        public DateTime inwardDateFrom { get; set; }
        public DateTime inwardDateTo { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public string castingName { get; set; }

    }

    /// <summary>
    /// Declares orderDateTo before orderDateFrom; name-based binding is unaffected by member order.
    /// </summary>
    public class GetPendingInwardReport
    {
        public DateTime orderDateTo { get; set; }
        public DateTime orderDateFrom { get; set; }
        public int seriesId { get; set; }
        public Guid typeId { get; set; }
        public Guid subGroupId { get; set; }
        public Guid groupId { get; set; }
        public string castingName { get; set; }
        public Guid castingId { get; set; }
        public Guid purchaseOrderId { get; set; }
        public string itemName { get; set; }
        public Guid itemid { get; set; }
        public Guid supplierId { get; set; }
        public string plantId { get; set; }
        public int entityId { get; set; }
        public bool isPendingInward { get; set; }
        /// <summary>
        /// storeSummary is an int while isPendingInward, isItemWise and isSupplierWise are bools.
        /// </summary>
        public int storeSummary { get; set; }
        public string POStatus { get; set; }
        public bool ExcludeZeroValues { get; set; }
        public string castingCode { get; set; }
        public string CreatedBy { get; set; }
        public bool isItemWise { get; set; }
        public bool isSupplierWise { get; set; }
        public string itemCode { get; set; }
        public string itemGroupName { get; set; }
        public string itemSubGroupName { get; set; }
        public string itemTypeName { get; set; }
        public string poNo { get; set; }
        public string seriesName { get; set; }
        public string supplierName { get; set; }
        /// <summary>
        /// pageCode is free text and defaults to null.
        /// </summary>
        public string pageCode { get; set; }
    }
}
