/*
 * Carries the sheet rows with rbtUpdate and the caller's ids. The plant is given twice, as the int
 * PlantId and as PlantIdString, and the list is null if unset.
 */
using System.Collections.Generic;

namespace DAL.Models.Request
{
    /// <summary>
    /// The customer master sheet to import.
    /// </summary>
    public partial class MasterImport_CustomerMasterRequest
    {
        public List<MasterImport_CustomerMasterTable> lstCustomerMasterTable { get; set; }
        public bool rbtUpdate { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public string PlantIdString { get; set; }
    }
}
