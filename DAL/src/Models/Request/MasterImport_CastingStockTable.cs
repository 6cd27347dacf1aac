/*
 * Every cell is a string, including HeatDate, Stock and LineNo, so dates and quantities stay as
 * typed until parsed. The casting and metal are given by code and name, not by id.
 */
namespace DAL.Models.Request
{
    /// <summary>
    /// One row of the opening casting stock sheet.
    /// </summary>
    public partial class MasterImport_CastingStockTable
    {
        public string CastingCode { get; set; }
        public string MetalName { get; set; }
        public string ProcessName { get; set; }
        public string HeatNo { get; set; }
        public string HeatDate { get; set; }
        public string Stock { get; set; }
        public string Operator { get; set; }
        public string HeatCode { get; set; }
        public string CustomerOrderNo { get; set; }
        public string LineNo { get; set; }
    }
}
