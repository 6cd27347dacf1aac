/*
 * Pairs each date with its time in a separate string, FromDate with FromTime and ToDate with
 * ToTime, and carries both an int RepairingFlag and a bool IsRepairing.
 */
using System;

namespace DAL.Models
{
    /// <summary>
    /// A breakdown maintenance entry to store; XMLUploadImage lists its photos.
    /// </summary>
    public partial class InsertMaintenanceEntry
    {
        public Guid EquipmentId { get; set; }
        public DateTime FromDate { get; set; }
        public string FromTime { get; set; }
        public DateTime ToDate { get; set; }
        public string ToTime { get; set; }
        public int Reason { get; set; }
        public string Details { get; set; }
        public string Operator { get; set; }
        public long EntityID { get; set; }
        public int RepairingFlag { get; set; }
        public bool IsRepairing { get; set; }
        public string EntryNo { get; set; }
        public long CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public long ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        /// <summary>
        /// One string for the whole photo list, not a collection.
        /// </summary>
        public string XMLUploadImage { get; set; }
    }
}
