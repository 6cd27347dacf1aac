/*
 * Models one melting entry posted for update as a tree: the header class holds the batch, furnace,
 * shift and timing values, plus lists of tapping, lining, return-material and charge rows and of
 * documents to add or remove. Each charge line nests its batch split three levels deep, through
 * BatchDetails, ItemWiseBatchWiseStock and row, down to MeltingBatchRow. Corrected charge lines
 * use MeltingChargeEntryUpdate, which inherits every field of a new charge line and adds the
 * stored consumption id. No list has an initializer, so any grid a request omits arrives as null
 * rather than empty.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    /// <summary>
    /// A melting entry as the melting screens post it for update: header values, the tapping,
    /// lining, return-material and charge grids, and the attached documents.
    /// </summary>
    public partial class GetUpdateMeltingEntryWeb
    {
        public long BatchID { get; set; }
        public string BatchNo { get; set; }
        public int MetalID { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public int Furnaceid { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public string LogsheetNo { get; set; }
        public DateTime ProductionDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// TimeDuration and MeltingTemp are free strings; nothing here computes them from StartTime
        /// and EndTime.
        /// </summary>
        public string TimeDuration { get; set; }
        public string MeltingTemp { get; set; }
        public string Reason { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public bool ConsumptionMethod { get; set; }
        public bool IsInwardBatchWise { get; set; }
        public bool isPouring { get; set; }
        public bool IsMeltConvertToRR { get; set; }
        public List<MeltingTapping> TappingDetails { get; set; }
        public List<MeltingLining> LiningDetails { get; set; }
        public List<MeltingRREntry> RREntry { get; set; }
        /// <summary>
        /// New charge lines travel in chargeEntry and corrected ones in UPDATECHARGEENTRY; the two
        /// lists are separate and nothing here merges them.
        /// </summary>
        public List<MeltingChargeEntry> chargeEntry { get; set; }
        public List<MeltingChargeEntryUpdate> UPDATECHARGEENTRY { get; set; }
        /// <summary>
        /// Both lists use MeltingDocument, so a document to add and a document to remove have the
        /// same shape.
        /// </summary>
        public List<MeltingDocument> ImagePathDetails { get; set; }
        public List<MeltingDocument> ImageDeleteDetails { get; set; }
    }

    public partial class MeltingTapping
    {
        public int SrNo { get; set; }
        public string TappingTime { get; set; }
        public double TappingQty { get; set; }
        public string TappingTemp { get; set; }
    }

    public partial class MeltingLining
    {
        public int SrNo { get; set; }
        public int LiningNo { get; set; }
        public string LiningDate { get; set; }
        public string Remarks { get; set; }
    }

    public partial class MeltingRREntry
    {
        public int SerialNo { get; set; }
        public int MetalID { get; set; }
        public Guid purchaseItemId { get; set; }
        public string ItemName { get; set; }
        public string Type { get; set; }
        public int RRType { get; set; }
        /// <summary>
        /// RRQty, batchid and chargingQnty are strings here, while the charge line's batchid is a
        /// long and MeltingBatchRow's RawBatchId is an int.
        /// </summary>
        public string RRQty { get; set; }
        public string batchid { get; set; }
        public string chargingQnty { get; set; }
    }

    /// <summary>One charge line of a melting entry, with its batch-wise split.</summary>
    public partial class MeltingChargeEntry
    {
        public long batchid { get; set; }
        public Guid purchaseitemid { get; set; }
        public int metalid { get; set; }
        public double consumptionqty { get; set; }
        public string chargeName { get; set; }
        public bool ExcludeInConsumption { get; set; }
        /// <summary>
        /// Null unless sent; reaching the batch rows needs BatchDetails, ItemWiseBatchWiseStock and
        /// row all present.
        /// </summary>
        public MeltingBatchDetail BatchDetails { get; set; }
        public double stockqty { get; set; }
    }

    /// <summary>A charge line being corrected: the line plus its stored consumption id.</summary>
    public partial class MeltingChargeEntryUpdate : MeltingChargeEntry
    {
        /// <summary>
        /// Inherited fields plus these three; stockqtydiff and modifiedon are plain values that
        /// nothing here derives.
        /// </summary>
        public long consumptionID { get; set; }
        public double stockqtydiff { get; set; }
        public DateTime modifiedon { get; set; }
    }

    public partial class MeltingBatchDetail
    {
        public MeltingBatchStock ItemWiseBatchWiseStock { get; set; }
    }

    public partial class MeltingBatchStock
    {
        public List<MeltingBatchRow> row { get; set; }
    }

    public partial class MeltingBatchRow
    {
        public int RawBatchId { get; set; }
        public string RawBatchNo { get; set; }
        public double BatchStock { get; set; }
        public Guid PurchaseItemId { get; set; }
        public double Qty { get; set; }
        public double TransactionQty { get; set; }
        public double ConsumptionQty { get; set; }
        public Guid ConsumptionBatchId { get; set; }
        public double ActualQty { get; set; }
    }

    public partial class MeltingDocument
    {
        public int SrNo { get; set; }
        public string Photo { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
}
