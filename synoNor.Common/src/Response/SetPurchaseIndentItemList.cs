/*
 * Holds one item row of a purchase indent, with the same long IndentID key type as
 * SetPurchaseIndentDetail and a float Qty.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPurchaseIndentItemList
    {
        public long IndentID { get; set; }
        public long IndentTransID { get; set; }
        public string ItemName { get; set; }
        public float Qty { get; set; }
        public string UOM { get; set; }
    }
}
