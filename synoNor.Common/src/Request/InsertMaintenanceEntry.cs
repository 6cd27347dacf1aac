using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    /// <summary>
    /// A breakdown maintenance entry as posted: the photos come as ByteImageList and are saved as
    /// the files named in ImageUpload.
    /// </summary>
    public class InsertMaintenanceEntry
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
        public DateTime ModifiedOn { get; set; }
        public List<byte[]> ByteImageList { get; set; }
        public List<ImageUploadcls> ImageUpload { get; set; }
    }
}
