/*
 * Describes one rejection entry: batch, casting, die, process, machine, operator, reason,
 * quantity, date, heat, stage, status and remark. It also carries a DateFrom/DateTo range and
 * search text for listing entries.
 */
using System;

namespace DAL.Models.Request
{
    public partial class RejectionEntryContext
    {
        public long RejectionId { get; set; }
        public long BatchId { get; set; }
        public Guid CastingId { get; set; }
        public Guid DieId { get; set; }
        public Guid ProcessId { get; set; }
        public Guid MachineId { get; set; }
        public long OperatorId { get; set; }
        public long ReasonId { get; set; }
        /// <summary>
        /// Quantity is a decimal, so fractional quantities are kept exactly.
        /// </summary>
        public decimal Quantity { get; set; }
        public DateTime RejectionDate { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string HeatNo { get; set; }
        public string Stage { get; set; }
        public string Status { get; set; }
        public string Remark { get; set; }
        public string SearchText { get; set; }
        public int EntityId { get; set; }
        /// <summary>
        /// PlantId is an int here, while RFQRegisterRequestContext and others hold it as a string,
        /// so a value cannot pass between them without conversion.
        /// </summary>
        public int PlantId { get; set; }
        public int UserId { get; set; }
    }
}
