/*
 * Bundles the sheet rows with the update switch rbtUpdate and the caller's CreatedBy, EntityId and
 * PlantId; the list is null when unset.
 */
using System.Collections.Generic;

namespace DAL.Models.Request
{
    /// <summary>
    /// The customer address sheet to import.
    /// </summary>
    public partial class MasterImport_CustomerAddressMasterRequest
    {
        public List<MasterImport_CustomerAddressMasterTable> lstCustomerAddressMasterTable { get; set; }
        public bool rbtUpdate { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}
