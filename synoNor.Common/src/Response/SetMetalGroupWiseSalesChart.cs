/*
 * Chart point pairing a metal type with its decimal sales total.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMetalGroupWiseSalesChart
    {
        public string MetalType { get; set; }

        public decimal TotalSales { get; set; }
    }
}
