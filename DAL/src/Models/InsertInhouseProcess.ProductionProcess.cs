/*
 * Holds one in-house process transfer: part, previous and next process, metal, quantity, dates and
 * times, weight, contractor, user, machine, die and shot count, shift and remarks. The other part
 * of InsertInhouseProcess declares no members.
 */
using System;

namespace DAL.Models
{
    public partial class InsertInhouseProcess
    {
        public long MenuId { get; set; }
        public Guid PartId { get; set; }
        public Guid PrevProcess { get; set; }
        public Guid ProcessId { get; set; }
        public long MetalID { get; set; }
        public long TransferQty { get; set; }
        /// <summary>
        /// Dates and times here are strings, unlike GetMachineShopEntry's DateTime fields, so their
        /// format rests with the caller.
        /// </summary>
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
        public bool Toollifeflg { get; set; }
        public Guid DieID { get; set; }
        public long NoOfShots { get; set; }
        public int TargetQty { get; set; }
        public string PageName { get; set; }
        public int PlantId { get; set; }
        public string ProcessRemarks { get; set; }
    }
}
