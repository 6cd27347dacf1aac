/*
 * Holds one dispatched-casting row that brings together customer, invoice, casting, metal, heat
 * and order data.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCastingDispatchDetail
    {
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
        public string InvoiceNo { get; set; }
        /// <summary>
        /// Every date here is a string. Its format depends on whatever fills it, and sorting these
        /// values sorts text, not time.
        /// </summary>
        public string dispatchdate { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public string DrawingNo { get; set; }
        public string MetalName { get; set; }
        public string HeatNo { get; set; }
        public string ProductionDate { get; set; }
        /// <summary>
        /// DispatchQty is a whole Int64 count; PerPcWeight is decimal.
        /// </summary>
        public System.Int64 DispatchQty { get; set; }
        public decimal PerPcWeight { get; set; }
        public string PONo { get; set; }
        public string PODate { get; set; }
        public string OrderDate { get; set; }
        public string OANo { get; set; }
        public string HeatCode { get; set; }
    }
}
