namespace DAL.Models.Request
{
    /// <summary>
    /// One row of the customer contact sheet.
    /// </summary>
    public partial class MasterImport_CustomerContactMasterTable
    {
        public string CustomerName { get; set; }
        public string ContactPerson { get; set; }
        public string Department { get; set; }
        public string Designation { get; set; }
        public string EmailId { get; set; }
        public string ContactNumber { get; set; }
    }
}
