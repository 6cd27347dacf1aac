/*
 * A row of an HSN-wise sales summary, with quantity, value, taxable value, the three GST
 * components and weight held as decimals.
 */
namespace synoNor.Common.Models.Response
{
    public class SetHSNSalesSummaryReport
    {
        public string HSNCode { get; set; }
        public string Description { get; set; }
        public string UQC { get; set; }
        public decimal TotalQty { get; set; }
        public decimal TotalValue { get; set; }
        /// <summary>
        /// Rate is a long, so unlike the decimal fields around it, it holds whole numbers only.
        /// </summary>
        public long Rate { get; set; }
        public decimal TaxableValue { get; set; }
        public decimal IGST { get; set; }
        public decimal CGST { get; set; }
        public decimal SGST { get; set; }
        public decimal TotalWeight { get; set; }
    }
}
