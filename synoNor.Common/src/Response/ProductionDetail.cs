/*
 * Holds one batch's production figures; the empty constructor leaves BatchNo null and both numeric
 * fields at zero.
 */
namespace synoNor.Common.Models.Response
{
    public class ProductionDetail
    {
        public string BatchNo { get; set; }
        public decimal TotalWeight { get; set; }
        public long ProductionQty { get; set; }


        public ProductionDetail()
        {
        }

    }
}
