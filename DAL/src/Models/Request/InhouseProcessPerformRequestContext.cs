/*
 * Carries one in-house process run: the casting, process, machine, batch and heat, the process and
 * setup dates and times, and the quantity and timing values as strings.
 */
using System;

namespace DAL.Models.Request
{
    public partial class InhouseProcessPerformRequestContext
    {
        public Guid CastingID { get; set; }
        public Guid ProcessId { get; set; }
        public long MetalID { get; set; }
        public Guid MachineId { get; set; }
        public Guid ConvertToPartId { get; set; }
        public int BatchId { get; set; }
        public string HeatNo { get; set; }
        public long ShiftId { get; set; }
        public int Qty { get; set; }
        public DateTime ProcessStartDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime ProcessEndDate { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime SetupStartTime { get; set; }
        public DateTime SetupEndTime { get; set; }
        /// <summary>
        /// IsSetupNotRequired and btnDelayReason default to false when omitted.
        /// </summary>
        public bool IsSetupNotRequired { get; set; }
        /// <summary>
        /// The production, setup and process time values are strings, so nothing here checks them
        /// against the DateTime fields above.
        /// </summary>
        public string OkProdValue { get; set; }
        public string ProdQtyValue { get; set; }
        public string DiffValue { get; set; }
        public bool btnDelayReason { get; set; }
        public string SetupIdealTime { get; set; }
        public string SetupActTime { get; set; }
        public string SetupTimeDiff { get; set; }
        public string ProcessIdealTime { get; set; }
        public string ProcessActTime { get; set; }
        public string ProcessDiffTime { get; set; }
        public bool IsMachineShop { get; set; }
        public Guid PurchaseItemId { get; set; }
        public long ConsumptionId { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}
