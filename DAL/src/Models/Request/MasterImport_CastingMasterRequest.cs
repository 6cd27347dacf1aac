using System.Collections.Generic;

namespace DAL.Models.Request
{
    /// <summary>
    /// The casting master sheet, and the pattern-customer sheet, to import.
    /// </summary>
    public partial class MasterImport_CastingMasterRequest
    {
        public List<MasterImport_CastingMasterTable> lstCastingMasterTable { get; set; }
        public List<MasterImport_PatternUploadTable> lstPatternUploadTable { get; set; }
        public bool rbtUpdate { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}
