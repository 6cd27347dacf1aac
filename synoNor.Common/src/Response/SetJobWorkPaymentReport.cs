/*
 * Job-work payment row for one job order and casting: supplier, order number, date as text,
 * outward quantity, weight, rate with its UOM, and payment amount.
 */
namespace synoNor.Common.Models.Response
{
    public class SetJobWorkPaymentReport
    {
        public long SrNo { get; set; }
        public string SupplierName { get; set; }
        public string JONO { get; set; }
        public string Jodate { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public decimal OutwardQty { get; set; }
        public decimal TotalWeight { get; set; }
        public decimal Rate { get; set; }
        public string UOM { get; set; }
        public decimal PaymentAmount { get; set; }
        /// <summary>
        /// JOID is a long here, whereas SetJobOutConsumedMaterial types JOID as a Guid.
        /// </summary>
        public long JOID { get; set; }
    }
}
