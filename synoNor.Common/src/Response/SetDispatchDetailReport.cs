/*
 * A flat row for a dispatch detail listing by customer, slip and casting, with quantity, weight
 * and amounts held as decimals.
 */
namespace synoNor.Common.Models.Response
{
    public class SetDispatchDetailReport
    {
        public string CustomerName { get; set; }
        public string DispatchSlipNo { get; set; }
        /// <summary>
        /// dispatchdate and DeliveryDate are strings, so their format is whatever the filler wrote
        /// and nothing here checks it.
        /// </summary>
        public string dispatchdate { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string CustomerOrderNo { get; set; }
        public decimal dispatchqty { get; set; }
        public decimal weight { get; set; }
        public decimal TotalWeight { get; set; }
        public decimal TotalAMount { get; set; }
        public string DeliveryDate { get; set; }
        public string OrderByDisatch { get; set; }

       
    }
}
