/*
 * Every cell is a string, including the yes/no columns ISCHARGE, ISBOQ and ISMoldingMaterial and
 * the numeric stock, order, lead-time and tolerance columns. Their text must be converted to fill
 * the bool, double and int fields of MasterImport_ItemMasterSaveRequest. Unit of measure and store
 * are given by name, with no ids.
 */
namespace DAL.Models.Request
{
    /// <summary>
    /// One row of the item master sheet, as typed in it.
    /// </summary>
    public partial class MasterImport_ItemMasterTable
    {
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string ItemType { get; set; }
        public string SubGroup { get; set; }
        public string ShortCode { get; set; }
        public string UnitOfMeasure { get; set; }
        public string ItemParameters { get; set; }
        public string ISCHARGE { get; set; }
        public string ISBOQ { get; set; }
        public string ISMoldingMaterial { get; set; }
        public string Remark { get; set; }
        public string MinStockLevel { get; set; }
        public string MaxStockLevel { get; set; }
        public string MinOrderQty { get; set; }
        public string OrderLeadTime { get; set; }
        public string PackingSize { get; set; }
        public string Store { get; set; }
        public string ToleranceOn { get; set; }
        public string ToleranceType { get; set; }
        public string Tolerance { get; set; }
        public string HSNCode { get; set; }
    }
}
