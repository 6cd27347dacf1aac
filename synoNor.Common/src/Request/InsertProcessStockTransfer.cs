/*
 * Describes moving stock of a casting part from one process to another, with the date and times as
 * strings and a list of batch rows that each carry their own transfer quantity.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    public class InsertProcessStockTransfer
    {
        public Guid CastingID { get; set; }
        public Guid TransferFromProcessID { get; set; }
        public Guid TransferToProcessID { get; set; }
        public Guid PartId { get; set; }
        /// <summary>
        /// TransferQty is an int at both header and batch level; nothing here checks that the batch
        /// quantities add up to the header total.
        /// </summary>
        public int TransferQty { get; set; }
        public long MetalID { get; set; }
        public long CreatedBY { get; set; }
        public long EntityID { get; set; }
        /// <summary>
        /// The transfer date and times are strings, so their format is fixed only by whoever
        /// produces and parses them.
        /// </summary>
        public string  ProcessTransferDate { get; set; }
        public string TransferStartTime { get; set; }
        public string TransferEndTime { get; set; }
        public long ContractorID { get; set; }
        public long UserId { get; set;}
        public List<BatchDetails> lstBatchDetails { get; set; }
        public class BatchDetails
        {
            public long stockbatchid { get; set; }
            public long batchID { get; set; }
            public int HeatCodeId { get; set; }
            public string batchNO { get; set; }
            public string ProcessName { get; set; }
            public string MetalName { get; set; }
            public long BatchStock { get; set; }
            public int TransferQty { get; set; }
            public string HeatCode { get; set; }
            public int BatchWeight { get; set; }
        }
    }
}
