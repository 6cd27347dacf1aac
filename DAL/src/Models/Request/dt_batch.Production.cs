/*
 * Holds one batch row: number, date, metal, operator, machine, die, entry number and shots. It
 * keeps both display names and ids, plus string fields for reference, quantities and stock.
 */
using System;

namespace DAL.Models.Request
{
    public partial class dt_batch
    {
        public int SrNo { get; set; }
        public string BatchNo { get; set; }
        public DateTime ProductionDate { get; set; }
        public string MetalName { get; set; }
        public string OperatorName { get; set; }
        public string MachineName { get; set; }
        public string DieName { get; set; }
        public string DieCode { get; set; }
        public string OurEntryNo { get; set; }
        public int NoOfShots { get; set; }
        /// <summary>
        /// The ids mix types: DieID and MachineId are Guid, MetalId is long and OperatorID is int.
        /// </summary>
        public Guid DieID { get; set; }
        public long MetalId { get; set; }
        public Guid MachineId { get; set; }
        public int OperatorID { get; set; }
        public string ReferanceId { get; set; }
        public string UniqueId { get; set; }
        /// <summary>
        /// OKQtyTEMP, RejectedQtyTEMP and Stock are strings, so numeric use needs parsing.
        /// </summary>
        public string OKQtyTEMP { get; set; }
        public string RejectedQtyTEMP { get; set; }
        public string ProductionID { get; set; }
        public string KnockoutID { get; set; }
        public string Stock { get; set; }
    }
}
