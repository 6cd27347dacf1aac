/*
 * Wraps a list of sales totals per type name; the list stays null until it is assigned.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetSalesDashboardCountWithPara2
    {
        public List<SalesDashboardCountWithPara2> SalesDashboardCountWithPara2{ get; set; }
    }
    public class SalesDashboardCountWithPara2
    {
        public decimal TotalSales { get; set; }
        public string TypeName { get; set; }
    }
}
