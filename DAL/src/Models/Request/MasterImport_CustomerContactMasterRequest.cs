/*
 * Bundles the contact rows with rbtUpdate and the caller's CreatedBy, EntityId and PlantId; an
 * unset list reads as null.
 */
using System.Collections.Generic;

namespace DAL.Models.Request
{
    /// <summary>
    /// The customer contact sheet to import.
    /// </summary>
    public partial class MasterImport_CustomerContactMasterRequest
    {
        public List<MasterImport_CustomerContactMasterTable> lstCustomerContactMasterTable { get; set; }
        public bool rbtUpdate { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}
