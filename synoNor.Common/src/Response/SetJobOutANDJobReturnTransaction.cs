/*
 * Row of a job-out and job-return transaction listing, covering issue, tax, inward and defect
 * columns. Every property, including quantities, rates and amounts, is a string, so values arrive
 * preformatted. Any arithmetic or numeric sorting on them needs parsing first, because text order
 * differs from numeric order; for example, "10" sorts before "9".
 */
namespace synoNor.Common.Models.Response
{
    public class SetJobOutANDJobReturnTransaction
    {
        public string Date { get; set; }
        public string IssueChallan { get; set; }
        public string Supplier { get; set; }
        public string ProcessName { get; set; }
        public string ReceiveChallanNo { get; set; }
        public string OpeningStock { get; set; }
        public string IssueQty { get; set; }
        public string PerPcRate { get; set; }
        public string TotalValue { get; set; }
        public string CGSTChargeAmount { get; set; }
        public string SGSTChargeAmount { get; set; }
        public string IGSTChargeAmount { get; set; }
        public string TotalAmount { get; set; }
        public string TotalQty { get; set; }
        public string InwardQty { get; set; }
        public string OKQty { get; set; }
        public string AsItReturn { get; set; }
        public string CastingDefect { get; set; }
        public string MachiningDefect { get; set; }
        public string ReWorkQty { get; set; }
        public string Balance { get; set; }
    }
}
