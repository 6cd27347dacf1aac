/*
 * Describes one pending-return row: a running number, code, issuer, issue code and purpose, issued
 * and pending counts as int, and the issue date as text.
 */
namespace synoNor.Common.Models.Response
{
   public class SetPendingReturnReport
    {
        public long SrNo{ get; set; }
        public string Code { get; set; }
        public string IssuePerson { get; set; }
        public string IssueCode { get; set; }
        public string IssuePurpose { get; set; }
        public int IssueQty { get; set; }
        public int PendingQty { get; set; }
        public string IssueDate { get; set; }

    }
}
