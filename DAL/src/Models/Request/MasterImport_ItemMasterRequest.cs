/*
 * Wraps the item sheet rows with rbtUpdate and the caller's CreatedBy, EntityId and PlantId; an
 * unset list is null.
 */
using System.Collections.Generic;

namespace DAL.Models.Request
{
    /// <summary>
    /// The item master sheet to import.
    /// </summary>
    public partial class MasterImport_ItemMasterRequest
    {
        public List<MasterImport_ItemMasterTable> lstItemMasterTable { get; set; }
        public bool rbtUpdate { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}
