/*
 * Defines two classes whose properties have the same names and types, so a row of one can be
 * copied into the other member by member. Stock and SafetyStock are decimal, while PendingPOQty is
 * double.
 */
namespace synoNor.Common.Models.Response
{
    public class SetStockOutItemList
    {
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string UOM { get; set; }
        public decimal Stock { get; set; }
        public decimal SafetyStock { get; set; }
        public double PendingPOQty { get; set; }
    }

    public class SetStockOutItems
    {
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string UOM { get; set; }
        public decimal Stock { get; set; }
        public decimal SafetyStock { get; set; }
        public double PendingPOQty { get; set; }
    }
}
