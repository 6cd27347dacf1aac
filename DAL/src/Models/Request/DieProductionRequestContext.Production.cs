/*
 * Adds to the partial die production request the fields of a production entry: the die, machine,
 * heat, shot count, batch and consumption references, the flags, and the produced castings in
 * Items.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class DieProductionRequestContext
    {
        public long batchid { get; set; }
        public Guid DieId { get; set; }
        public Guid MachineId { get; set; }
        /// <summary>
        /// CastingId and CastingIdString are separate properties; setting one does not fill the
        /// other.
        /// </summary>
        public Guid CastingId { get; set; }
        public string CastingIdString { get; set; }
        public string HeatNo { get; set; }
        public int NoOfShots { get; set; }
        public int MetalId { get; set; }
        public string CHARGENAME { get; set; }
        /// <summary>
        /// IsHeatwise, IsCastCodeEnable, CoreStockStatus and BOQInsertOrEdit default to false when
        /// a request omits them.
        /// </summary>
        public bool IsHeatwise { get; set; }
        public bool IsCastCodeEnable { get; set; }
        public bool CoreStockStatus { get; set; }
        public bool BOQInsertOrEdit { get; set; }
        public Guid ReferenceID { get; set; }
        public string ProdBatchType { get; set; }
        public long ConsumptionID { get; set; }
        public int Qty { get; set; }
        public DateTime ProductionDate { get; set; }
        public long OperatorId { get; set; }
        public string EntryNo { get; set; }
        public string Remark { get; set; }
        /// <summary>Castings produced in the shots: CastingId, OKQty, RejectedQty, ReasonId, ProductionQty.</summary>
        public List<dgvitementry> Items { get; set; }
        public int UserId { get; set; }
    }
}
