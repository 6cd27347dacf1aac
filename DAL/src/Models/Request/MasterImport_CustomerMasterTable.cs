/*
 * Every cell is a string, so PaymentTerms and OpeningBalance hold their text as typed. That text
 * must be parsed to fill the int and double fields of MasterImport_CustomerMasterSaveRequest.
 * Type, category and group are given by name, with no ids.
 */
namespace DAL.Models.Request
{
    /// <summary>
    /// One row of the customer master sheet.
    /// </summary>
    public partial class MasterImport_CustomerMasterTable
    {
        public string CompanyName { get; set; }
        public string CustomerType { get; set; }
        public string Category { get; set; }
        public string CustomerGroup { get; set; }
        public string VendorCode { get; set; }
        public string CustomerCode { get; set; }
        public string TAXNo1 { get; set; }
        public string TAXNo2 { get; set; }
        public string TAXNo3 { get; set; }
        public string TAXNo4 { get; set; }
        public string TAXNo5 { get; set; }
        public string GSTIN { get; set; }
        public string PaymentTerms { get; set; }
        public string Range { get; set; }
        public string Division { get; set; }
        public string Commissionarate { get; set; }
        public string OpeningBalance { get; set; }
    }
}
