/*
 * Defines three data shapes for process work. GetProcessDetail carries machine-shop filter values,
 * SetProcessDetail describes a process with its sequence, stock and one batch, and
 * SetHeatWiseStockDetail describes stock per heat and batch. The last two repeat many batch
 * fields, with different casing and sometimes different types. Neither derives from the other, so
 * moving data between them means copying each property by hand.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class GetProcessDetail
    {
        public bool IsMachineShop { get; set; }
        public int MachineShopType { get; set; }
        public int CycleId { get; set; }
    }
    public class SetProcessDetail
    {
        public Guid ProcessID { get; set; }
        public string ProcessName { get; set; }
        public int ProcessSequence { get; set; }
        public int Sequence { get; set; }
        public int PrevProcess { get; set; }
        /// <summary>
        /// IsEnabled, like MultipleProcess, is an int rather than a bool, so it is not limited to
        /// two values.
        /// </summary>
        public int IsEnabled { get; set; }
        public int ProcessStock { get; set; }
        public int TotalStock { get; set; }
        public int BatchId { get; set; }
        public string BatchNo { get; set; }
        public string MetalName { get; set; }
        public string BatchStock { get; set; }
        public string StockBatchId { get; set; }
        public string HeatCode { get; set; }
        public string ProductionDate { get; set; }
        public string BatchWeight { get; set; }
        public string CastCode { get; set; }
        public string TransferStock { get; set; }
        public long TransferQty { get; set; }
        public long HeatCodeId { get; set; }
        public int MultipleProcess { get; set; }
        public string LstEarlierProcess { get; set; }
        public long OldBatchStock { get; set; }
        public string CustomerOrderNo { get; set; }
        public Guid CustomerOrderId { get; set; }
        public Guid OrderTranseId { get; set; }
    }

    public class SetHeatWiseStockDetail
    {
        /// <summary>
        /// batchID is an int and stockbatchid a string, the same types as BatchId and StockBatchId
        /// in SetProcessDetail despite the different casing.
        /// </summary>
        public int batchID { get; set; }
        public string batchno { get; set; }
        public string ProcessName { get; set; }
        public string MetalName { get; set; }
        public string BatchStock { get; set; }
        public string stockbatchid { get; set; }
        public string HeatCode { get; set; }
        public string ProductionDate { get; set; }
        public string BatchWeight { get; set; }
        public Guid ProcessID { get; set; }
        public long OldBatchStock { get; set; }
        public long HeatCodeId { get; set; }
        public string CustomerOrderNo { get; set; }
        public Guid CustomerOrderId { get; set; }
        public Guid OrderTranseId { get; set; }
        public string TransferStock { get; set; }
        public long TransferQty { get; set; }
    }
}
