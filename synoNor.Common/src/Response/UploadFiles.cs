/*
 * Holds an uploaded file entry: image path and record Guids, serial number, photo, original name
 * and an int type.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class UploadFiles
    {
        public Guid ImagePathId { get; set; }
        public int SrNo { get; set; }
        public string Photo { get; set; }
        public Guid Id { get; set; }
        public string OriginalName { get; set; }
        public int type { get; set; }
    }
}
