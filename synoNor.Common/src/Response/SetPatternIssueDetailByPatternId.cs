/*
 * Issue record for a pattern: reference, customer, a double quantity, date and type as text, and
 * the number of patterns as a long.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPatternIssueDetailByPatternId
    {
        public string PatternCode { get; set; }
        public string RefNo { get; set; }
        public string CustomerName { get; set; }
        public double Qty { get; set; }
        public string Date { get; set; }
        public string Type { get; set; }
        public long NoOfPattern { get; set; }
    }
}
