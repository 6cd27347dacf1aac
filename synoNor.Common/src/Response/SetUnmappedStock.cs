/*
 * Holds one stock row: casting, metal and process names, heat number and code, batch stock, heat
 * code and process ids, transfer quantity, Batchid and PBatchID.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetUnmappedStock
    {
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string MetalName { get; set; }
        public string ProcessName { get; set; }
        public string HeatNo { get; set; }
        public string HeatCode { get; set; }
        public long BatchStock { get; set; }
        public long HeatCodeID { get; set; }
        public Guid ProcessId { get; set; }
        /// <summary>
        /// TransferQty is int while BatchStock is long, so a stock above int.MaxValue cannot be
        /// copied into it without overflow.
        /// </summary>
        public int TransferQty { get; set; }
        public long Batchid { get; set; }
        public long PBatchID { get; set; }
    }
}
