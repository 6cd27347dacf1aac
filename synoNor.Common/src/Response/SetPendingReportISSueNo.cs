/*
 * Pairs a pattern issue code with its Guid key.
 */
using System;

namespace synoNor.Common.Models.Response
{
   public class SetPendingReportISSueNo
    {
        public string PatternIssueCode { get; set; }
        public Guid PatternIssueId { get; set; }
    }
}
