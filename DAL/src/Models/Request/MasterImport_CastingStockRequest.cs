using System.Collections.Generic;

namespace DAL.Models.Request
{
    /// <summary>
    /// The opening casting stock sheet to import.
    /// </summary>
    public partial class MasterImport_CastingStockRequest
    {
        public List<MasterImport_CastingStockTable> lstCastingStockTable { get; set; }
        public bool rbtUpdate { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}
