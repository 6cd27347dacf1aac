namespace DAL.Models.Request
{
    /// <summary>
    /// One row of the supplier contact sheet.
    /// </summary>
    public partial class MasterImport_SupplierContactMasterTable
    {
        public string SupplierName { get; set; }
        public string ContactPerson { get; set; }
        public string Department { get; set; }
        public string Designation { get; set; }
        public string EmailId { get; set; }
        public string ContactNumber { get; set; }
    }
}
