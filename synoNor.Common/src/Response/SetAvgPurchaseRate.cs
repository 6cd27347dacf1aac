/*
 * Carries one purchased item's rate row: its identity, code and type, a quantity with its unit,
 * and a rate.
 */
namespace synoNor.Common.Models.Response
{
    public class SetAvgPurchaseRate
    {
        public System.Int64 RowNo { get; set; }
        public System.Guid PurchaseItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string ItemType { get; set; }
        /// <summary>
        /// Qty and Rate are float, so they keep only about seven significant digits.
        /// </summary>
        public float Qty { get; set; }
        public string UOM { get; set; }
        public float Rate { get; set; }
    }
}
