/*
 * Adds consumption, machine, time window, entry id and target quantity to GetMachineShopEntry;
 * unset DateTimes stay DateTime.MinValue.
 */
using System;

namespace DAL.Models
{
    public partial class GetMachineShopEntry
    {
        public long ConsumptionId { get; set; }
        public Guid MachineId { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public long MachineShopEntryId { get; set; }
        public long TargetQty { get; set; }
    }
}
