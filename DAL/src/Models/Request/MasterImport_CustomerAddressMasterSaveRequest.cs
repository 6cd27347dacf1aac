/*
 * Unlike the sheet row, it names its customer by CustomerId and Customerflag, and its city by both
 * the City text and CityId. Street, area and pincode stay strings, and there is no PlantId.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// A customer or supplier address to add or change.
    /// </summary>
    public partial class MasterImport_CustomerAddressMasterSaveRequest
    {
        public Guid AddressId { get; set; }
        public Guid CustomerId { get; set; }
        public string Customerflag { get; set; }
        public string Street { get; set; }
        public string Area { get; set; }
        public string City { get; set; }
        public int CityId { get; set; }
        public string Pincode { get; set; }
        public bool CheckForAddUpdate { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
    }
}
