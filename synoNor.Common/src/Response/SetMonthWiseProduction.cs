/*
 * Monthly totals row covering production, in-house and party rejections, and dispatch, with the
 * month given as text.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMonthWiseProduction
    {
        public long RowNo { get; set; }
        public long Productionqty { get; set; }
        /// <summary>
        /// Production and dispatch weights are double while rejection weights are decimal, so
        /// combining them needs a cast.
        /// </summary>
        public double TotalProductionWeight { get; set; }
        public long InhouseRejQty { get; set; }
        public decimal InhouseRejWeight { get; set; }
        public long PartyRejQty { get; set; }
        public decimal PartyRejWeight { get; set; }
        public long Dispatchqty { get; set; }
        public double DispatchTotalWeight { get; set; }
        public string Months { get; set; }
        public int filter { get; set; }
    }
}
