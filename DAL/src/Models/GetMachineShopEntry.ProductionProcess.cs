/*
 * Adds the process-transfer fields to GetMachineShopEntry: part, casting and process Guids,
 * transfer quantity and dates, setup times, weight, contractor, user, shift and remarks.
 */
using System;

namespace DAL.Models
{
    public partial class GetMachineShopEntry
    {
        public Guid MSProcessPerformID { get; set; }
        public Guid PartId { get; set; }
        public Guid Casting_ID { get; set; }
        public Guid Process_ID { get; set; }
        public Guid ProcessFrom { get; set; }
        public long Metal_ID { get; set; }
        /// <summary>
        /// Transfer_Qty is a whole number (long), while Qty below is a separate double.
        /// </summary>
        public long Transfer_Qty { get; set; }
        public DateTime ProcessTransfer_Date { get; set; }
        public DateTime ProcessTransfer_EndDate { get; set; }
        public DateTime SetupStartTime { get; set; }
        public DateTime SetupEndTime { get; set; }
        public double Weight { get; set; }
        public int ContractorID { get; set; }
        public int UserID { get; set; }
        public Guid ConvertToPartId { get; set; }
        public bool IsSetupNotRequired { get; set; }
        public int LastFewEntriesForWt { get; set; }
        public int ShiftId { get; set; }
        public string Remarks { get; set; }
        public double Qty { get; set; }
        public bool isForBoxPacking { get; set; }
        /// <summary>
        /// An int, unlike the bool switches IsSetupNotRequired and isForBoxPacking.
        /// </summary>
        public int gi_IsEditTime { get; set; }
        public string PageType { get; set; }
    }
}
