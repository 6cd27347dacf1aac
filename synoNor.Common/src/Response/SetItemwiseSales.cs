/*
 * Ranked item-wise sales row for one casting, holding dispatched quantity and weight, sales
 * totals, a currency symbol, and part and customer names.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetItemwiseSales
    {
        public long Rank { get; set; }
        public Guid Castingid { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public long DispatchedQty { get; set; }
        /// <summary>
        /// TotalWeight is decimal while TotalSales and ExportTotalAmount are double, so arithmetic
        /// mixing them needs a cast.
        /// </summary>
        public decimal TotalWeight { get; set; }
        public string Symbol { get; set; }
        public double TotalSales { get; set; }
        public double ExportTotalAmount  { get; set; }
        public string  Part { get; set; }
        public string CustomerName { get; set; }

    }
}
