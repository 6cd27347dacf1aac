/*
 * Bundles the supplier address rows with rbtUpdate and the caller's CreatedBy, EntityId and
 * PlantId; the list is null unless set.
 */
using System.Collections.Generic;

namespace DAL.Models.Request
{
    /// <summary>
    /// The supplier address sheet to import.
    /// </summary>
    public partial class MasterImport_SupplierAddressMasterRequest
    {
        public List<MasterImport_SupplierAddressMasterTable> lstSupplierAddressMasterTable { get; set; }
        public bool rbtUpdate { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}
