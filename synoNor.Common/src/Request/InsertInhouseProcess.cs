/*
 * Carries one in-house process transfer, with part, previous, current and source process ids,
 * quantities, times, machine, die and shift, and nested lists for batches, time entries and
 * consumed items. BatchDetails, TimeDetails and ConsumptionDetail are nested inside the class, so
 * other code names them as InsertInhouseProcess.BatchDetails and so on, or imports them with a
 * static using as InsertCastingDimInsp does.
 */
using System;
using System.Collections.Generic;
using synoNor.Models;
using static synoNor.Common.Models.Request.InsertProcessStockTransfer;
using synoNor.Common.Models.Response;

namespace synoNor.Common.Models.Request
{
    public class InsertInhouseProcess
    {
        public long MenuId { get; set; }
        public Guid PartId { get; set; }
        public Guid PrevProcess { get; set; }
        public Guid ProcessID { get; set; }
        public long MetalID { get; set; }
        /// <summary>
        /// TransferQty is long here, while the same field in InsertProcessStockTransfer is int.
        /// </summary>
        public long TransferQty { get; set; }
        public string ProcessTransfer_Date { get; set; }
        public string ProcessTransfer_End_Date { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public double Weight { get; set; }
        public long ContractorID { get; set; }
        public long UserID { get; set; }
        public long EntityID { get; set; }
        public Guid MachineId { get; set; }
        public Guid Convert_PartID { get; set; }
        public Guid CastingID { get; set; }
        public Guid ProcessFrom { get; set; }
        public long ShiftId { get; set; }
        public Boolean Toollifeflg { get; set; }
        public Guid DieID { get; set; }
        public long NoOfShots { get; set; }
        public int TargetQty { get; set; }
        public string PageName { get; set; }
        public int PlantId { get; set; }
        /// <summary>
        /// Inside this class the simple name BatchDetails binds to the nested class below, not to
        /// the one from InsertProcessStockTransfer brought in by the static using, because a member
        /// of the enclosing class is found first.
        /// </summary>
        public List<BatchDetails> lstBatchDetails { get; set; }
        public string ProcessRemarks { get; set; }
        public int QC { get; set; }
        public int PST { get; set; }
        public int CCE { get; set; }
       
        /// <summary>
        /// This list holds SetHeatWiseProcessDetail rows, a different type from the BatchDetails
        /// rows in lstBatchDetails.
        /// </summary>
        public List<SetHeatWiseProcessDetail> dgvlstBatchDetails { get; set; }
        public List<TimeDetails> lstTimeDetails { get; set; }
        public List<ConsumptionDetail> ConsumptionDetails { get; set; }
        public Guid ProcessPerformID { get; set; }
        public class BatchDetails
        {
            public long stockbatchid { get; set; }
            public long batchID { get; set; }
            /// <summary>
            /// HeatCodeId is long here but int in InsertProcessStockTransfer.BatchDetails, and
            /// BatchWeight is a string here but an int there, so copying rows between the two needs
            /// conversions.
            /// </summary>
            public long HeatCodeId { get; set; }
            public long TransferQty { get; set; }
            public string BatchWeight { get; set; }
            public Guid ProcessId { get; set; }
        }
        public class TimeDetails
        {
            public int TimeInHr { get; set; }
            public int TimeInMin { get; set; }
            public int ReasonId { get; set; }
        }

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

    }
}
