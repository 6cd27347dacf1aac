/*
 * Names its customer by CustomerId and Customerflag, not by name as the contact sheet row does.
 * The sheet's EmailId and ContactNumber appear here as Email and ContactNo, and ContactId
 * identifies the contact itself.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// A customer or supplier contact to add or change.
    /// </summary>
    public partial class MasterImport_CustomerContactMasterSaveRequest
    {
        public Guid ContactId { get; set; }
        public Guid CustomerId { get; set; }
        public string Customerflag { get; set; }
        public string PersonName { get; set; }
        public string ContactNo { get; set; }
        public string Email { get; set; }
        public string Department { get; set; }
        public string Designation { get; set; }
        public bool CheckForAddUpdate { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
    }
}
