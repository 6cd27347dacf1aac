/*
 * A row of heat-wise inventory per batch number, with production, rejected, dispatched and pending
 * counts as Int64; pendingqty is stored rather than computed.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetHeatWiseInventory
    {
        public Int64 RowNo { get; set; }
        public string batchno { get; set; }
        public Int64 productionqty { get; set; }
        public Int64 RejQty { get; set; }
        public Int64 DispatchQty { get; set; }
        public Int64 pendingqty { get; set; }
    }
}
