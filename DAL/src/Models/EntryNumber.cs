using System;

namespace DAL.Models
{
    /// <summary>
    /// Asks for the next entry number of a module: ModuleCode followed by the running number
    /// padded to PaddingZeros digits.
    /// </summary>
    public partial class EntryNumber
    {
        public string Module { get; set; }
        public string ModuleCode { get; set; }
        public string PaddingZeros { get; set; }
        public int EntityId { get; set; }
        public int Month { get; set; }
        public DateTime Date { get; set; }
        public DateTime DateOldForTC { get; set; }
        public bool EditMode { get; set; }
        public long EditIdInt { get; set; }
        public Guid EditIdGuid { get; set; }
        public string EditIdString { get; set; }
        public long SeriesId { get; set; }
        public bool CheckDuplicate { get; set; }
    }
}
