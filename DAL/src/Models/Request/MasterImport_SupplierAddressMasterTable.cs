namespace DAL.Models.Request
{
    /// <summary>
    /// One row of the supplier address sheet.
    /// </summary>
    public partial class MasterImport_SupplierAddressMasterTable
    {
        public string SupplierName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string Pincode { get; set; }
    }
}
