/*
 * Every cell is a string, so PaymentTerms and OpeningBalance hold their text as typed. It shares
 * the customer sheet's tax, GSTIN, range, division and balance columns, but has SupplierType and
 * SubGroup in place of type, category, group and codes.
 */
namespace DAL.Models.Request
{
    /// <summary>
    /// One row of the supplier master sheet.
    /// </summary>
    public partial class MasterImport_SupplierMasterTable
    {
        public string SupplierName { get; set; }
        public string SupplierType { get; set; }
        public string SubGroup { get; set; }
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
