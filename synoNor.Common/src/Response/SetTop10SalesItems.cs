/*
 * Pairs a casting name with its total sales as a double.
 */
namespace synoNor.Common.Models.Response
{
    public class SetTop10SalesItems
    {
        public double TotalSales { get; set; }
        public string CastingName { get; set; }
    }
}
