/*
 * Per-pattern molding stock row with opening, molded, poured, rejected, transferred, inward and
 * balance quantities, all as long counts.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMoldingReport
    {
        public long SrNo { get; set; }
        public string PatternCode { get; set; }
        public long OpeningQty { get; set; }
        public long MoldQty { get; set; }
        public long PourQty { get; set; }
        public long RejQty { get; set; }
        public long MoldTransfer { get; set; }
        public long MoldInward { get; set; }
        public long BalancedQty { get; set; }
    }
}
