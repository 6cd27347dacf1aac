/*
 * Carries the supplier rows with rbtUpdate and the caller's ids. The plant is given both as the
 * int PlantId and as PlantIdString, and the list is null if unset.
 */
using System.Collections.Generic;

namespace DAL.Models.Request
{
    /// <summary>
    /// The supplier master sheet to import.
    /// </summary>
    public partial class MasterImport_SupplierMasterRequest
    {
        public List<MasterImport_SupplierMasterTable> lstSupplierMasterTable { get; set; }
        public bool rbtUpdate { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public string PlantIdString { get; set; }
    }
}
