/*
 * Defines the payload for saving a web melting entry plus a second request class.
 * GetInsertMeltingEntryWeb is the root of the payload: it holds heat-level values, lists of charge
 * rows, RR rows and image records, and untyped tapping and lining rows. A charge row can nest
 * batch stock as ChargeEntryTable to BatchDetail to ItemWiseBatchWiseStock to a list of Row
 * records. RR rows instead keep their batch details as one string. MeltingEntryWeb carries metal,
 * batch, furnace, date and numbering inputs.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    /// <summary>
    /// None of the lists in this class is created here, so each one stays null until the caller
    /// assigns it.
    /// </summary>
    public class GetInsertMeltingEntryWeb
    {
        /// <summary>
        /// dtTappingDetail and DTLiningDetails are lists of object, so their row shape depends on
        /// whoever fills them and must be checked when they are read.
        /// </summary>
        public List<object> dtTappingDetail { get; set; }
        public List<object> DTLiningDetails { get; set; }
        public List<RREntryTable> RREntry_Table { get; set; }
        public double loss_Per { get; set; }
        public double loss_KG { get; set; }
        public string BatchNo { get; set; }
        /// <summary>
        /// LadleId, CustomerCode, Metalname and ChargeName are typed object, so they accept any
        /// value, including null, and readers must check the actual type.
        /// </summary>
        public object LadleId { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public object CustomerCode { get; set; }
        public object Metalname { get; set; }
        public string OurEntryNo { get; set; }
        public string LogsheetNo { get; set; }
        public string TimeDuration { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// The furnace and meter readings, their differences, multiplication factors, temperatures
        /// and units consumed are all strings. Any arithmetic on them needs parsing first, and an
        /// empty or non-numeric string has no numeric value.
        /// </summary>
        public string FurnaceReadingDiff { get; set; }
        public string MeterReadingDiff { get; set; }
        public string FurnaceMultiplicationFactor { get; set; }
        public string MeterMultiplicationFactor { get; set; }
        public string MeltingTemp { get; set; }
        public string FirstBoxPouringTemp { get; set; }
        public string LastBoxPouringTemp { get; set; }
        public string FurnaceReadingStart { get; set; }
        public string FurnaceReadingEnd { get; set; }
        public string MeterReadingStart { get; set; }
        public string MeterReadingEnd { get; set; }
        public string ElectricMeterReadingUnitConsumed { get; set; }
        public string FurnaceUnitConsumed { get; set; }
        public object ChargeName { get; set; }
        /// <summary>
        /// RejQnty and RejectedQtyweight are ints, so these weights carry no fractional part,
        /// unlike the double charging totals.
        /// </summary>
        public int RejQnty { get; set; }
        public int RejectedQtyweight { get; set; }
        public int MetalID { get; set; }
        public int BatchID { get; set; }
        public int CreatedBY { get; set; }
        public int ModifiedBy { get; set; }
        public int DeletedBY { get; set; }
        public int EntityId { get; set; }
        public int NoofHeat { get; set; }
        public int Furnaceid { get; set; }
        public int EmployeeId { get; set; }
        public int PourQtyID { get; set; }
        public int initialLoad { get; set; }
        public double TotalChargingQnty { get; set; }
        public string ModifiedDateTime { get; set; }
        public DateTime ProductionDate { get; set; }
        public DateTime CreatedON { get; set; }
        public DateTime ModifiedOn { get; set; }
        public DateTime DeletedOn { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime SuperHeatTime { get; set; }
        public bool IsCastCodeEnable { get; set; }
        public bool ConsumptionMethod { get; set; }
        public bool IsHeatwise { get; set; }
        public bool IsMolding { get; set; }
        public bool isPouring { get; set; }
        public List<ChargeEntryTable> chargeEntry_Table { get; set; }
        /// <summary>
        /// PlantId is an int here but a long in MeltingEntryWeb, so copying it across needs a
        /// narrowing cast.
        /// </summary>
        public int PlantId { get; set; }
        public int PlanMasterID { get; set; }
        /// <summary>
        /// PurchaseItemId is a string here, while the row classes hold purchase item ids as Guid,
        /// so moving values between them needs Guid parsing.
        /// </summary>
        public string PurchaseItemId { get; set; }
        public bool AssemblyNotFetch { get; set; }
        public bool IsMeltConvertToRR { get; set; }
        public bool IsInwardBatchWise { get; set; }
        /// <summary>
        /// TotalChargingEntry is a double separate from TotalChargingQnty, and neither is summed
        /// from chargeEntry_Table in this class.
        /// </summary>
        public double TotalChargingEntry { get; set; }
        public List<MeltingDoc> ImagePathDetails { get; set; }
    }

    public class BatchDetail
    {
        public ItemWiseBatchWiseStock ItemWiseBatchWiseStock { get; set; }
    }
    /// <summary>
    /// One charge row; BatchDetails may nest the batch stock rows for the same item and stays null
    /// if it is not sent.
    /// </summary>
    public class ChargeEntryTable
    {
        public int batchid { get; set; }
        public System.Guid purchaseitemid { get; set; }
        public int metalid { get; set; }
        public double consumptionqty { get; set; }
        public string Charge { get; set; }
        public string chargeName { get; set; }
        public bool ExcludeInConsumption { get; set; }
        public BatchDetail BatchDetails { get; set; }   
    }

    public class ItemWiseBatchWiseStock
    {
        public List<Row> row { get; set; }
    }

    /// <summary>
    /// Stock figures for one batch of a purchase item, all held as doubles. RawBatchId is an int
    /// while ConsumptionBatchId is a Guid, so the two ids are not interchangeable.
    /// </summary>
    public class Row
    {
        public int RawBatchId { get; set; }
        public string RawBatchNo { get; set; }
        public double BatchStock { get; set; }
        public System.Guid PurchaseItemId { get; set; }
        public double Qty { get; set; }
        public double TransactionQty { get; set; }
        public double ConsumptionQty { get; set; }
        public System.Guid ConsumptionBatchId { get; set; }
        public double ActualQty { get; set; }
    }

    /// <summary>
    /// One RR row. RRQty, chargingQnty, stockqty and batchid are strings, unlike the ratio and
    /// Stock doubles. BatchDetails is a single string rather than the nested object a charge row
    /// uses.
    /// </summary>
    public class RREntryTable
    {
        public int SerialNo { get; set; }
        public int MetalID { get; set; }
        public double ratio { get; set; }
        public int ChargeID { get; set; }
        public string ChargeName { get; set; }
        public string ItemName { get; set; }
        public Guid purchaseItemId { get; set; }
        public double Stock { get; set; }
        public double StockTemp { get; set; }
        public string Type { get; set; }
        public string BatchDetails { get; set; }
        public bool ExcludeInConsumption { get; set; }
        public int RRType { get; set; }
        public string RRQty { get; set; }
        public string hidenqtyRR { get; set; }
        public string batchid { get; set; }
        public string chargingQnty { get; set; }
        public string stockqty { get; set; }
    }

    /// <summary>
    /// Inputs for a melting request: metal, charge name, batch, furnace and date, plus the
    /// numbering parts Module, ModuleCode, PaddingZeros, Month, PageCode and SeriesId.
    /// </summary>
    public class MeltingEntryWeb
    {
        public int MetalID { get; set; }
        public string Chargename { get; set; }
        public bool ConsumptionMethod { get; set; }
        public int InitialLoad { get; set; }
        public int EntityId { get; set; }
        public long PlantId { get; set; }
        public int Batchid { get; set; }
        public int Furnaceid { get; set; }
        public DateTime Date { get; set; }
        public string Module { get; set; }
        public string ModuleCode { get; set; }
        public string PaddingZeros { get; set; }
        public int Month { get; set; }
        public string PageCode { get; set; }
        public int SeriesId { get; set; }
    }

    /// <summary>
    /// One attached image record with a serial number, original and stored file names and a path;
    /// all fields except SrNo are text.
    /// </summary>
    public class MeltingDoc
    {
        public string Photo { get; set; }
        public int SrNo { get; set; }
        public string OriginalName { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
}
